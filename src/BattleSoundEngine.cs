/*
 * Plays and stops the battle music source, and registers itself in ServiceLocator on Start so
 * other code can reach it without a scene reference.
 */
using UnityEngine;
using VellaDor.Utils;

public class BattleSoundEngine : MonoBehaviour {
    public AudioSource battleMusic;

	// Use this for initialization
	void Start () {
        ServiceLocator.Set<BattleSoundEngine>(this);
	}

    public void PlayBattleMusic()
    {
        battleMusic.Play();
    }

    public void StopBattleMusic()
    {
        battleMusic.loop = false;
        battleMusic.volume = 0;
        battleMusic.Stop();
    }  
}
