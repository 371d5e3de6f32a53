using UnityEngine;

public class TrainStationTrigger : MonoBehaviour
{
    public bool atStation;
    public void OnTriggerEnter(Collider other)
    {
      atStation = true;
        
    }
    public void OnTriggerExit(Collider other)
    {
        atStation = false;
    }
    // Start is called before the first frame update
    void Start()
    {
        atStation = false;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
