using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BikeWheelAnimator : MonoBehaviour
{
    bool once;
    // Start is called before the first frame update
    void Start()
    {
        once = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Spins around the object's own up vector by one degree per frame, so the speed depends on
        // frame rate.
        gameObject.transform.Rotate(transform.up);
        if (!once)
        {
            once = true;
            StartCoroutine(AnimationWait());
        }
    }

    /// <summary>
    /// Loops the transform display: 2 s wait, transform, 2 s wait, revert. Clearing once lets
    /// Update start the next cycle.
    /// </summary>
    IEnumerator AnimationWait()
    {
        
        yield return new WaitForSeconds(2);
        gameObject.GetComponent<Animator>().Play("Transform Bike");
        yield return new WaitForSeconds(2);
        gameObject.GetComponent<Animator>().Play("Transform Back");      
        once = false;
    }

    /// <summary>
    /// Hiding the bike stops the coroutine, so clearing once lets the cycle start again when it is
    /// shown.
    /// </summary>
    void OnDisable()
    {
        once = false;
    }
}
