/*
 * Spawns the player's bike at level start and switches on the matching level and HUD. ModeSelect
 * runs from Awake and branches first on the static mode flags in ModeHandler (free, time, race),
 * then on the level index stored in LevelMenuHandler, 1 to 5, then on the bike flags
 * BikeSelectHandler left set. Level index n maps to slot n-1 in both the level array and the spawn
 * point array. The spawned bike is kept in the static playerTemp, which AnimationHandler uses to
 * reach the bike's BikeControl when it transforms.
 */
using UnityEngine;

public class InGameModeSelecter : MonoBehaviour
{
    //This script resposible for spawning the rider, also it acts as the controller to in-game mode selection.
    public GameObject[] bikePrefab;
    /// <summary>
    /// Free mode spawn point; only bikePrefab[0] is ever placed here.
    /// </summary>
    public GameObject spawnPointFreeMode;
    /// <summary>
    /// Parallel to timeLevels: slot i holds the start of time level i+1.
    /// </summary>
    public GameObject[] timeModeSpawnPoint;
    /// <summary>
    /// Parallel to raceLevels and indexed the same way as the time arrays.
    /// </summary>
    public GameObject[] raceSpawnpoint;

    /// <summary>
    /// Level roots; ModeSelect switches on only the one for the chosen index.
    /// </summary>
    public GameObject[] timeLevels;
    public GameObject[] raceLevels;

    public GameObject TimeModeTimer;
    public GameObject raceTimer;
    public GameObject laps;
    public GameObject position;

    /// <summary>
    /// Static, so it outlives this scene; if no branch below spawns a bike it keeps the value it
    /// already held.
    /// </summary>
    public static GameObject playerTemp;                    //To store the chosen bike player initially chosed.
    bool once;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    void Update()
    {
        
    }
    /// <summary>
    /// Awake on every scene object runs before any Start, so spawning here means the bike exists
    /// when scripts such as the wheel arrows and AnimationHandler look up tagged objects in their
    /// Start.
    /// </summary>
    void Awake()
    {
        ModeSelect();
    }

    void ModeSelect()
    {
        // Free mode ignores the bike choice and the level index: it always spawns the first prefab
        // and activates no timer or level root.
        if (ModeHandler.isFreeMode)
        {
            // This Instantiate overload places the bike at the spawn point's world position and
            // rotation without parenting it.
            playerTemp = Instantiate(bikePrefab[0], spawnPointFreeMode.transform.position, spawnPointFreeMode.transform.rotation);
        }
        else if (ModeHandler.isTimeMode)
        {
            // Example: timeLevelIndex 1 activates timeLevels[0] and spawns at
            // timeModeSpawnPoint[0]; an index outside 1 to 5 matches no branch and spawns nothing.
            if (LevelMenuHandler.timeLevelIndex == 1)
            {
                // Every time level shows the time mode timer; the race timer, laps and position
                // stay as they were.
                TimeModeTimer.SetActive(true);
                timeLevels[0].SetActive(true);
                // The four checks are separate ifs; BikeSelectHandler keeps exactly one flag true,
                // so one prefab spawns, with flag bk choosing bikePrefab[k-1].
                if (BikeSelectHandler.b1)
                {
                    playerTemp = Instantiate(bikePrefab[0], timeModeSpawnPoint[0].transform.position, timeModeSpawnPoint[0].transform.rotation);
                }
                if (BikeSelectHandler.b2)
                {
                    playerTemp = Instantiate(bikePrefab[1], timeModeSpawnPoint[0].transform.position, timeModeSpawnPoint[0].transform.rotation);
                }
                if (BikeSelectHandler.b3)
                {
                    playerTemp = Instantiate(bikePrefab[2], timeModeSpawnPoint[0].transform.position, timeModeSpawnPoint[0].transform.rotation);
                }
                if (BikeSelectHandler.b4)
                {
                    playerTemp = Instantiate(bikePrefab[3], timeModeSpawnPoint[0].transform.position, timeModeSpawnPoint[0].transform.rotation);
                }
            }

            else if (LevelMenuHandler.timeLevelIndex == 2)
            {
                // Time level 2 uses slot 1 of timeLevels and timeModeSpawnPoint.
                TimeModeTimer.SetActive(true);
                timeLevels[1].SetActive(true);
                if (BikeSelectHandler.b1)
                {
                    playerTemp = Instantiate(bikePrefab[0], timeModeSpawnPoint[1].transform.position, timeModeSpawnPoint[1].transform.rotation);
                }
                if (BikeSelectHandler.b2)
                {
                    playerTemp = Instantiate(bikePrefab[1], timeModeSpawnPoint[1].transform.position, timeModeSpawnPoint[1].transform.rotation);
                }
                if (BikeSelectHandler.b3)
                {
                    playerTemp = Instantiate(bikePrefab[2], timeModeSpawnPoint[1].transform.position, timeModeSpawnPoint[1].transform.rotation);
                }
                if (BikeSelectHandler.b4)
                {
                    playerTemp = Instantiate(bikePrefab[3], timeModeSpawnPoint[1].transform.position, timeModeSpawnPoint[1].transform.rotation);
                }
            }

            else if (LevelMenuHandler.timeLevelIndex == 3)
            {
                // Time level 3 uses slot 2 of both arrays.
                TimeModeTimer.SetActive(true);
                timeLevels[2].SetActive(true);
                if (BikeSelectHandler.b1)
                {
                    playerTemp = Instantiate(bikePrefab[0], timeModeSpawnPoint[2].transform.position, timeModeSpawnPoint[2].transform.rotation);
                }
                if (BikeSelectHandler.b2)
                {
                    playerTemp = Instantiate(bikePrefab[1], timeModeSpawnPoint[2].transform.position, timeModeSpawnPoint[2].transform.rotation);
                }
                if (BikeSelectHandler.b3)
                {
                    playerTemp = Instantiate(bikePrefab[2], timeModeSpawnPoint[2].transform.position, timeModeSpawnPoint[2].transform.rotation);
                }
                if (BikeSelectHandler.b4)
                {
                    playerTemp = Instantiate(bikePrefab[3], timeModeSpawnPoint[2].transform.position, timeModeSpawnPoint[2].transform.rotation);
                }
            }

            else if (LevelMenuHandler.timeLevelIndex == 4)
            {
                // Time level 4 uses slot 3 of both arrays.
                TimeModeTimer.SetActive(true);
                timeLevels[3].SetActive(true);
                if (BikeSelectHandler.b1)
                {
                    playerTemp = Instantiate(bikePrefab[0], timeModeSpawnPoint[3].transform.position, timeModeSpawnPoint[3].transform.rotation);
                }
                if (BikeSelectHandler.b2)
                {
                    playerTemp = Instantiate(bikePrefab[1], timeModeSpawnPoint[3].transform.position, timeModeSpawnPoint[3].transform.rotation);
                }
                if (BikeSelectHandler.b3)
                {
                    playerTemp = Instantiate(bikePrefab[2], timeModeSpawnPoint[3].transform.position, timeModeSpawnPoint[3].transform.rotation);
                }
                if (BikeSelectHandler.b4)
                {
                    playerTemp = Instantiate(bikePrefab[3], timeModeSpawnPoint[3].transform.position, timeModeSpawnPoint[3].transform.rotation);
                }
            }

            else if (LevelMenuHandler.timeLevelIndex == 5)
            {
                // Time level 5 uses slot 4, so both time arrays need at least five entries.
                TimeModeTimer.SetActive(true);
                timeLevels[4].SetActive(true);
                if (BikeSelectHandler.b1)
                {
                    playerTemp = Instantiate(bikePrefab[0], timeModeSpawnPoint[4].transform.position, timeModeSpawnPoint[4].transform.rotation);
                }
                if (BikeSelectHandler.b2)
                {
                    playerTemp = Instantiate(bikePrefab[1], timeModeSpawnPoint[4].transform.position, timeModeSpawnPoint[4].transform.rotation);
                }
                if (BikeSelectHandler.b3)
                {
                    playerTemp = Instantiate(bikePrefab[2], timeModeSpawnPoint[4].transform.position, timeModeSpawnPoint[4].transform.rotation);
                }
                if (BikeSelectHandler.b4)
                {
                    playerTemp = Instantiate(bikePrefab[3], timeModeSpawnPoint[4].transform.position, timeModeSpawnPoint[4].transform.rotation);
                }
            }
        }   
        else if (ModeHandler.isRace)
        {
            // Race levels also turn on the race timer, lap counter and position display before
            // spawning; index 1 uses raceLevels[0] and raceSpawnpoint[0].
            if(LevelMenuHandler.raceLevelIndex == 1)
            {
                raceTimer.SetActive(true);
                laps.SetActive(true);
                position.SetActive(true);
                raceLevels[0].SetActive(true);
                // Same bike mapping as time mode: b1 to b4 pick bikePrefab[0] to bikePrefab[3].
                if (BikeSelectHandler.b1)
                {
                    playerTemp = Instantiate(bikePrefab[0], raceSpawnpoint[0].transform.position, raceSpawnpoint[0].transform.rotation);
                }
                if (BikeSelectHandler.b2)
                {
                    playerTemp = Instantiate(bikePrefab[1], raceSpawnpoint[0].transform.position, raceSpawnpoint[0].transform.rotation);
                }
                if (BikeSelectHandler.b3)
                {
                    playerTemp = Instantiate(bikePrefab[2], raceSpawnpoint[0].transform.position, raceSpawnpoint[0].transform.rotation);
                }
                if (BikeSelectHandler.b4)
                {
                    playerTemp = Instantiate(bikePrefab[3], raceSpawnpoint[0].transform.position, raceSpawnpoint[0].transform.rotation);
                }
            }

            else if (LevelMenuHandler.raceLevelIndex == 2)
            {
                // Race level 2 uses slot 1 of raceLevels and raceSpawnpoint.
                raceTimer.SetActive(true);
                laps.SetActive(true);
                position.SetActive(true);
                raceLevels[1].SetActive(true);
                if (BikeSelectHandler.b1)
                {
                    playerTemp = Instantiate(bikePrefab[0], raceSpawnpoint[1].transform.position, raceSpawnpoint[1].transform.rotation);
                }
                if (BikeSelectHandler.b2)
                {
                    playerTemp = Instantiate(bikePrefab[1], raceSpawnpoint[1].transform.position, raceSpawnpoint[1].transform.rotation);
                }
                if (BikeSelectHandler.b3)
                {
                    playerTemp = Instantiate(bikePrefab[2], raceSpawnpoint[1].transform.position, raceSpawnpoint[1].transform.rotation);
                }
                if (BikeSelectHandler.b4)
                {
                    playerTemp = Instantiate(bikePrefab[3], raceSpawnpoint[1].transform.position, raceSpawnpoint[1].transform.rotation);
                }
            }

            else if (LevelMenuHandler.raceLevelIndex == 3)
            {
                // Race level 3 uses slot 2 of both arrays.
                raceTimer.SetActive(true);
                laps.SetActive(true);
                position.SetActive(true);
                raceLevels[2].SetActive(true);
                if (BikeSelectHandler.b1)
                {
                    playerTemp = Instantiate(bikePrefab[0], raceSpawnpoint[2].transform.position, raceSpawnpoint[2].transform.rotation);
                }
                if (BikeSelectHandler.b2)
                {
                    playerTemp = Instantiate(bikePrefab[1], raceSpawnpoint[2].transform.position, raceSpawnpoint[2].transform.rotation);
                }
                if (BikeSelectHandler.b3)
                {
                    playerTemp = Instantiate(bikePrefab[2], raceSpawnpoint[2].transform.position, raceSpawnpoint[2].transform.rotation);
                }
                if (BikeSelectHandler.b4)
                {
                    playerTemp = Instantiate(bikePrefab[3], raceSpawnpoint[2].transform.position, raceSpawnpoint[2].transform.rotation);
                }
            }

            else if (LevelMenuHandler.raceLevelIndex == 4)
            {
                // Race level 4 uses slot 3 of both arrays.
                raceTimer.SetActive(true);
                laps.SetActive(true);
                position.SetActive(true);
                raceLevels[3].SetActive(true);
                if (BikeSelectHandler.b1)
                {
                    playerTemp = Instantiate(bikePrefab[0], raceSpawnpoint[3].transform.position, raceSpawnpoint[3].transform.rotation);
                }
                if (BikeSelectHandler.b2)
                {
                    playerTemp = Instantiate(bikePrefab[1], raceSpawnpoint[3].transform.position, raceSpawnpoint[3].transform.rotation);
                }
                if (BikeSelectHandler.b3)
                {
                    playerTemp = Instantiate(bikePrefab[2], raceSpawnpoint[3].transform.position, raceSpawnpoint[3].transform.rotation);
                }
                if (BikeSelectHandler.b4)
                {
                    playerTemp = Instantiate(bikePrefab[3], raceSpawnpoint[3].transform.position, raceSpawnpoint[3].transform.rotation);
                }
            }

            else if (LevelMenuHandler.raceLevelIndex == 5)
            {
                // Race level 5 uses slot 4, so both race arrays need at least five entries.
                raceTimer.SetActive(true);
                laps.SetActive(true);
                position.SetActive(true);
                raceLevels[4].SetActive(true);
                if (BikeSelectHandler.b1)
                {
                    playerTemp = Instantiate(bikePrefab[0], raceSpawnpoint[4].transform.position, raceSpawnpoint[4].transform.rotation);
                }
                if (BikeSelectHandler.b2)
                {
                    playerTemp = Instantiate(bikePrefab[1], raceSpawnpoint[4].transform.position, raceSpawnpoint[4].transform.rotation);
                }
                if (BikeSelectHandler.b3)
                {
                    playerTemp = Instantiate(bikePrefab[2], raceSpawnpoint[4].transform.position, raceSpawnpoint[4].transform.rotation);
                }
                if (BikeSelectHandler.b4)
                {
                    playerTemp = Instantiate(bikePrefab[3], raceSpawnpoint[4].transform.position, raceSpawnpoint[4].transform.rotation);
                }
            }
        }
    }
}
