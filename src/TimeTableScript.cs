/*
 * Fills the results screen. It shows the stored simulation time and spawn setting, then puts one
 * line of output.txt into each label of texts in order. If the file is missing, each label shows
 * its own index instead.
 */
using UnityEngine;
using UnityEngine.UI;
using System.IO;

public class TimeTableScript : MonoBehaviour
{
    public Transform[] texts;
    public Transform timeLabel;
    public Transform spawnLabel;
    private string filename;

    // Start is called before the first frame update
    void Start()
    {
        timeLabel.GetComponent<Text>().text = PlayerPrefs.GetFloat("simTime").ToString("F2");
        spawnLabel.GetComponent<Text>().text = PlayerPrefs.GetFloat("spawn").ToString();
        
        filename = Application.dataPath + "/output.txt";

        // Read averaged station times from file
        if (File.Exists(filename))
        {
            StreamReader reader = File.OpenText(filename);
            // Label i gets line i, so texts must be ordered like the pairs SceneChange writes.
            for (int i = 0; i < texts.Length; i++)
            {
                string time = "00:00";
                time = reader.ReadLine();
                texts[i].GetComponent<Text>().text = time;
            }
            reader.Close();
        }
        else
            for (int i = 0; i < texts.Length; i++)
            {
                texts[i].GetComponent<Text>().text = i.ToString();
            }

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
