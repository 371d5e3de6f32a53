/*
 * Moves this object along the ordered checkpoints by interpolating between the previous and the
 * target checkpoint each frame. It slows near each checkpoint, snaps onto it, and waits
 * stopDuration seconds before resuming at the original speed. i holds the target index, and
 * distance holds the current segment's length.
 */
using UnityEngine;
using UnityEngine.UI;


public class TrainMove : MonoBehaviour
{
    public Transform[] checkpoints;
    public float speed = 1;
    public float stopDuration;

    private float distance;
    private float maxSpeed;
    private float distToDest;
    private float stoppedTime;
    private bool isStopped;
    private int i;

    
    void Start()
    {
        // At least two checkpoints are needed, since index 1 is read below.
        this.transform.position = checkpoints[0].position;
        maxSpeed = speed;
        i = 1;
        
        distance = Vector3.Distance(checkpoints[0].position,checkpoints[1].position);
        distToDest = Vector3.Distance(this.transform.position, checkpoints[1].position);
        
    }

   
    void Update()
    {
        // This is true once i equals checkpoints.Length, after the final stop has ended.
        if(i+1>checkpoints.Length){
            Destroy(this.gameObject);
            return;
        }
        
        distToDest = Vector3.Distance(this.transform.position, checkpoints[i].position);
        // Adds speed to the distance already covered, then divides by the segment length. For
        // example, 200 long, 150 left and speed 1 give 51/200 = 0.255, so the object advances one
        // unit per frame.
        float z = (distance-distToDest+speed) / distance;
        this.transform.position = (1f - z) * checkpoints[i-1].position + z * checkpoints[i].position;
        
        //slow before checkpt, creeping on at 0.1 until it is reached
        if (distToDest < 100 && !isStopped){
            // This runs every frame within 100 units, so speed drops 0.12 each time down to 0.1.
            speed = Mathf.Max(speed - 0.12f, 0.1f);
        }
        
        if (speed < 0){
            speed =0;
        }
    
        if(distToDest < 0.1 && !isStopped){
            speed = 0;
            this.transform.position = checkpoints[i].position;
            stoppedTime = Time.time;
            isStopped = true;
        }
        
         //car is stopped and has waited for desired duration at station
        if (speed == 0 && Time.time >stoppedTime+stopDuration){
            // Once i reaches the array length, Update destroys the object on the next frame.
            i++;
            if (i < checkpoints.Length){
                distance = Vector3.Distance(checkpoints[i-1].position,checkpoints[i].position);
            }
            speed = maxSpeed;
            isStopped = false;


        }

       
    }
}
