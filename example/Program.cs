// The start: does the engine's part. It builds the three scenes the scripts load by name, then plays
// one session as a user would. Arguments: the spawn rate and the seconds to simulate.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

static class Program
{
    // The nine goals in the order of AgentNav's keys table.
    static readonly string[] goalNames = { "1", "2", "3", "4", "5", "6", "ET", "C", "SD" };
    static readonly Vector3[] goalPositions =
    {
        new Vector3(0, 0, 20), new Vector3(-40, 0, 20), new Vector3(-20, 0, 20), new Vector3(20, 0, 20),
        new Vector3(40, 0, 20), new Vector3(60, 0, 20), new Vector3(-40, 0, 0), new Vector3(0, 0, -20),
        new Vector3(40, 0, 0)
    };

    static void Main(string[] args)
    {
        float rate = float.Parse(args[0], CultureInfo.InvariantCulture);
        float seconds = float.Parse(args[1], CultureInfo.InvariantCulture);
        EngineLoop.scenes["title"] = BuildTitle;
        EngineLoop.scenes["PlatformTest"] = BuildPlatform;
        EngineLoop.scenes["results"] = BuildResults;

        Application.LoadLevel("title");
        EngineLoop.Frame();
        EngineLoop.Frame();
        Button("StartButton").goToSimPage();
        EngineLoop.Frame();
        GameObject slider = GameObject.Find("SpawnScaleSlider");
        slider.GetComponent<Slider>().value = rate;
        slider.GetComponent<SpawnSlider>().spawnSlider();
        EngineLoop.Run(seconds);
        Button("ResultsButton").goToResultsScene();
        EngineLoop.Frame();
        EngineLoop.Frame();

        Console.WriteLine("Simulated time: " + Label("TimeLabel") + " s, spawn rate: " + Label("SpawnLabel"));
        foreach (Transform label in GameObject.Find("TimeTable").GetComponent<TimeTableScript>().texts)
            Console.WriteLine(label.name + ": " + label.GetComponent<Text>().text);
        Console.WriteLine("Boarded the train (ChuoLineAgents): " + PlayerPrefs.GetInt("ChuoLineAgents"));
        Button("BackButton").goToTitle();
        EngineLoop.Frame();
    }

    static SceneChange Button(string name) { return GameObject.Find(name).GetComponent<SceneChange>(); }

    static string Label(string name) { return GameObject.Find(name).GetComponent<Text>().text; }

    static Transform Place(string name, Vector3 position)
    {
        GameObject go = new GameObject(name);
        go.transform.position = position;
        return go.transform;
    }

    static Collider Box(Transform t, Vector3 size, bool isTrigger)
    {
        Collider box = t.gameObject.AddComponent<Collider>();
        box.size = size;
        box.isTrigger = isTrigger;
        return box;
    }

    static void BuildTitle()
    {
        new GameObject("InitiateTimes").AddComponent<InitiateTimes>();
        new GameObject("StartButton").AddComponent<SceneChange>();
    }

    // A passenger prefab walking to a random one of goals, listed in the order of the keys' columns.
    static GameObject Agent(string name, Transform[] goals)
    {
        GameObject agent = EngineLoop.Prefab(name);
        agent.tag = "agent";
        agent.AddComponent<NavMeshAgent>();
        agent.AddComponent<Collider>();
        agent.AddComponent<AgentNav>().potentialGoals = goals;
        return agent;
    }

    static void BuildPlatform()
    {
        Transform[] goals = goalNames.Select((n, i) => Place("Goal " + n, goalPositions[i])).ToArray();

        // The entrance at point 1: passengers for any of the nine goals, the train (C) among them.
        AgentSpawner entrance = goals[0].gameObject.AddComponent<AgentSpawner>();
        entrance.spawnLocation = 0;
        entrance.agentList = new[] { Agent("Passenger", goals) };

        // The track: the train stops at the station, then at the end of the line.
        Transform[] checkpoints = { Place("Track start", new Vector3(-600, 0, -50)), Place("Station", new Vector3(0, 0, -50)), Place("Track end", new Vector3(600, 0, -50)) };
        GameObject train = EngineLoop.Prefab("Train");
        Box(train.transform, new Vector3(20, 4, 4), false);
        TrainMove move = train.AddComponent<TrainMove>();
        move.checkpoints = checkpoints;
        move.speed = 5;
        move.stopDuration = 10;
        checkpoints[0].gameObject.AddComponent<TrainSpawn>().trainPrefab = train;

        Transform station = checkpoints[1];
        Box(station, new Vector3(10, 10, 10), true);
        station.gameObject.AddComponent<TrainStationTrigger>();

        // Alighting passengers leave the door for the numbered points, clear of the platform boxes.
        TrainDoorSpawner door = Place("Train door", new Vector3(40, 0, -20)).gameObject.AddComponent<TrainDoorSpawner>();
        door.stationTrigger = station;
        door.spawnLocation = 7;
        door.agentList = new[] { Agent("Alighting passenger", goals.Take(6).ToArray()) };

        // Boarding passengers wait in the box, then cross the boarding trigger on their way to C.
        Transform hold = Place("Platform hold", new Vector3(0, 0, -12));
        Box(hold, new Vector3(6, 2, 4), true);
        hold.gameObject.AddComponent<StopBox>().stationTrigger = station;
        Transform boarding = Place("Boarding", new Vector3(0, 0, -17));
        Box(boarding, new Vector3(6, 2, 2), true);
        boarding.gameObject.AddComponent<TrainGoalTrigger>();

        GameObject slider = new GameObject("SpawnScaleSlider");
        slider.AddComponent<Slider>();
        slider.AddComponent<SpawnSlider>().text = Place("SpawnText", new Vector3()).gameObject.AddComponent<Text>().transform;
        new GameObject("ResultsButton").AddComponent<SceneChange>();
    }

    static void BuildResults()
    {
        // The 66 route labels, named in InitiateTimes' order.
        var routes = goalNames.SelectMany((from, o) => goalNames.Select((to, d) => (from, to, o, d)))
            .Where(r => r.o < 6 ? r.o != r.d : r.d < 6);
        TimeTableScript table = new GameObject("TimeTable").AddComponent<TimeTableScript>();
        table.texts = routes.Select(r => Place(r.from + r.to, new Vector3()).gameObject.AddComponent<Text>().transform).ToArray();
        table.timeLabel = new GameObject("TimeLabel").AddComponent<Text>().transform;
        table.spawnLabel = new GameObject("SpawnLabel").AddComponent<Text>().transform;
        new GameObject("BackButton").AddComponent<SceneChange>();
    }
}
