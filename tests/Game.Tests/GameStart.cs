using System;
using DG.Tweening;
using Host;
using strange.extensions.context.impl;
using UnityEngine;
using VellaDor.Utils;
using VellaDor.Zombie;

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
