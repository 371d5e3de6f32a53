using UnityEngine;
using UnityEngine.UI;

public class SpawnSlider : MonoBehaviour
{
    public Transform text;

    /// <summary>
    /// UI callback. It stores the slider value as "spawn", which both spawners re-read every frame,
    /// and shows the value unformatted.
    /// </summary>
    public void spawnSlider()
    {
        // The slider is looked up by exact object name on every call.
        GameObject slider = GameObject.Find("SpawnScaleSlider");
        PlayerPrefs.SetFloat("spawn", slider.GetComponent<Slider>().value);
        text.GetComponent<Text>().text = slider.GetComponent<Slider>().value.ToString();
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
