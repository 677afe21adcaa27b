// The start: plays the engine's part. It runs the leaderboard server's stand-in on 127.0.0.1 unless
// LEADERBOARD_URL names a server, keeps saved settings in CRICKET_DATA when it is set, loads
// IntroScene and takes the commands of the README from standard input.
using System;
using UnityEngine;

LeaderboardServer server = null;
string url = Environment.GetEnvironmentVariable ("LEADERBOARD_URL");
if (string.IsNullOrEmpty (url)) {
	server = new LeaderboardServer ();
	url = server.Url;
}
string data = Environment.GetEnvironmentVariable ("CRICKET_DATA");
if (!string.IsNullOrEmpty (data)) Application.persistentDataPath = data;

Host.Start (url);
string line;
while (!Engine.QuitRequested && (line = Console.ReadLine ()) != null) {
	if (Console.IsInputRedirected && line.Trim () != "") Console.WriteLine ("> " + line.Trim ());
	if (!Host.Run (line)) break;
}
if (server != null) server.Dispose ();
