/*
 * Tests drive the scripts through EngineLoop frame by frame, with no engine running. They build
 * small scenes from the helpers below, move time by calling Frame, and read the results back from
 * PlayerPrefs, GameObject.Find or the components themselves. Time only moves when a test calls
 * Frame, at 30 frames per simulated second, so a frame count N stands for N/30 s. The constructor
 * empties the scene and the preferences before each test. Time.frameCount is never reset, so every
 * test measures time as a difference from its own start.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

// The stand-in keeps global state (PlayerPrefs, the loaded scene, Time.time): one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StationTests
{
    /// <summary>
    /// xUnit builds a new instance for every test, so this runs before each one. EngineLoop.scenes
    /// is not cleared, so each test that loads a scene registers its own builder.
    /// </summary>
    public StationTests()
    {
        EngineLoop.Clear();
        PlayerPrefs.DeleteAll();
    }

    static Transform Place(string name, Vector3 position)
    {
        GameObject go = new GameObject(name);
        go.transform.position = position;
        return go.transform;
    }

    static Collider Box(Transform t, float size, bool isTrigger)
    {
        Collider box = t.gameObject.AddComponent<Collider>();
        box.size = new Vector3(size, size, size);
        box.isTrigger = isTrigger;
        return box;
    }

    /// <summary>
    /// Kept out of the scene so that only its clones, named "Agent(Clone)", can be found or run.
    /// The prefab has no tag and no collider.
    /// </summary>
    static GameObject AgentPrefab(params Transform[] goals)
    {
        GameObject agent = EngineLoop.Prefab("Agent");
        agent.AddComponent<NavMeshAgent>();
        agent.AddComponent<AgentNav>().potentialGoals = goals;
        return agent;
    }

    static void Frames(int n)
    {
        for (; n > 0; n--) EngineLoop.Frame();
    }

    [Fact]
    public void ResetWipesPrefsAndZeroesRoutes()
    {
        PlayerPrefs.SetFloat("old", 5f);
        PlayerPrefs.SetFloat("12time", 9f);
        new GameObject("title").AddComponent<InitiateTimes>();
        // InitiateTimes gets its Start call on this first frame. The asserts then expect every
        // earlier key to be gone, route keys to read 0, and "spawn" to be reset to 1.
        EngineLoop.Frame();
        Assert.Equal(0f, PlayerPrefs.GetFloat("old"));
        Assert.Equal(0f, PlayerPrefs.GetFloat("12time"));
        Assert.Equal(0f, PlayerPrefs.GetFloat("SD6count"));
        Assert.Equal(1f, PlayerPrefs.GetFloat("spawn"));
    }

    [Fact]
    public void SceneButtonsLoadTheirScenes()
    {
        // A level loads at the end of the Frame that follows the button call. After that frame the
        // button's scene has been dropped, and the object the builder made can be found.
        EngineLoop.scenes["PlatformTest"] = () => new GameObject("platform").AddComponent<SceneChange>();
        EngineLoop.scenes["title"] = () => new GameObject("title");
        new GameObject("button").AddComponent<SceneChange>().goToSimPage();
        EngineLoop.Frame();
        Assert.Null(GameObject.Find("button"));
        GameObject.Find("platform").GetComponent<SceneChange>().goToTitle();
        EngineLoop.Frame();
        Assert.Null(GameObject.Find("platform"));
        Assert.NotNull(GameObject.Find("title"));
    }

    [Fact]
    public void SliderStoresAndShowsSpawnRate()
    {
        new GameObject("SpawnScaleSlider").AddComponent<Slider>().value = 2.5f;
        SpawnSlider spawnSlider = new GameObject("panel").AddComponent<SpawnSlider>();
        spawnSlider.text = new GameObject("label").AddComponent<Text>().transform;
        spawnSlider.spawnSlider();
        Assert.Equal(2.5f, PlayerPrefs.GetFloat("spawn"));
        Assert.Equal("2.5", spawnSlider.text.GetComponent<Text>().text);
    }

    /// <summary>
    /// At 30 frames a second, rate 1 means 30 frames and rate 1.23 means 36.9, so the first clone
    /// is expected on frame 37. A rate of 0 must give no clone at all.
    /// </summary>
    [Theory]
    [InlineData(1f, 30, true)]
    [InlineData(1.23f, 37, true)]
    [InlineData(0f, 30, false)]
    public void EntranceSpawnsEveryRateTimes30FramesAndNeverAtRate0(float rate, int frames, bool spawns)
    {
        PlayerPrefs.SetFloat("spawn", rate);
        AgentSpawner spawner = new GameObject("entrance").AddComponent<AgentSpawner>();
        spawner.agentList = new[] { AgentPrefab(Place("goal", new Vector3(50, 0, 0))) };
        spawner.spawnLocation = 4;
        // Runs one frame short of the expected spawn, so the next frame must be the one that
        // creates the clone.
        Frames(frames - 1);
        Assert.Null(GameObject.Find("Agent(Clone)"));
        EngineLoop.Frame();
        GameObject spawned = GameObject.Find("Agent(Clone)");
        Assert.Equal(spawns, spawned != null);
        // The clone's AgentNav must carry the spawner's spawnLocation.
        if (spawns) Assert.Equal(4, spawned.GetComponent<AgentNav>().spawnLocation);
    }

    [Fact]
    public void ArrivalFoldsRunTimeIntoTheWalkedRoutesRunningMean()
    {
        // These two keys set up an earlier mean of 10 s over 3 runs for route C2. The new mean
        // should be (10·3 + run)/4. For example, a run of 1.8 s gives 7.95.
        PlayerPrefs.SetFloat("C2time", 10f);
        PlayerPrefs.SetFloat("C2count", 3f);
        // Goals follow the keys' columns; agents from the train door (row C) walk until one picks point 2.
        GameObject prefab = AgentPrefab(Place("point 1", new Vector3(-7, 0, 0)), Place("point 2", new Vector3(7, 0, 0)));
        float run = 0f;
        // The goal is picked at random, so clones keep being sent from the door (row C) until one
        // walks to point 2 and raises C2count. Each try stops after 300 frames or when the clone
        // is destroyed.
        for (int tries = 0; tries < 50 && PlayerPrefs.GetFloat("C2count") == 3f; tries++)
        {
            Object.Instantiate(prefab, new Vector3(), new Quaternion()).GetComponent<AgentNav>().spawnLocation = 7;
            float start = Time.time;
            for (int n = 0; n < 300 && GameObject.Find("Agent(Clone)") != null; n++) EngineLoop.Frame();
            // Time.time advances at the end of each Frame. After the loop it is therefore one
            // frame past the time that scripts saw during the frame in which the clone was
            // destroyed.
            run = Time.time - EngineLoop.FrameTime - start;
            Assert.Null(GameObject.Find("Agent(Clone)"));
        }
        Assert.InRange(run, 1.7f, 1.9f);
        Assert.Equal((30f + run) / 4f, PlayerPrefs.GetFloat("C2time"), 4);
        Assert.Equal(4f, PlayerPrefs.GetFloat("C2count"));
    }

    [Fact]
    public void TrainSpawnsAtStartAndEveryInterval()
    {
        GameObject prefab = EngineLoop.Prefab("Train");
        TrainMove move = prefab.AddComponent<TrainMove>();
        move.checkpoints = new[] { Place("start", new Vector3()), Place("end", new Vector3(600, 0, 0)) };
        move.enabled = false;
        TrainSpawn spawn = new GameObject("depot").AddComponent<TrainSpawn>();
        spawn.trainPrefab = prefab;
        spawn.timeInterval = 2f;
        EngineLoop.Frame();
        // The prefab's TrainMove is disabled, yet the clone spawned on the first frame must have
        // it enabled.
        Assert.True(GameObject.Find("Train(Clone)").GetComponent<TrainMove>().enabled);
        // Renaming the first train means Find("Train(Clone)") below can only return a later spawn.
        GameObject.Find("Train(Clone)").name = "first";
        // Together with the first frame this makes 60 frames, one interval of 2 s, with no second
        // train yet. Three more frames must produce one.
        Frames(59);
        Assert.Null(GameObject.Find("Train(Clone)"));
        Frames(3);
        Assert.True(GameObject.Find("Train(Clone)").GetComponent<TrainMove>().enabled);
    }

    [Theory]
    [InlineData(5f)]
    [InlineData(1f)]
    public void TrainStopsAtEachCheckpointThenIsDestroyed(float speed)
    {
        Transform station = Place("station", new Vector3(300, 0, 0));
        TrainMove train = new GameObject("Train").AddComponent<TrainMove>();
        train.checkpoints = new[] { Place("start", new Vector3()), station, Place("end", new Vector3(600, 0, 0)) };
        train.speed = speed;
        train.stopDuration = 2f;
        int atStation = 0, frames = 0;
        for (; frames < 5000 && GameObject.Find("Train") != null; frames++)
        {
            EngineLoop.Frame();
            // Counts only frames in which the train sits exactly on the station checkpoint. A stop
            // of 2 s is 60 frames, and the asserted range of 60 to 62 allows for the frames at
            // either end.
            if (train.transform.position.x == 300f) atStation++;
        }
        Assert.InRange(atStation, 60, 62);
        Assert.True(train.transform.position.x > 590f);
        Assert.Null(GameObject.Find("Train"));
    }

    [Fact]
    public void PlatformHoldsAgentsUntilTrainIsAtStation()
    {
        Transform station = Place("station", new Vector3(100, 0, 0));
        Box(station, 10f, true);
        TrainStationTrigger trigger = station.gameObject.AddComponent<TrainStationTrigger>();
        Transform hold = Place("hold", new Vector3());
        Box(hold, 4f, true);
        hold.gameObject.AddComponent<StopBox>().stationTrigger = station;
        Transform agent = Place("agent", new Vector3(0, 0, 5));
        Box(agent, 1f, false);
        NavMeshAgent nav = agent.gameObject.AddComponent<NavMeshAgent>();
        nav.SetDestination(new Vector3(0, 0, -10));
        // The hold box spans z from -2 to 2 and the agent box has size 1, so they overlap once z
        // is below 2.5. At the default 3.5 units/s the agent would cover 7 units in 60 frames.
        // Ending between z 2 and 2.5 therefore shows it was stopped just after entering.
        Frames(60);
        Assert.True(nav.isStopped);
        Assert.InRange(agent.position.z, 2f, 2.5f);

        Transform train = Place("train", new Vector3(100, 0, 0));
        Box(train, 4f, false);
        // The train's box sits inside the station trigger, so this frame's OnTriggerEnter sets
        // atStation.
        EngineLoop.Frame();
        Assert.True(trigger.atStation);
        // StopBox only sees atStation on the following frame's Update, so the agent is released
        // one frame later.
        EngineLoop.Frame();
        Assert.False(nav.isStopped);
        train.position = new Vector3(200, 0, 0);
        // At x=200 the boxes are 100 apart, more than (10+4)/2, so this frame sends OnTriggerExit.
        EngineLoop.Frame();
        Assert.False(trigger.atStation);
    }

    [Fact]
    public void DoorSpawnsOnlyWhileTrainIsAtStation()
    {
        PlayerPrefs.SetFloat("spawn", 1.23f);
        Transform station = Place("station", new Vector3(100, 0, 0));
        station.gameObject.AddComponent<TrainStationTrigger>();
        TrainDoorSpawner door = new GameObject("door").AddComponent<TrainDoorSpawner>();
        door.stationTrigger = station;
        door.spawnLocation = 7;
        door.agentList = new[] { AgentPrefab(station) };
        // The station has no collider here, so atStation changes only by the direct assignment
        // below.
        Frames(60);
        Assert.Null(GameObject.Find("Agent(Clone)"));
        station.GetComponent<TrainStationTrigger>().atStation = true;
        // 37 frames is the first spawn at rate 1.23, as in the entrance test.
        Frames(37);
        Assert.Equal(7, GameObject.Find("Agent(Clone)").GetComponent<AgentNav>().spawnLocation);
    }

    [Fact]
    public void BoardingTriggerCountsTaggedAgentsFromZero()
    {
        PlayerPrefs.SetInt("ChuoLineAgents", 7);
        Transform goal = Place("boarding", new Vector3());
        Box(goal, 2f, true);
        goal.gameObject.AddComponent<TrainGoalTrigger>();
        // TrainGoalTrigger's Start resets the count from 7 to 0.
        EngineLoop.Frame();
        Assert.Equal(0, PlayerPrefs.GetInt("ChuoLineAgents"));
        Box(Place("passenger", new Vector3()), 1f, false).gameObject.tag = "agent";
        EngineLoop.Frame();
        Assert.Equal(1, PlayerPrefs.GetInt("ChuoLineAgents"));
        Box(Place("crate", new Vector3()), 1f, false);
        // The passenger still overlaps, which gives OnTriggerStay rather than Enter, so it is not
        // counted a second time. The untagged crate adds nothing.
        EngineLoop.Frame();
        Assert.Equal(1, PlayerPrefs.GetInt("ChuoLineAgents"));
    }

    [Fact]
    public void ExportFeedsResultsScreen()
    {
        TimeTableScript table = null;
        EngineLoop.scenes["results"] = () =>
        {
            table = new GameObject("table").AddComponent<TimeTableScript>();
            table.texts = Enumerable.Range(0, 66).Select(i => new GameObject("route").AddComponent<Text>().transform).ToArray();
            table.timeLabel = new GameObject("time").AddComponent<Text>().transform;
            table.spawnLabel = new GameObject("spawn").AddComponent<Text>().transform;
        };
        PlayerPrefs.SetFloat("12time", 4.5f);
        PlayerPrefs.SetFloat("1Ctime", 12.345f);
        PlayerPrefs.SetFloat("SD6time", 3f);
        PlayerPrefs.SetFloat("spawn", 1.5f);
        new GameObject("button").AddComponent<SceneChange>().goToResultsScene();
        // simTime is stored as soon as goToResultsScene is called, before any frame runs.
        Assert.Equal(Time.time, PlayerPrefs.GetFloat("simTime"));
        string[] lines = File.ReadAllLines(Application.dataPath + "/output.txt");
        Assert.Equal(66, lines.Length);
        // Lines follow the route order: from 1 to 2, 3, 4, 5, 6, ET, C puts 1C at index 6, and SD6
        // is last at 65. Each value is written with two decimals, so 12.345 shows as 12.35.
        Assert.Equal(new[] { "4.50", "12.35", "3.00" }, new[] { lines[0], lines[6], lines[65] });
        Assert.Equal(63, lines.Count(l => l == "0.00"));
        // The results scene loads at the end of the first frame, and its script's Start runs on
        // the second.
        Frames(2);
        Assert.Equal(lines, table.texts.Select(t => t.GetComponent<Text>().text));
        Assert.Equal(PlayerPrefs.GetFloat("simTime").ToString("F2"), table.timeLabel.GetComponent<Text>().text);
        Assert.Equal("1.5", table.spawnLabel.GetComponent<Text>().text);

        File.Delete(Application.dataPath + "/output.txt");
        Application.LoadLevel("results");
        Frames(2);
        // With output.txt deleted, each label is expected to show its own index.
        Assert.Equal("0", table.texts[0].GetComponent<Text>().text);
        Assert.Equal("65", table.texts[65].GetComponent<Text>().text);
    }
}
