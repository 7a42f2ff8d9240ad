/*
 * Drives the blueprint flow from a save with the tutorial done. Building the ninth room grants a
 * toolbox and opens the toolbox popup for room 9, whose parts are numbered from 1. Tests read the
 * popup's labels with Text and read each room's parts through BluePrint.Data; some tests seed
 * parts there before a box is used.
 */
using System;
using System.Linq;
using UnityEngine;
using VellaDor.Big;
using VellaDor.Zombie;
using Xunit;
using static Game.Tests.GameStart;

namespace Game.Tests
{
	/// <summary>
	/// Blueprints from the ninth room on: its first toolbox, boxes opened at once, the build of the
	/// tenth floor (Armory, 3 parts) with its parts, and three parts doubling a room's profit.
	/// </summary>
	[Collection ("engine")]
	public sealed class BlueprintTests : IDisposable
	{
		/// <summary>
		/// UseBox uses the normal boxes; when twelve are held, all of them open at once.
		/// </summary>
		const string Pop = "GameRoot/ToolBoxPopupView/", UseBox = "click " + Pop + "btnUseNormalPart";

		readonly GameDataDir dir = new GameDataDir ();
		GameStart game;

		public BlueprintTests ()
		{
			GameStart.SaveTutorialDone ();
			game = new GameStart ();
		}

		public void Dispose ()
		{
			game.Dispose ();
			dir.Dispose ();
		}

		IRoomData Room (int i)
		{
			return game.Rooms [i].model;
		}

		/// <summary>Builds rooms 0-8; the ninth grants a toolbox and opens the blueprint popup.</summary>
		void BuildNineRooms ()
		{
			for (int i = 0; i < 9; i++) {
				// Reset before every build, so rising build costs never stop one.
				game.Player.Detail.gas = 1e12;
				game.Run ("click Room(Clone)[" + i + "]/buildFloorState/btnBuildFloor");
			}
			game.Run ("wait 1");
		}

		[Fact]
		public void TheNinthRoomsToolboxOpensAPartThatTheRoomShows ()
		{
			BuildNineRooms ();
			Assert.Equal ("x1", Text (Pop + "lbTotalBluePrint"));
			game.Run (UseBox);
			Assert.Equal ("Armory", Text (Pop + "congratsObject/lbPartInfo"));
			Assert.Equal ("x0", Text (Pop + "lbTotalBluePrint"));
			// Assert.Single: the box gave room 9 exactly one part. Part n shows in slot n - 1, so
			// part 1 lights slot 0.
			int part = Assert.Single (Room (9).BluePrint.Data);
			Assert.True (game.Rooms [9].view.buildFloorWithBluePrintUI.bluePrintPart.slotCollection [part - 1].gameObject.activeSelf);
		}

		[Fact]
		public void FloorsBuiltAcrossRestartsLeaveEveryToolboxAPart ()
		{
			for (int i = 0; i < 9; i++) {
				game.Player.Detail.gas = 1e12;
				// A floor above the next one is tried first: it offers no button.
				game.Run ("click Room(Clone)[" + (i + 2) + "]/buildFloorState/btnBuildFloor", "click Room(Clone)[" + i + "]/buildFloorState/btnBuildFloor", "wait 1");
				// Every floor is saved and loaded again before the next one is built, so the build
				// order has to survive restarts.
				game.Dispose ();
				game = new GameStart ();
			}
			Assert.Equal (9, game.Player.Detail.totalRoomIDUnlocked);
			// Four boxes, each used from a freshly reopened popup, must each give an Armory part.
			game.Player.Detail.toolbox = 4;
			game.Run ("click Room(Clone)[9]/btnBluePrint", "wait 1");
			for (int box = 0; box < 4; box++) {
				game.Run (UseBox, "wait 3");
				Assert.Equal ("Armory", Text (Pop + "congratsObject/lbPartInfo"));
				game.Run ("click " + Pop + "btnClose", "click Room(Clone)[9]/btnBluePrint", "wait 1");
			}
		}

		[Fact]
		public void TwelveBoxesOpenAtOnceAndDuplicatesPayDiamonds ()
		{
			// Eleven boxes plus the ninth room's box make twelve. Each box either adds a new part
			// or pays 2 diamonds, so if 3 parts are drawn the bonus reads +18 (2 × 9).
			game.Player.Detail.toolbox = 11;
			BuildNineRooms ();
			BigDouble diamonds = game.Player.Detail.diamond;
			game.Run (UseBox);
			int parts = Room (9).BluePrint.Data.Count;
			Assert.Equal (0, game.Player.Detail.toolbox);
			Assert.Equal (parts.ToString (), Text (Pop + "congratsObject/lbTotalPart"));
			Assert.Equal ("+" + 2 * (12 - parts), Text (Pop + "congratsObject/lbDiamondBonus"));
			BigDouble paid = game.Player.Detail.diamond - diamonds;
			// BigDouble is compared as numerator × 10^exponent, to six decimal places.
			Assert.Equal (2 * (12 - parts), paid.numerator * Math.Pow (10, paid.exponent), 6);
		}

		[Fact]
		public void AFloorWithAllItsPartsIsBuiltWithThem ()
		{
			BuildNineRooms ();
			// All three parts are already held and the gas covers the cost, so using the box
			// builds the floor and spends the parts.
			Room (9).BluePrint.Data.AddRange (new[] { 1, 2, 3 });
			game.Player.Detail.gas = 1e12;
			game.Run ("click Room(Clone)[9]/btnBluePrint", "wait 1", UseBox, "wait 1");
			Assert.True (Room (9).IsUnlocked);
			Assert.Empty (Room (9).BluePrint.Data);
		}

		[Fact]
		public void ThreePartsDoubleARoomsProfit ()
		{
			// Room 0 holds all three parts before the box is used, so using it doubles the room's
			// revenue and clears the parts.
			Room (0).BluePrint.Data.AddRange (new[] { 1, 2, 3 });
			BuildNineRooms ();
			BigDouble revenue = Room (0).RoomRevenue;
			game.Run (UseBox);
			Assert.Equal (1, Room (0).DoubleProfitUpgradeTime);
			Assert.Equal (revenue * 2, Room (0).RoomRevenue);
			Assert.Empty (Room (0).BluePrint.Data);
		}

		[Fact]
		public void ADuplicatePartPaysDiamonds ()
		{
			// Room 9 already holds every part, so the Armory part drawn is a duplicate worth 2
			// diamonds.
			Room (9).BluePrint.Data.AddRange (new[] { 1, 2, 3 });
			BuildNineRooms ();
			game.Run (UseBox);
			Assert.Equal ("Armory", Text (Pop + "congratsObject/lbPartInfo"));
			Assert.Equal ("+2", Text (Pop + "congratsObject/lbDiamondBonus"));
			Assert.Equal ((BigDouble)2, game.Player.Detail.diamond);
		}

		[Fact]
		public void TheUniqueBoxDrawsAMissingPart ()
		{
			game.Player.Detail.uniqueToolBox = 1;
			BuildNineRooms ();
			game.Run ("click " + Pop + "btnUseUniquePart");
			// Single: exactly one room holds a part after the unique box is used, and the popup
			// shows that room's name.
			IRoomData drawn = game.Rooms.Single (r => r.model.BluePrint.Data.Count == 1).model;
			Assert.Equal (drawn.Info.DisplayName, Text (Pop + "congratsObject/lbPartInfo"));
			Assert.Equal (0, game.Player.Detail.uniqueToolBox);
		}
	}
}
