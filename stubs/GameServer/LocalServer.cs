// Stand-in for the game's server: the routes the game's requests call, served on 127.0.0.1 by the framework's HttpListener, kept in memory and in a JSON file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GameServer
{
	/// <summary>
	/// Serves the leaderboard (leagues 1..10, seasons of a set length followed by an off-season), the
	/// players' synchronized progress and the action log. The store is saved to its file after each change.
	/// </summary>
	public sealed class LocalServer : IDisposable
	{
		public const string FileName = "gameserver.json";
		const int Leagues = 10, PageSize = 20;

		// The banners the game knows (ZombieGameConstant), one a season in turn.
		static readonly string[] Banners = {
			"Default", "Halloween", "TurkeyInvasion", "SantaSlay", "ZombieCarnival", "NewYearBlowout", "LuckOfTheDieRish",
			"AprilFoolSlay", "MotherDayMonster", "JuneBugHunt", "IndependenceDay", "Heatwave", "BackToDrool",
		};

		sealed class Entry
		{
			public string Name;
			public int League = 1, Score, Season;
			public long Stamp;
			public int OldSeasonId, OldRank;
		}

		sealed class Store
		{
			public double SeasonStart;
			public int SeasonId = 1;
			public bool Ended;
			public long Stamp;
			public Dictionary<string, Entry> Players = new Dictionary<string, Entry> ();
			public Dictionary<string, JObject> Progress = new Dictionary<string, JObject> ();
			public List<JToken> Actions = new List<JToken> ();
		}

		readonly HttpListener listener = new HttpListener ();
		readonly string file;
		readonly double seasonSeconds, offSeasonSeconds;
		readonly Store store;

		/// <summary>
		/// Listens at url (http://127.0.0.1:PORT/), keeping its store in dataDir. A season lasts
		/// seasonSeconds, then offSeasonSeconds pass before the next one.
		/// </summary>
		public LocalServer (string url, string dataDir, double seasonSeconds, double offSeasonSeconds)
		{
			this.seasonSeconds = seasonSeconds;
			this.offSeasonSeconds = offSeasonSeconds;
			Directory.CreateDirectory (dataDir);
			file = Path.Combine (dataDir, FileName);
			store = File.Exists (file) ? JsonConvert.DeserializeObject<Store> (File.ReadAllText (file)) : new Store { SeasonStart = Now };
			listener.Prefixes.Add (url.EndsWith ("/") ? url : url + "/");
			listener.Start ();
			Task.Run (Serve);
		}

		/// <summary>
		/// Starts at GAME_SERVER_URL (default http://127.0.0.1:8081/) with its file under GAME_DATA_DIR;
		/// GAME_SERVER_SEASON_SECONDS and GAME_SERVER_OFF_SEASON_SECONDS set the season (default 7 days, then 1 day).
		/// </summary>
		public static LocalServer FromEnvironment (string defaultDataDir)
		{
			return new LocalServer (Setting ("GAME_SERVER_URL", "http://127.0.0.1:8081/"), Setting ("GAME_DATA_DIR", defaultDataDir),
				double.Parse (Setting ("GAME_SERVER_SEASON_SECONDS", "604800"), CultureInfo.InvariantCulture),
				double.Parse (Setting ("GAME_SERVER_OFF_SEASON_SECONDS", "86400"), CultureInfo.InvariantCulture));
		}

		static string Setting (string name, string fallback)
		{
			string value = Environment.GetEnvironmentVariable (name);
			return string.IsNullOrEmpty (value) ? fallback : value;
		}

		static double Now {
			get { return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds () / 1000.0; }
		}

		public void Dispose ()
		{
			listener.Close ();
		}

		async Task Serve ()
		{
			while (listener.IsListening) {
				HttpListenerContext context;
				try {
					context = await listener.GetContextAsync ();
				} catch (Exception) {
					return;
				}
				string reply;
				lock (store) {
					try {
						reply = Handle (context.Request);
					} catch (Exception) {
						reply = null;
					}
				}
				context.Response.StatusCode = reply == null ? 404 : 200;
				byte[] body = Encoding.UTF8.GetBytes (reply ?? "{}");
				context.Response.ContentType = "application/json";
				context.Response.OutputStream.Write (body, 0, body.Length);
				context.Response.Close ();
			}
		}

		string Handle (HttpListenerRequest request)
		{
			string[] route = request.Url.AbsolutePath.Trim ('/').Split ('/');
			var form = request.HttpMethod == "POST"
				? HttpUtility.ParseQueryString (new StreamReader (request.InputStream).ReadToEnd ())
				: new System.Collections.Specialized.NameValueCollection ();
			object message;
			switch (request.HttpMethod + " " + route [0]) {
			case "POST leaderboarddata":
				message = Push (form ["userId"], form ["userName"], int.Parse (form ["userScore"], CultureInfo.InvariantCulture));
				break;
			case "GET leaderboarddata":
				if (route.Length != 4 || route [3] != "down") {
					return null;
				}
				message = Below (int.Parse (route [1], CultureInfo.InvariantCulture), int.Parse (route [2], CultureInfo.InvariantCulture));
				break;
			case "POST synchronize":
				if (route.Length != 2 || route [1] != "updatePlayerData") {
					return null;
				}
				store.Progress [form ["userId"]] = Progress (form ["player"], form ["rooms"], form ["weapons"]);
				message = "ok";
				break;
			case "GET synchronize":
				if (route.Length != 3 || route [1] != "getPlayerData") {
					return null;
				}
				JObject data;
				message = new { data = store.Progress.TryGetValue (route [2], out data) ? data : new JObject () };
				break;
			case "POST log_action":
				store.Actions.AddRange (JArray.Parse (form ["data"]));
				message = "ok";
				break;
			default:
				return null;
			}
			File.WriteAllText (file, JsonConvert.SerializeObject (store));
			return JsonConvert.SerializeObject (new { statusCode = "OK", code = 200, status = "ok", message });
		}

		/// <summary>
		/// Where the clock stands: the season running now (1-based), whether it is in its off-season,
		/// and the time of the next change. A season whose time has passed is ended first.
		/// </summary>
		bool Advance (out int season, out double next)
		{
			double cycle = seasonSeconds + offSeasonSeconds, since = Now - store.SeasonStart;
			int passed = (int)Math.Floor (since / cycle);
			double into = since - passed * cycle;
			bool running = into < seasonSeconds;
			season = passed + 1;
			next = store.SeasonStart + passed * cycle + (running ? seasonSeconds : cycle);
			if (!store.Ended && (store.SeasonId < season || !running)) {
				EndSeason ();
			}
			if (store.SeasonId < season) {
				store.SeasonId = season;
				store.Ended = !running;
			}
			return running;
		}

		/// <summary>
		/// Freezes the board: each player keeps the season's final rank; in each league the top tenth
		/// (at least the first) moves up a league and, in a league of ten or more, the bottom tenth down.
		/// </summary>
		void EndSeason ()
		{
			var boards = Enumerable.Range (1, Leagues).Select (Board).ToList ();
			for (int league = 1; league <= Leagues; league++) {
				List<Entry> board = boards [league - 1];
				int moving = board.Count / 10;
				for (int i = 0; i < board.Count; i++) {
					board [i].OldSeasonId = store.SeasonId;
					board [i].OldRank = i + 1;
					if (i < Math.Max (1, moving)) {
						board [i].League = Math.Min (Leagues, league + 1);
					} else if (i >= board.Count - moving) {
						board [i].League = Math.Max (1, league - 1);
					}
				}
			}
			store.Ended = true;
		}

		/// <summary>The league's entries of the season the store holds, best first (the earlier of equal scores first).</summary>
		List<Entry> Board (int league)
		{
			return store.Players.Values.Where (e => e.League == league && e.Season == store.SeasonId)
				.OrderByDescending (e => e.Score).ThenBy (e => e.Stamp).ToList ();
		}

		object Push (string id, string name, int score)
		{
			int season;
			double next;
			bool running = Advance (out season, out next);
			Entry entry;
			if (!store.Players.TryGetValue (id, out entry)) {
				store.Players [id] = entry = new Entry ();
			}
			entry.Name = name;
			if (running && (entry.Season != season || entry.Score != score)) {
				entry.Season = season;
				entry.Score = score;
				entry.Stamp = ++store.Stamp;
			}
			int rank = running ? Board (entry.League).IndexOf (entry) + 1 : (entry.OldSeasonId == store.SeasonId ? entry.OldRank : 0);
			string banner = Banners [(season - 1) % Banners.Length];
			return new {
				Rank = rank, LeagueId = entry.League, SeasonId = running ? season : -1,
				CurrentTime = (long)Now, NextTime = (long)next,
				SeasonName = banner == Banners [0] ? "Showdown" : Regex.Replace (banner, "(\\B[A-Z])", " $1"), Banner = banner, BackGround = banner,
				OldSeasonId = entry.OldSeasonId,
			};
		}

		object Below (int score, int league)
		{
			int season;
			double next;
			Advance (out season, out next);
			List<Entry> board = Board (league);
			var scores = board.Where (e => e.Score < score).Take (PageSize).Select (e => new {
				PlayerId = store.Players.First (p => p.Value == e).Key, e.Name, Rank = board.IndexOf (e) + 1, e.Score,
			});
			return new { Scores = scores.ToList () };
		}

		/// <summary>The progress as the game reads it back: the player's parts, its rooms, its weapons and abilities in one list.</summary>
		static JObject Progress (string player, string rooms, string weapons)
		{
			JObject data = JObject.Parse (player);
			data ["info"] = new JObject { ["Version"] = 2, ["LastTimePlayed"] = DateTime.Now.Ticks };
			data ["Rooms"] = JArray.Parse (rooms);
			data ["WeaponAndAbility"] = new JArray (JObject.Parse (weapons).Properties ().SelectMany (p => p.Value.Children ()));
			return data;
		}
	}
}
