using UnityEngine;

public class AnimationHandler : MonoBehaviour
{
    /// <summary>
    /// true means the normal form is showing. Start sets it to true, and each call flips it.
    /// </summary>
    public static bool transformed;        //Bool to check wether rider is in idle mode or transforming mode.
    private GameObject childBike;          
    public GameObject[] images;            //Images in the box - 1.Idle image, 2.Transforming image

    // Start is called before the first frame update
    void Start()
    {
        images[0].SetActive(true);
        images[1].SetActive(false);
        transformed = true;
        // Needs exactly one object tagged "Transformer" in the scene when Start runs; otherwise
        // this throws.
        childBike = GameObject.FindWithTag("Transformer").gameObject;
    }

    /// <summary>
    /// Toggles the bike form. Changing into the transformed form calls ReduceBoost, and changing
    /// back calls SpeedBoost. Both go to the bike spawned by InGameModeSelecter, so that must run
    /// first; it does, since it spawns in Awake.
    /// </summary>
    public void BikeTransform()
    {
        if(transformed == true)
        {
            images[0].SetActive(false);
            images[1].SetActive(true);
            childBike.GetComponent<Animator>().Play("Transform Bike");
            InGameModeSelecter.playerTemp.GetComponent<BikeControl>().ReduceBoost();
            transformed = false;
        }
        else
        {
            images[0].SetActive(true);
            images[1].SetActive(false);
            childBike.GetComponent<Animator>().Play("Transform Back");
            InGameModeSelecter.playerTemp.GetComponent<BikeControl>().SpeedBoost();  
            transformed = true;
        }
    }
}
