using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Each test starts the game as the start does, on a fresh save folder that also holds its leaderboard server's file.</summary>
public abstract class GameTest : IDisposable
{
	protected readonly List<string> printed = new List<string> ();
	readonly string data = Path.Combine (Path.GetTempPath (), "cricket-" + Guid.NewGuid ().ToString ("N"));
	LeaderboardServer server;
	GameObject lastBall;

	protected GameTest ()
	{
		Start ();
	}

	protected void Start ()
	{
		Engine.Reset ();
		Engine.Print = printed.Add;
		Application.persistentDataPath = data;
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		server?.Dispose ();
		server = new LeaderboardServer (Path.Combine (data, "leaderboard.json"));
		Host.Start (server.Url);
	}

	public void Dispose ()
	{
		Engine.Reset ();
		server.Dispose ();
		if (Directory.Exists (data)) Directory.Delete (data, true);
	}

	protected void Do (params string[] commands)
	{
		foreach (string c in commands) Host.Run (c);
	}

	/// <summary>What the start's show command prints.</summary>
	protected List<string> Show ()
	{
		printed.Clear ();
		Host.Show ();
		return printed.ToList ();
	}

	protected static GameObject Find (string name)
	{
		return Engine.Objects.First (o => o.name == name);
	}

	protected void Register (string name = "Alice")
	{
		Do ("name " + name, "click ContinueGame", "wait 0.2");
	}

	protected void Play (int wickets)
	{
		Do ("click PlayBtn", "click SelectTeamMI", "click PlayGame" + wickets);
	}

	/// <summary>Picks what the next Random.Range (0, length) of the game draws.</summary>
	protected static void NextDraw (int value, int length)
	{
		UnityEngine.Random.InitState (Enumerable.Range (0, 1000).First (s => new System.Random (s).Next (0, length) == value));
	}

	protected GameObject NextBall ()
	{
		for (int i = 0; i < 1200; i++) {
			GameObject ball = GameObject.Find ("Ball(Clone)");
			if (ball && ball != lastBall) return lastBall = ball;
			Engine.Step (Host.Frame);
		}
		throw new Exception ("no ball was bowled");
	}

	/// <summary>Taps when the next ball is in the band of the hit type, the shot's force drawn from its table at index force.</summary>
	protected void Hit (string type, int force)
	{
		GameObject ball = NextBall ();
		bool first = GameManager._obj.BALL_NUMBER == 1;
		float x = type == "Six" ? (first ? 1f : 1.8f) : type == "Three" ? (first ? 0.4f : 1.3f) : (first ? -0.1f : 0.7f);
		while (ball.transform.position.x > x) Engine.Step (Host.Frame);
		NextDraw (force, type == "Three" ? 4 : 8);
		Do ("tap", "wait 1");
	}

	protected void Miss ()
	{
		NextBall ();
		Do ("wait 1.5");
	}
}
