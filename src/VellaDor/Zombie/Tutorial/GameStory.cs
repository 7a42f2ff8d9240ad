using System;
using System.Collections;
using I2.Loc;
using UnityEngine;
using VellaDor.Utils;

namespace VellaDor.Zombie.Tutorial
{
	/// <summary>
	/// The tutorial guide. A story shows its lines one by one, each click on the next button
	/// moving on; after the last line the panel hides and OnEndMission fires. A story with no
	/// lines ends at once. The lines are localisation terms.
	/// </summary>
	public class GameStory : MonoBehaviour, IGameStory
	{
		public GameObject storyPanel;
		public tk2dTextMesh lbConversation;
		public tk2dUIItem btnNext;

		public Action<int> OnStartMission { get; set; }
		public Action<int> OnEndMission { get; set; }
		public Action<int> OnNextStory { get; set; }
		public StoryConfig StoryData { get; set; }

		public Story CurrentStory { get; private set; }
		public int CurrentConversationIndex { get; private set; }

		int currentMission;

		void Awake ()
		{
			ServiceLocator.Set<GameStory> (this);
			ServiceLocator.Set<IGameStory> (this);
			Init ();
			btnNext.OnClick += Next;
		}

		public void Init ()
		{
			TextAsset asset = Resources.Load<TextAsset> ("StoryConfig");
			StoryData = asset != null ? JsonUtility.FromJson<StoryConfig> (asset.text) : new StoryConfig ();
		}

		public void ShowStory (StoryName name)
		{
			Show (StoryData.Find (name), (int)name);
		}

		/// <summary>
		/// Shows the story once the room map shows with no popup open, as HireManagerToWorkShopStep does.
		/// </summary>
		public void ShowStoryOnRoomMap (StoryName name)
		{
			StartCoroutine (ShowOnRoomMap (name));
		}

		IEnumerator ShowOnRoomMap (StoryName name)
		{
			while (ServiceLocator.Get<GameGlobalState> ().currentState != GameState.RoomMap || ServiceLocator.Get<VellaDor.Zombie.UI.PopupController> ().currentPopup != null) {
				yield return null;
			}
			ShowStory (name);
		}

		public void ShowMission (TutorialMission mission)
		{
			Show (null, (int)mission);
		}

		void Show (Story story, int mission)
		{
			CurrentStory = story;
			CurrentConversationIndex = 0;
			currentMission = mission;
			if (OnStartMission != null) {
				OnStartMission (mission);
			}
			if (story == null || story.conversations.Count == 0) {
				End ();
				return;
			}
			storyPanel.SetActive (true);
			lbConversation.text = ScriptLocalization.Get (story.conversations [0]);
		}

		void Next ()
		{
			if (CurrentStory == null) {
				return;
			}
			CurrentConversationIndex++;
			if (CurrentConversationIndex >= CurrentStory.conversations.Count) {
				End ();
				return;
			}
			lbConversation.text = ScriptLocalization.Get (CurrentStory.conversations [CurrentConversationIndex]);
			if (OnNextStory != null) {
				OnNextStory (CurrentConversationIndex);
			}
		}

		void End ()
		{
			CurrentStory = null;
			storyPanel.SetActive (false);
			if (OnEndMission != null) {
				OnEndMission (currentMission);
			}
		}
	}
}
