/*
 * Switches scenes for the UI and, before showing results, dumps the 66 averaged pair times from
 * PlayerPrefs into a text file. goToResultsScene writes one value per line, in the same pair order
 * that InitiateTimes uses, to output.txt under Application.dataPath. It then saves Time.time as
 * simTime and loads the results scene, where TimeTableScript reads the file back line by line into
 * its labels. Line order is the only link between a value and its pair, so adding, removing or
 * reordering pairs means changing this writer and the reader's label array together.
 */
using UnityEngine;
using System.IO;

public class SceneChange : MonoBehaviour
{
    /// <summary>
    /// Path of the export file; it is set again on every call of goToResultsScene rather than once.
    /// </summary>
    private string filename;
    /// <summary>
    /// Loads the scene by name, so that name must be in the build's scene list.
    /// </summary>
    public void goToSimPage()
    {
        Application.LoadLevel("PlatformTest");
    }

    public void goToTitle()
    {
        Application.LoadLevel("title");
    }

    public void goToResultsScene()
    {

        // Application.dataPath is the Assets folder in the editor and the player's data folder in
        // builds, so the file lands in a different place in each.
        filename = Application.dataPath + "/output.txt";
        // CreateText replaces any existing file, so each call writes a fresh table rather than
        // appending to the last one.
        StreamWriter writer = File.CreateText(filename);
        // F2 keeps two decimals using current-culture formatting, so 12.345 becomes "12.35". A
        // pair that no agent finished prints "0.00", the value InitiateTimes stored for it.
        writer.WriteLine(PlayerPrefs.GetFloat("12time").ToString("F2"));
        writer.WriteLine(PlayerPrefs.GetFloat("13time").ToString("F2"));
        writer.WriteLine(PlayerPrefs.GetFloat("14time").ToString("F2"));
        writer.WriteLine(PlayerPrefs.GetFloat("15time").ToString("F2"));
        writer.WriteLine(PlayerPrefs.GetFloat("16time").ToString("F2"));
        writer.WriteLine(PlayerPrefs.GetFloat("1ETtime").ToString("F2"));
        writer.WriteLine(PlayerPrefs.GetFloat("1Ctime").ToString("F2"));
        writer.WriteLine(PlayerPrefs.GetFloat("1SDtime").ToString("F2"));
        writer.WriteLine(PlayerPrefs.GetFloat("21time").ToString("F2"));
        writer.WriteLine(PlayerPrefs.GetFloat("23time").ToString("F2"));
        writer.WriteLine(PlayerPrefs.GetFloat("24time").ToString("F2"));
        writer.WriteLine(PlayerPrefs.GetFloat("25time").ToString("F2"));
        writer.WriteLine(PlayerPrefs.GetFloat("26time").ToString("F2"));
        writer.WriteLine(PlayerPrefs.GetFloat("2ETtime").ToString("F2"));
        writer.WriteLine(PlayerPrefs.GetFloat("2Ctime").ToString("F2"));
        writer.WriteLine(PlayerPrefs.GetFloat("2SDtime").ToString("F2"));
        writer.WriteLine(PlayerPrefs.GetFloat("31time").ToString("F2"));
        writer.WriteLine(PlayerPrefs.GetFloat("32time").ToString("F2"));
        writer.WriteLine(PlayerPrefs.GetFloat("34time").ToString("F2"));
        writer.WriteLine(PlayerPrefs.GetFloat("35time").ToString("F2"));
        writer.WriteLine(PlayerPrefs.GetFloat("36time").ToString("F2"));
        writer.WriteLine(PlayerPrefs.GetFloat("3ETtime").ToString("F2"));
        writer.WriteLine(PlayerPrefs.GetFloat("3Ctime").ToString("F2"));
        writer.WriteLine(PlayerPrefs.GetFloat("3SDtime").ToString("F2"));
        writer.WriteLine(PlayerPrefs.GetFloat("41time").ToString("F2"));
        writer.WriteLine(PlayerPrefs.GetFloat("42time").ToString("F2"));
        writer.WriteLine(PlayerPrefs.GetFloat("43time").ToString("F2"));
        writer.WriteLine(PlayerPrefs.GetFloat("45time").ToString("F2"));
        writer.WriteLine(PlayerPrefs.GetFloat("46time").ToString("F2"));
        writer.WriteLine(PlayerPrefs.GetFloat("4ETtime").ToString("F2"));
        writer.WriteLine(PlayerPrefs.GetFloat("4Ctime").ToString("F2"));
        writer.WriteLine(PlayerPrefs.GetFloat("4SDtime").ToString("F2"));
        writer.WriteLine(PlayerPrefs.GetFloat("51time").ToString("F2"));
        writer.WriteLine(PlayerPrefs.GetFloat("52time").ToString("F2"));
        writer.WriteLine(PlayerPrefs.GetFloat("53time").ToString("F2"));
        writer.WriteLine(PlayerPrefs.GetFloat("54time").ToString("F2"));
        writer.WriteLine(PlayerPrefs.GetFloat("56time").ToString("F2"));
        writer.WriteLine(PlayerPrefs.GetFloat("5ETtime").ToString("F2"));
        writer.WriteLine(PlayerPrefs.GetFloat("5Ctime").ToString("F2"));
        writer.WriteLine(PlayerPrefs.GetFloat("5SDtime").ToString("F2"));
        writer.WriteLine(PlayerPrefs.GetFloat("61time").ToString("F2"));
        writer.WriteLine(PlayerPrefs.GetFloat("62time").ToString("F2"));
        writer.WriteLine(PlayerPrefs.GetFloat("63time").ToString("F2"));
        writer.WriteLine(PlayerPrefs.GetFloat("64time").ToString("F2"));
        writer.WriteLine(PlayerPrefs.GetFloat("65time").ToString("F2"));
        writer.WriteLine(PlayerPrefs.GetFloat("6ETtime").ToString("F2"));
        writer.WriteLine(PlayerPrefs.GetFloat("6Ctime").ToString("F2"));
        writer.WriteLine(PlayerPrefs.GetFloat("6SDtime").ToString("F2"));
        // Lettered-start pairs follow the numbered ones, matching the key order in InitiateTimes.
        writer.WriteLine(PlayerPrefs.GetFloat("ET1time").ToString("F2"));
        writer.WriteLine(PlayerPrefs.GetFloat("ET2time").ToString("F2"));
        writer.WriteLine(PlayerPrefs.GetFloat("ET3time").ToString("F2"));
        writer.WriteLine(PlayerPrefs.GetFloat("ET4time").ToString("F2"));
        writer.WriteLine(PlayerPrefs.GetFloat("ET5time").ToString("F2"));
        writer.WriteLine(PlayerPrefs.GetFloat("ET6time").ToString("F2"));
        writer.WriteLine(PlayerPrefs.GetFloat("C1time").ToString("F2"));
        writer.WriteLine(PlayerPrefs.GetFloat("C2time").ToString("F2"));
        writer.WriteLine(PlayerPrefs.GetFloat("C3time").ToString("F2"));
        writer.WriteLine(PlayerPrefs.GetFloat("C4time").ToString("F2"));
        writer.WriteLine(PlayerPrefs.GetFloat("C5time").ToString("F2"));
        writer.WriteLine(PlayerPrefs.GetFloat("C6time").ToString("F2"));
        writer.WriteLine(PlayerPrefs.GetFloat("SD1time").ToString("F2"));
        writer.WriteLine(PlayerPrefs.GetFloat("SD2time").ToString("F2"));
        writer.WriteLine(PlayerPrefs.GetFloat("SD3time").ToString("F2"));
        writer.WriteLine(PlayerPrefs.GetFloat("SD4time").ToString("F2"));
        writer.WriteLine(PlayerPrefs.GetFloat("SD5time").ToString("F2"));
        writer.WriteLine(PlayerPrefs.GetFloat("SD6time").ToString("F2"));

        print("saved");

        // Closing flushes the buffered lines to disk before the results scene opens and reads the
        // file.
        writer.Close();

        // Time.time counts seconds since the game started, not since the simulation scene loaded,
        // so this figure includes time spent in earlier scenes.
        PlayerPrefs.SetFloat("simTime", Time.time);
        Application.LoadLevel("results");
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
