/*
 * Steers one spawned agent to a randomly chosen goal and, on arrival, folds its travel time into a
 * running average kept in PlayerPrefs under a key for its start-and-end pair. Start picks the
 * goal, records the start time and builds the key table, and Update checks the distance every
 * frame. The spawners set spawnLocation right after Instantiate, and it selects the table row.
 */
using UnityEngine;
using UnityEngine.AI;

public class AgentNav : MonoBehaviour
{

    private float startTime;
    private float runTime;
    private Transform finalGoal;
    /// <summary>
    /// Rows are indexed by spawnLocation and columns by destination; a null entry concatenates to
    /// plain "count" or "time".
    /// </summary>
    private string[,] keys;
    public Transform[] potentialGoals;
    public int spawnLocation;
    public int destination;

    public NavMeshAgent agent;

    // Start is called before the first frame update
    void Start()
    {
        startTime = Time.time;
        // generate random number
        // set target destination
        destination = UnityEngine.Random.Range(0, potentialGoals.Length);
        finalGoal = potentialGoals[destination];
        agent = GetComponent<NavMeshAgent>();
        agent.SetDestination(finalGoal.position);

        keys = new string[9,9]{  {null,    "12",    "13",    "14",    "15",    "16",    "1ET",  "1C",  "1SD"},
                                {"21",        null,    "23",    "24",    "25",    "26",    "2ET",  "2C",  "2SD"},
                                {"31",    "32",    null,    "34",    "35",    "36",    "3ET",  "3C",  "3SD"},
                                {"41",    "42",    "43",    null,    "45",    "46",    "4ET",  "4C",  "4SD"},
                                {"51",    "52",    "53",    "54",    null,    "56",    "5ET",  "5C",  "5SD"},
                                {"61",    "62",    "63",    "64",    "65",    null,    "6ET",  "6C",  "6SD"},
                                {"ET1",    "ET2",    "ET3",    "ET4",    "ET5",    "ET6",    null,  null,  null},
                                { "C1",    "C2",    "C3",    "C4",    "C5",    "C6",    null,  null,  null},
                                {  "SD1",    "SD2",    "SD3",    "SD4",    "SD5",    "SD6",    null,  null,  null} };
    }

    // Update is called once per frame
    void Update()
    {
        // The agent is destroyed inside this block, so each agent updates the average once.
        if (Vector3.Distance(transform.position, finalGoal.position) < 0.75f)
        {

            runTime = Time.time - startTime;
            float count = PlayerPrefs.GetFloat(keys[spawnLocation, destination] + "count");
            // Example: stored average 10, count 2, runTime 13 gives (10*2+13)/3 = 11; with count 0
            // the average is just runTime.
            float averageTime =((PlayerPrefs.GetFloat(keys[spawnLocation, destination] + "time") * count) + runTime) / (count + 1f);
            PlayerPrefs.SetFloat(keys[spawnLocation, destination] + "count", count + 1f);
            PlayerPrefs.SetFloat(keys[spawnLocation, destination] + "time", averageTime);
            Destroy(gameObject);
        }
    }
}
