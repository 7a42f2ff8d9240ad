using System;
using System.Reflection;
using DG.Tweening;
using Host;
using strange.extensions.context.impl;
using UnityEngine;
using VellaDor.Utils;
using VellaDor.Zombie;
using VellaDor.Zombie.Controller;
using VellaDor.Zombie.UI;

namespace Game.Tests
{
	/// <summary>
	/// The game started the way the host starts it, over a data folder of its own; quitting ends it and
	/// saves, as the host's quit does.
	/// </summary>
	public sealed class GameStart : IDisposable
	{
		public readonly GameObject Root;

		public GameStart ()
		{
			// The game's statics as a new process starts them: the tap window, fog away's countdown,
			// the chest opener and the level-up view's flags.
			typeof (TapCommand).GetField ("time", BindingFlags.NonPublic | BindingFlags.Static).SetValue (null, float.NegativeInfinity);
			typeof (FogAwayActiveCommand).GetField ("isCountingDown", BindingFlags.NonPublic | BindingFlags.Static).SetValue (null, false);
			OpenChestCommand.opening = false;
			LevelUpMediator.isActive = false;
			EngineLoop.Reset ();
			DOTween.KillAll ();
			ServiceLocator.ResetAll ();
			Scenes.Build ();
			Root = GameObject.Find ("GameRoot");
			Run ("frames 3");
		}

		/// <summary>
		/// Saves, before a start, what a finished tutorial leaves: the step "Done" and every main button on.
		/// </summary>
		public static void SaveTutorialDone ()
		{
			SaveGame.Instance.Save<string> ("Done", "data.alley?tag=T_T_S");
			var buttons = new ButtonEnableData ();
			buttons.UnlockAllButton ();
			buttons.Save ();
		}

		/// <summary>The text a text mesh (2D Toolkit's, else TextMesh Pro's) at the path shows.</summary>
		public static string Text (string path)
		{
			GameObject go = EngineLoop.FindByPath (path);
			return go.GetComponent<tk2dTextMesh> () != null ? go.GetComponent<tk2dTextMesh> ().text : go.GetComponent<TMPro.TMP_Text> ().text;
		}

		/// <summary>Whether an object stands at the path, active in the hierarchy.</summary>
		public static bool Shown (string path)
		{
			GameObject go = EngineLoop.FindByPath (path);
			return go != null && go.activeInHierarchy;
		}

		public static double Value (VellaDor.Big.BigDouble b)
		{
			return b.numerator * Math.Pow (10, b.exponent);
		}

		public RoomViewModelCollection Rooms {
			get { return Get<RoomViewModelCollection> (); }
		}

		public IPlayerData Player {
			get { return Get<IPlayerData> (); }
		}

		public T Get<T> ()
		{
			return ((MVCSContext)Root.GetComponent<GameRoot> ().context).injectionBinder.GetInstance<T> ();
		}

		public void Run (params string[] lines)
		{
			foreach (string line in lines) {
				Program.Run (line);
			}
		}

		public void Dispose ()
		{
			Run ("quit");
		}
	}
}
