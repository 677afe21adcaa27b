// Stand-in for the game's leaderboard server: a plain HTTP server on the loopback address that keeps
// what it is sent (players, best scores per level all-time and today, career stats) in a JSON file
// and answers from it in the JSON shape the game reads.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

public class LeaderboardServer : IDisposable
{
	class Player { public string name, key; public Dictionary<string, long> stats; }
	class Best { public string dId; public int score, balls; }

	/// <summary>All the server holds, as it is kept in its file.</summary>
	class Store
	{
		public Dictionary<string, Player> players = new Dictionary<string, Player> ();
		public Dictionary<string, string> devices = new Dictionary<string, string> ();
		public Dictionary<string, Best> allTime = new Dictionary<string, Best> ();
		public Dictionary<string, Best> daily = new Dictionary<string, Best> ();
	}

	static readonly JsonSerializerOptions fields = new JsonSerializerOptions { IncludeFields = true };
	readonly HttpListener listener = new HttpListener ();
	readonly string file;
	readonly Store store;
	Dictionary<string, Player> players { get { return store.players; } }
	Dictionary<string, string> devices { get { return store.devices; } }
	Dictionary<string, Best> allTime { get { return store.allTime; } }
	Dictionary<string, Best> daily { get { return store.daily; } }
	static readonly string[] statFields = { "totalMatch", "score", "ballsFaced", "totalOutCounter", "totalHundreds", "totalFifties", "totalThirties", "totalSixes", "totalFours", "catchOut", "bowledOut" };

	/// <summary>The base address, such as http://127.0.0.1:5000/; the game's links add register, update_score, leaderboard, update_stats and stats.</summary>
	public string Url { get; private set; }

	/// <summary>Listens on a free loopback port; keeps what it holds in file, read here and written after each change.</summary>
	public LeaderboardServer (string file)
	{
		this.file = file;
		store = File.Exists (file) ? JsonSerializer.Deserialize<Store> (File.ReadAllText (file), fields) : new Store ();
		TcpListener probe = new TcpListener (IPAddress.Loopback, 0);
		probe.Start ();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop ();
		Url = "http://127.0.0.1:" + port + "/";
		listener.Prefixes.Add (Url);
		listener.Start ();
		listener.BeginGetContext (Serve, null);
	}

	public void Dispose () { listener.Close (); }

	void Save ()
	{
		Directory.CreateDirectory (Path.GetDirectoryName (Path.GetFullPath (file)));
		File.WriteAllText (file, JsonSerializer.Serialize (store, fields));
	}

	void Serve (IAsyncResult ar)
	{
		HttpListenerContext context;
		try {
			context = listener.EndGetContext (ar);
			listener.BeginGetContext (Serve, null);
		} catch (Exception) {
			return;
		}
		string body = new StreamReader (context.Request.InputStream).ReadToEnd ();
		JsonObject answer;
		lock (players) {
			try {
				answer = Answer (context.Request.Url.AbsolutePath.Trim ('/'), JsonNode.Parse (body).AsObject ());
			} catch (Exception) {
				answer = Fail ("Bad_Request");
			}
		}
		byte[] bytes = Encoding.UTF8.GetBytes (answer.ToJsonString ());
		context.Response.ContentType = "application/json";
		context.Response.OutputStream.Write (bytes);
		context.Response.Close ();
	}

	static JsonObject Fail (string error) { return new JsonObject { ["result"] = false, ["error"] = error }; }

	static JsonObject Ok (JsonObject data) { return new JsonObject { ["result"] = true, ["data"] = data }; }

	static string Text (JsonObject o, string key) { return o [key] == null ? "" : o [key].ToString (); }

	static int Number (JsonObject o, string key) { return int.TryParse (Text (o, key), out int v) ? v : 0; }

	/// <summary>The lowercase hex SHA-1 of the score, written as the game writes a float, and the player's key.</summary>
	static string Hash (int score, string key)
	{
		byte[] hash = SHA1.HashData (Encoding.ASCII.GetBytes (((float)score).ToString () + key));
		return Convert.ToHexString (hash).ToLowerInvariant ();
	}

	JsonObject Answer (string path, JsonObject q)
	{
		if (path == "register") {
			string uid = Text (q, "uid");
			if (!devices.TryGetValue (uid, out string did)) {
				did = (devices.Count + 1).ToString ();
				devices [uid] = did;
				players [did] = new Player { key = Guid.NewGuid ().ToString ("N"), stats = new Dictionary<string, long> () };
			}
			players [did].name = Text (q, "pName");
			Save ();
			return Ok (new JsonObject { ["key"] = players [did].key, ["dId"] = did, ["name"] = players [did].name });
		}
		string dId = Text (q, "dId");
		if (!players.TryGetValue (dId, out Player p)) return Fail ("Unknown_User");
		if (path == "update_score") {
			int score = Number (q, "score");
			if (Text (q, "hash") != Hash (score, p.key)) return Fail ("Invalid_Hash");
			if (q ["pName"] != null) p.name = Text (q, "pName");
			Dictionary<string, Best> board = Text (q, "daily") == "1" ? daily : allTime;
			string entry = Text (q, "level") + "|" + (board == daily ? DateTime.Now.ToString ("yyyy-MM-dd") : "") + "|" + dId;
			Best old;
			if (!board.TryGetValue (entry, out old) || score > old.score)
				board [entry] = new Best { dId = dId, score = score, balls = Number (q, "ball") };
			Save ();
			return Ok (new JsonObject ());
		}
		if (path == "leaderboard") {
			string level = Text (q, "level");
			JsonArray top, mine;
			JsonObject data = new JsonObject ();
			Rank (allTime, level + "||", dId, out top, out mine);
			data ["leaderboard"] = top;
			data ["position"] = mine;
			Rank (daily, level + "|" + DateTime.Now.ToString ("yyyy-MM-dd") + "|", dId, out top, out mine);
			data ["leaderboardDaily"] = top;
			data ["positionDaily"] = mine;
			return Ok (data);
		}
		if (path == "update_stats") {
			if (Text (q, "hash") != Hash (Number (q, "score"), p.key)) return Fail ("Invalid_Hash");
			foreach (string field in statFields) p.stats [field] = p.stats.GetValueOrDefault (field) + Number (q, field);
			p.stats ["highestIndividualRuns"] = Math.Max (p.stats.GetValueOrDefault ("highestIndividualRuns"), Number (q, "highestIndividualRuns"));
			Save ();
			return Ok (new JsonObject ());
		}
		if (path == "stats") {
			if (p.stats.Count == 0) return Fail ("New_User_Stats");
			Func<string, long> s = f => p.stats.GetValueOrDefault (f);
			long runs = s ("score");
			int rank = 1 + players.Values.Count (o => o.stats.GetValueOrDefault ("score") > runs);
			JsonObject row = new JsonObject {
				["totalmatches"] = s ("totalMatch").ToString (), ["totalruns"] = runs.ToString (), ["ballsfaced"] = s ("ballsFaced").ToString (),
				["totaloutcounter"] = s ("totalOutCounter").ToString (), ["highestindividualruns"] = s ("highestIndividualRuns").ToString (),
				["strikerate"] = (s ("ballsFaced") == 0 ? 0.0 : runs * 100.0 / s ("ballsFaced")).ToString (CultureInfo.InvariantCulture),
				["average"] = (s ("totalOutCounter") == 0 ? runs : (double)runs / s ("totalOutCounter")).ToString (CultureInfo.InvariantCulture),
				["totalhundreds"] = s ("totalHundreds").ToString (), ["totalfifties"] = s ("totalFifties").ToString (), ["totalthirties"] = s ("totalThirties").ToString (),
				["totalsixes"] = s ("totalSixes").ToString (), ["totalfours"] = s ("totalFours").ToString (), ["catchout"] = s ("catchOut").ToString (),
				["bowledout"] = s ("bowledOut").ToString (), ["rank"] = rank.ToString ()
			};
			return Ok (new JsonObject { ["statistics"] = new JsonArray (row) });
		}
		return Fail ("Unknown_Request");
	}

	/// <summary>Best score first, then fewer balls; the player's own row has the rank, or "-" and 0 when it has none.</summary>
	void Rank (Dictionary<string, Best> board, string prefix, string dId, out JsonArray top, out JsonArray mine)
	{
		List<Best> rows = board.Where (e => e.Key.StartsWith (prefix)).Select (e => e.Value).OrderByDescending (b => b.score).ThenBy (b => b.balls).ToList ();
		top = new JsonArray ();
		foreach (Best b in rows.Take (100))
			top.Add (new JsonObject { ["name"] = players [b.dId].name, ["highscore"] = b.score.ToString (), ["balls"] = b.balls.ToString () });
		int at = rows.FindIndex (b => b.dId == dId);
		Best own = at < 0 ? new Best () : rows [at];
		mine = new JsonArray (new JsonObject { ["rank"] = at < 0 ? "-" : (at + 1).ToString (), ["name"] = players [dId].name, ["highscore"] = own.score.ToString (), ["balls"] = own.balls.ToString () });
	}
}
