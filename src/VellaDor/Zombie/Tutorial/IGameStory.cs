/*
 * Story flow: three Action hooks that take an int for mission start, mission end and next story,
 * the story config, Init, ShowStory by name, and a read-only current story and conversation index.
 */
using System;
using VellaDor.Zombie.Model;

namespace VellaDor.Zombie.Tutorial
{
    public interface IGameStory
    {
        Action<int> OnStartMission{ get; set; }

        Action<int> OnEndMission{ get; set; }

        Action<int> OnNextStory{ get; set; }

        StoryConfig StoryData { get; set; }


        void Init();

        void ShowStory(StoryName name);

        Story CurrentStory { get; }

        int CurrentConversationIndex { get; }


	}
}
