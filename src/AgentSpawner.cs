using UnityEngine;

public class AgentSpawner : MonoBehaviour
{
    public GameObject[] agentList;
    public float spawnRate;
    private int _ticks;
    public int spawnLocation;

    // Start is called before the first frame update
    void Start()
    {
        _ticks = 0;
        spawnRate = PlayerPrefs.GetFloat("spawn");
    }

    // Update is called once per frame
    void Update()
    {
        // Re-read every frame so slider changes take effect immediately.
        spawnRate = PlayerPrefs.GetFloat("spawn");
        _ticks = _ticks + 1;
        // Spawns every (spawnRate * 30)th frame, rounded to a whole frame. A rate of 2 spawns every
        // 60th frame, and 1.5 every 45th. A rate of 0 makes the modulo NaN, so nothing spawns.
        if (_ticks % Mathf.Round(spawnRate * 30) == 0)
        {
            // Spawns Agent randomly
            GameObject spawned = Instantiate(agentList[Random.Range(0, agentList.Length)], transform.position, transform.rotation);
            spawned.GetComponent<AgentNav>().spawnLocation = this.spawnLocation;
        }
    }
}
