using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Mirrors TrainStationTrigger.atStation into stop. While stop is false, entering agents are
/// halted. Once it is true, agents still inside are released.
/// </summary>
public class StopBox : MonoBehaviour
{
    public GameObject agent;
    public bool stop;
    public Transform stationTrigger;

    private void OnTriggerEnter(Collider other)
    {
        if (!stop)
        {
            // Every collider reaching this trigger is expected to carry a NavMeshAgent.
            other.GetComponent<NavMeshAgent>().isStopped = true;
        }
    }

    public void OnTriggerStay(Collider other)
    {
        
        // Release happens only through OnTriggerStay, so an agent must still overlap the box when
        // stop turns true.
        if (stop)
        {
            other.GetComponent<NavMeshAgent>().isStopped = false;
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        stop = false;
    }

    // Update is called once per frame
    void Update()
    {
        stop = stationTrigger.GetComponent<TrainStationTrigger>().atStation;
    }
}
