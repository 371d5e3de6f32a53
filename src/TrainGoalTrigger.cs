/*
 * Counts colliders tagged "agent" that enter into ChuoLineAgents, which Start resets to 0, then
 * destroys the entering collider component.
 */
using UnityEngine;

public class TrainGoalTrigger : MonoBehaviour
{
    public void OnTriggerEnter(Collider other)
    {
        if (other.tag == "agent")
        {
            int chuoKouenji = PlayerPrefs.GetInt("ChuoLineAgents");
            chuoKouenji++;
            PlayerPrefs.SetInt("ChuoLineAgents", chuoKouenji);
        }
        Destroy(other);
    }
    void Start()
    {
        PlayerPrefs.SetInt("ChuoLineAgents", 0);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
