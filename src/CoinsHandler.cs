using UnityEngine;
using UnityEngine.UI;

public class CoinsHandler : MonoBehaviour
{
    //This script is also used in some other scene. Used to update the coins count through Update() function.
    // Update is called once per frame
    void Update()
    {
        // Reads PlayerPrefs every frame so the label tracks coins changed anywhere.
        gameObject.GetComponent<Text>().text = PlayerPrefs.GetInt("Coins").ToString();
    }
}
