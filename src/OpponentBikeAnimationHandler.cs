using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OpponentBikeAnimationHandler : MonoBehaviour
{
    //This script is to transform the opponent bikes after few seconds and loop it.
    bool once;
    // Start is called before the first frame update
    void Start()
    {
        once = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (!once)
        {
            once = true;
            StartCoroutine(AnimationWait());
        }
    }

    /// <summary>
    /// Transform sequence with gaps of 5, 6, 7, 8 and 9 seconds, then restarts from Update. The
    /// last step leaves the bike transformed until the next 5 s wait is over and it transforms
    /// again.
    /// </summary>
    IEnumerator AnimationWait()
    {
        yield return new WaitForSeconds(5);
        gameObject.GetComponent<Animator>().Play("Transform Bike");
        yield return new WaitForSeconds(6);
        gameObject.GetComponent<Animator>().Play("Transform Back");
        yield return new WaitForSeconds(7);
        gameObject.GetComponent<Animator>().Play("Transform Bike");
        yield return new WaitForSeconds(8);
        gameObject.GetComponent<Animator>().Play("Transform Back");
        yield return new WaitForSeconds(9);
        gameObject.GetComponent<Animator>().Play("Transform Bike");
        once = false;
    }
}
