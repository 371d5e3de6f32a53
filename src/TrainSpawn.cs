/*
 * Spawns an enabled trainPrefab copy at this transform on start, then again whenever more than
 * timeInterval seconds have passed since the last spawn.
 */
using UnityEngine;


public class TrainSpawn : MonoBehaviour
{
    public GameObject trainPrefab;
    public float timeInterval = 30;
    private float currentTime;
    private float runTime;

    
    void Start()
    {
        currentTime = Time.time;
        GameObject train = Instantiate(trainPrefab, transform.position, transform.rotation);
        train.GetComponent<TrainMove>().enabled =true;
    }

    // Update is called once per frame
    void Update()
    {
        runTime = Time.time;
        if(currentTime+timeInterval < runTime){
            // Resetting here measures the next interval from this spawn.
            currentTime = runTime;
            GameObject train = Instantiate(trainPrefab, transform.position, transform.rotation);
            train.GetComponent<TrainMove>().enabled =true;
        }
        
    }
}
