// The start: plays the engine's part. It runs the leaderboard server's stand-in on 127.0.0.1 unless
// LEADERBOARD_URL names a server, keeps saved settings and the stand-in's data in CRICKET_DATA when
// it is set, seeds the random draws with CRICKET_SEED when it is set (a session that can be played
// again), loads IntroScene and takes the commands of the README from standard input.
using System;
using UnityEngine;

string data = Environment.GetEnvironmentVariable ("CRICKET_DATA");
if (!string.IsNullOrEmpty (data)) Application.persistentDataPath = data;
LeaderboardServer server = null;
string url = Environment.GetEnvironmentVariable ("LEADERBOARD_URL");
if (string.IsNullOrEmpty (url)) {
	server = new LeaderboardServer (System.IO.Path.Combine (Application.persistentDataPath, "leaderboard.json"));
	url = server.Url;
}
string seed = Environment.GetEnvironmentVariable ("CRICKET_SEED");
if (!string.IsNullOrEmpty (seed)) UnityEngine.Random.InitState (int.Parse (seed));

Host.Start (url);
string line;
while (!Engine.QuitRequested && (line = Console.ReadLine ()) != null) {
	if (Console.IsInputRedirected && line.Trim () != "") Console.WriteLine ("> " + line.Trim ());
	if (!Host.Run (line)) break;
}
if (server != null) server.Dispose ();
