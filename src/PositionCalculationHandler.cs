/*
 * Works out the player's finishing place at a trigger that all three racers pass. The fields first
 * and second form a three-state counter that each racer's crossing advances. The player's crossing
 * writes the current count into the text and finalPosition. GetPosition returns the last value, or
 * 0 if the player has not crossed.
 */
using UnityEngine;
using UnityEngine.UI;

public class PositionCalculationHandler : MonoBehaviour
{
    public Text position;


    bool first;
    int finalPosition;

    bool second = true;

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            // The states cycle from (false, true) to (true, false) to (true, true) and back. For
            // example, if one opponent crosses first, the player finds (true, false) and is shown
            // 2.
            if (first == false && second == true)
            {
                first = true;
                second = false;
                position.text = "1";
                finalPosition = 1;
            }

            else if (second == false && first == true)
            {
                second = true;
                position.text = "2";
                finalPosition = 2;
            }

            else if (first == true && second == true)
            {
                position.text = "3";
                finalPosition = 3;
                first = false;
                second = true;
            }
        }

        if (other.tag == "opp1Collider" || other.tag == "opp2Collider")
        {
            if (first == false && second == true)
            {
                first = true;
                second = false;
            }
            else if (second == false && first == true)
                second = true;
            else if (first == true && second == true)
            {
                first = false;
                second = true;
            }
        }
    }

    public int GetPosition()
    {
        return finalPosition;
    }
}
