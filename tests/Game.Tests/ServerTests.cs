using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using GameServer;
using Newtonsoft.Json.Linq;
using UnityEngine;
using VellaDor.Utils;
using VellaDor.Zombie;
using VellaDor.Zombie.Common;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The jobs that go through the game's server, each against the stand-in on a free loopback port
	/// (GAME_SERVER_URL), ranked play opened as 29 battle wins and BattleUnlocked would open it.
	/// </summary>
	[Collection ("engine")]
	public class ServerTests
	{
		static LocalServer Serve (string dir, double season = 604800, double offSeason = 86400)
		{
			var probe = new TcpListener (IPAddress.Loopback, 0);
			probe.Start ();
			string url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
			probe.Stop ();
			Environment.SetEnvironmentVariable ("GAME_SERVER_URL", url);
			return new LocalServer (url, dir, season, offSeason);
		}

		/// <summary>Another player's push, as their game would send it.</summary>
		static void Push (string id, string name, int score)
		{
			var form = new FormUrlEncodedContent (new Dictionary<string, string> { { "userId", id }, { "userName", name }, { "userScore", score.ToString () } });
			new HttpClient ().PostAsync (Environment.GetEnvironmentVariable ("GAME_SERVER_URL") + "leaderboarddata", form).Result.EnsureSuccessStatusCode ();
		}

		static string Text (string path)
		{
			return EngineLoop.FindByPath (path).GetComponent<tk2dTextMesh> ().text;
		}

		/// <summary>A game past the tutorial with ranked play open: 29 wins, the given stars this season.</summary>
		static GameStart RankedGame (params int[] stars)
		{
			GameStart.SaveTutorialDone ();
			var game = new GameStart ();
			game.Player.Detail.playerName = "Ann";
			game.Player.Detail.totalOfWinningBattle = 29;
			game.Player.Detail.seasonWaveStar = stars.ToList ();
			ServiceLocator.Get<SignalManager> ().dispatcher.Dispatch (GameEvent.BattleUnlocked);
			game.Run ("frames 2", "click GameRoot/BattleButtonView/btnBattle", "wait 1");
			return game;
		}

		[Fact]
		public void RankingListsThePushedPlayersWithThePlayersOwnRank ()
		{
			using (var dir = new GameDataDir ())
			using (Serve (dir.Path)) {
				Push ("bob", "Bob", 7);
				Push ("cid", "Cid", 1);
				using (var game = RankedGame (3, 2)) {
					Assert.Equal ("Showdown 1", Text ("GameRoot/BattleModePopupView/lblShowDown"));
					Assert.Equal ("7D 0H", Text ("GameRoot/BattleModePopupView/txtTime"));
					game.Run ("click GameRoot/BattleModePopupView/btnRankBattle", "wait 1");
					Assert.Equal ("Default", Text ("GameRoot/SeasonBattlePopupView/txtHeader"));
					game.Run ("click GameRoot/SeasonBattlePopupView/btnSeasonRank", "wait 1");
					Assert.Equal ("2", Text ("GameRoot/RankingTiersPopupView/yourRank"));
				}
			}
		}
	}
}
