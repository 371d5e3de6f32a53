/*
 * Resets the stored results for a new run when its object starts. It wipes every PlayerPrefs
 * entry, writes 0 for the average time and the arrival count of each of the 66 labelled
 * start-to-end pairs, and sets the spawn setting to 1. The time and count keys are the same labels
 * that AgentNav builds from its key table plus a "time" or "count" suffix, so these lists must
 * stay in step with that table. Start does all the work, and Update is empty.
 */
using UnityEngine;

public class InitiateTimes : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // DeleteAll also drops keys that this method does not rewrite, such as simTime and
        // ChuoLineAgents, so those read back as 0 until another script sets them again.
        PlayerPrefs.DeleteAll();
        // Pairs are listed row by row. Start labels 1 to 6 each pair with the other five numbers
        // and the three lettered ends, giving 8 keys each and 48 in all. A label never pairs with
        // itself, matching the null diagonal of AgentNav's table.
        PlayerPrefs.SetFloat("12time", 0f);
        PlayerPrefs.SetFloat("13time", 0f);
        PlayerPrefs.SetFloat("14time", 0f);
        PlayerPrefs.SetFloat("15time", 0f);
        PlayerPrefs.SetFloat("16time", 0f);
        PlayerPrefs.SetFloat("1ETtime", 0f);
        PlayerPrefs.SetFloat("1Ctime", 0f);
        PlayerPrefs.SetFloat("1SDtime", 0f);
        PlayerPrefs.SetFloat("21time", 0f);
        PlayerPrefs.SetFloat("23time", 0f);
        PlayerPrefs.SetFloat("24time", 0f);
        PlayerPrefs.SetFloat("25time", 0f);
        PlayerPrefs.SetFloat("26time", 0f);
        PlayerPrefs.SetFloat("2ETtime", 0f);
        PlayerPrefs.SetFloat("2Ctime", 0f);
        PlayerPrefs.SetFloat("2SDtime", 0f);
        PlayerPrefs.SetFloat("31time", 0f);
        PlayerPrefs.SetFloat("32time", 0f);
        PlayerPrefs.SetFloat("34time", 0f);
        PlayerPrefs.SetFloat("35time", 0f);
        PlayerPrefs.SetFloat("36time", 0f);
        PlayerPrefs.SetFloat("3ETtime", 0f);
        PlayerPrefs.SetFloat("3Ctime", 0f);
        PlayerPrefs.SetFloat("3SDtime", 0f);
        PlayerPrefs.SetFloat("41time", 0f);
        PlayerPrefs.SetFloat("42time", 0f);
        PlayerPrefs.SetFloat("43time", 0f);
        PlayerPrefs.SetFloat("45time", 0f);
        PlayerPrefs.SetFloat("46time", 0f);
        PlayerPrefs.SetFloat("4ETtime", 0f);
        PlayerPrefs.SetFloat("4Ctime", 0f);
        PlayerPrefs.SetFloat("4SDtime", 0f);
        PlayerPrefs.SetFloat("51time", 0f);
        PlayerPrefs.SetFloat("52time", 0f);
        PlayerPrefs.SetFloat("53time", 0f);
        PlayerPrefs.SetFloat("54time", 0f);
        PlayerPrefs.SetFloat("56time", 0f);
        PlayerPrefs.SetFloat("5ETtime", 0f);
        PlayerPrefs.SetFloat("5Ctime", 0f);
        PlayerPrefs.SetFloat("5SDtime", 0f);
        PlayerPrefs.SetFloat("61time", 0f);
        PlayerPrefs.SetFloat("62time", 0f);
        PlayerPrefs.SetFloat("63time", 0f);
        PlayerPrefs.SetFloat("64time", 0f);
        PlayerPrefs.SetFloat("65time", 0f);
        PlayerPrefs.SetFloat("6ETtime", 0f);
        PlayerPrefs.SetFloat("6Ctime", 0f);
        PlayerPrefs.SetFloat("6SDtime", 0f);
        // The lettered starts pair only with numbers 1 to 6, giving 6 keys each and 18 in all,
        // because the table holds null wherever two lettered labels meet.
        PlayerPrefs.SetFloat("ET1time", 0f);
        PlayerPrefs.SetFloat("ET2time", 0f);
        PlayerPrefs.SetFloat("ET3time", 0f);
        PlayerPrefs.SetFloat("ET4time", 0f);
        PlayerPrefs.SetFloat("ET5time", 0f);
        PlayerPrefs.SetFloat("ET6time", 0f);
        PlayerPrefs.SetFloat("C1time", 0f);
        PlayerPrefs.SetFloat("C2time", 0f);
        PlayerPrefs.SetFloat("C3time", 0f);
        PlayerPrefs.SetFloat("C4time", 0f);
        PlayerPrefs.SetFloat("C5time", 0f);
        PlayerPrefs.SetFloat("C6time", 0f);
        PlayerPrefs.SetFloat("SD1time", 0f);
        PlayerPrefs.SetFloat("SD2time", 0f);
        PlayerPrefs.SetFloat("SD3time", 0f);
        PlayerPrefs.SetFloat("SD4time", 0f);
        PlayerPrefs.SetFloat("SD5time", 0f);
        PlayerPrefs.SetFloat("SD6time", 0f);

        // Counts start at 0, so the first arrival AgentNav records for a pair stores its own run
        // time as the average: (0 * 0 + t) / 1 = t. PlayerPrefs.GetFloat also returns 0 for a
        // missing key, so these writes set the same starting value explicitly after DeleteAll.
        PlayerPrefs.SetFloat("12count", 0f);
        PlayerPrefs.SetFloat("13count", 0f);
        PlayerPrefs.SetFloat("14count", 0f);
        PlayerPrefs.SetFloat("15count", 0f);
        PlayerPrefs.SetFloat("16count", 0f);
        PlayerPrefs.SetFloat("1ETcount", 0f);
        PlayerPrefs.SetFloat("1Ccount", 0f);
        PlayerPrefs.SetFloat("1SDcount", 0f);
        PlayerPrefs.SetFloat("21count", 0f);
        PlayerPrefs.SetFloat("23count", 0f);
        PlayerPrefs.SetFloat("24count", 0f);
        PlayerPrefs.SetFloat("25count", 0f);
        PlayerPrefs.SetFloat("26count", 0f);
        PlayerPrefs.SetFloat("2ETcount", 0f);
        PlayerPrefs.SetFloat("2Ccount", 0f);
        PlayerPrefs.SetFloat("2SDcount", 0f);
        PlayerPrefs.SetFloat("31count", 0f);
        PlayerPrefs.SetFloat("32count", 0f);
        PlayerPrefs.SetFloat("34count", 0f);
        PlayerPrefs.SetFloat("35count", 0f);
        PlayerPrefs.SetFloat("36count", 0f);
        PlayerPrefs.SetFloat("3ETcount", 0f);
        PlayerPrefs.SetFloat("3Ccount", 0f);
        PlayerPrefs.SetFloat("3SDcount", 0f);
        PlayerPrefs.SetFloat("41count", 0f);
        PlayerPrefs.SetFloat("42count", 0f);
        PlayerPrefs.SetFloat("43count", 0f);
        PlayerPrefs.SetFloat("45count", 0f);
        PlayerPrefs.SetFloat("46count", 0f);
        PlayerPrefs.SetFloat("4ETcount", 0f);
        PlayerPrefs.SetFloat("4Ccount", 0f);
        PlayerPrefs.SetFloat("4SDcount", 0f);
        PlayerPrefs.SetFloat("51count", 0f);
        PlayerPrefs.SetFloat("52count", 0f);
        PlayerPrefs.SetFloat("53count", 0f);
        PlayerPrefs.SetFloat("54count", 0f);
        PlayerPrefs.SetFloat("56count", 0f);
        PlayerPrefs.SetFloat("5ETcount", 0f);
        PlayerPrefs.SetFloat("5Ccount", 0f);
        PlayerPrefs.SetFloat("5SDcount", 0f);
        PlayerPrefs.SetFloat("61count", 0f);
        PlayerPrefs.SetFloat("62count", 0f);
        PlayerPrefs.SetFloat("63count", 0f);
        PlayerPrefs.SetFloat("64count", 0f);
        PlayerPrefs.SetFloat("65count", 0f);
        PlayerPrefs.SetFloat("6ETcount", 0f);
        PlayerPrefs.SetFloat("6Ccount", 0f);
        PlayerPrefs.SetFloat("6SDcount", 0f);
        PlayerPrefs.SetFloat("ET1count", 0f);
        PlayerPrefs.SetFloat("ET2count", 0f);
        PlayerPrefs.SetFloat("ET3count", 0f);
        PlayerPrefs.SetFloat("ET4count", 0f);
        PlayerPrefs.SetFloat("ET5count", 0f);
        PlayerPrefs.SetFloat("ET6count", 0f);
        PlayerPrefs.SetFloat("C1count", 0f);
        PlayerPrefs.SetFloat("C2count", 0f);
        PlayerPrefs.SetFloat("C3count", 0f);
        PlayerPrefs.SetFloat("C4count", 0f);
        PlayerPrefs.SetFloat("C5count", 0f);
        PlayerPrefs.SetFloat("C6count", 0f);
        PlayerPrefs.SetFloat("SD1count", 0f);
        PlayerPrefs.SetFloat("SD2count", 0f);
        PlayerPrefs.SetFloat("SD3count", 0f);
        PlayerPrefs.SetFloat("SD4count", 0f);
        PlayerPrefs.SetFloat("SD5count", 0f);
        PlayerPrefs.SetFloat("SD6count", 0f);

        // A spawn value of 1 makes AgentSpawner place an agent every Mathf.Round(1 * 30) = 30th
        // frame until the slider writes a new value.
        PlayerPrefs.SetFloat("spawn", 1f);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
