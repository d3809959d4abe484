using UnityEngine;

public class FreeModeHandler : MonoBehaviour
{
    
    public GameObject bikePrefab;               //The bike which rider chooses after clicks play button. Its a Prefab.						
    public GameObject spawnPoint;               //Point where player will spawn. Its a Prefab.							

    void Start()
    {
        // Parents the bike under the spawn point, so it inherits that transform and moves with it.
        Instantiate(bikePrefab, spawnPoint.transform);
    }
}
