using UnityEngine;

/// <summary>
/// Emits passengers from a train door, but only while the linked station trigger reports a train at
/// the station.
/// </summary>
public class TrainDoorSpawner : MonoBehaviour
{
    public float spawnRate = 1f;
    private bool trainAtStation;
    public GameObject[] agentList;
    public Transform stationTrigger;
    public int spawnLocation;
    private int ticks;

    // Start is called before the first frame update
    void Start()
    {
        ticks = 0;
        // This overwrites the inspector default of 1 with the rate stored under "spawn".
        spawnRate = PlayerPrefs.GetFloat("spawn");

    }

    // Update is called once per frame
    void Update()

    { 

        spawnRate = PlayerPrefs.GetFloat("spawn");
        trainAtStation = stationTrigger.GetComponent<TrainStationTrigger>().atStation;
        if (trainAtStation){
            // ticks advance only while a train is present. The count pauses between trains and
            // carries over rather than restarting.
            ticks = ticks + 1;
            // One spawn every (spawnRate * 30) at-station frames, rounded to a whole frame, so a
            // rate of 2 means every 60th frame.
            if (ticks % Mathf.Round(spawnRate * 30) == 0)
            {
                // Spawns Agent randomly
                GameObject spawned = Instantiate(agentList[Random.Range(0, agentList.Length)], transform.position, transform.rotation);
                spawned.GetComponent<AgentNav>().spawnLocation = this.spawnLocation;
            }
        }
        

    }
}
