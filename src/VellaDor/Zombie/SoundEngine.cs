// Plain stand-in for the device's sound output: keeps what is asked of it (sources, volumes, mutes), nothing is heard; what the player's settings turn off plays at volume 0.
using System;
using System.Collections.Generic;
using UnityEngine;
using VellaDor.Utils;
using VellaDor.Zombie.Model;

namespace VellaDor.Zombie
{
	/// <summary>
	/// No clip has a length here, so a one-shot effect ends as soon as it starts and its callback
	/// runs at once; a looping effect plays until StopSFX or StopAllSFX.
	/// </summary>
	public class SoundEngine : ISoundEngine
	{
		public List<string> clips = new List<string> ();
		public List<AudioSource> loopingSources = new List<AudioSource> ();
		public int connectionTrack = -1;
		public float musicVolume = 1f;
		public float sfxVolume = 1f;
		public bool isMuteMusic;
		public bool isMuteSFX;

		private GameObject holder;

		public SoundEngine ()
		{
			ServiceLocator.Set<ISoundEngine> (this);
		}

		public void CrossInMusic (float duration = 2f)
		{
			musicVolume = Settings ().isMusic ? 1f : 0f;
		}

		// The player's switches in the shop's settings tab; on until the player's data is loaded.
		static PlayerSettingsConfig Settings ()
		{
			return ServiceLocator.IsSet<IPlayerData> () ? ServiceLocator.Get<IPlayerData> ().Settings : new PlayerSettingsConfig ();
		}

		public void CrossOutMusic (float duration = 2f)
		{
			musicVolume = 0f;
		}

		public void Add (string clipName)
		{
			if (!clips.Contains (clipName)) {
				clips.Add (clipName);
			}
		}

		public void Play (SoundFxName clipName)
		{
			PlaySFX (clipName.ToString ());
		}

		public void PlayConnection (int trackNumber = 0)
		{
			connectionTrack = trackNumber;
		}

		public void StopSoundConnection ()
		{
			connectionTrack = -1;
		}

		public AudioSource PlaySFX (SoundFxName clipName, bool loop = false, float volume = 1f)
		{
			return PlaySFX (clipName.ToString (), null, loop, volume);
		}

		public AudioSource PlaySFX (SoundFxName clipName, Action callback, bool loop = false, float volume = 1f)
		{
			return PlaySFX (clipName.ToString (), callback, loop, volume);
		}

		public AudioSource PlaySFX (string clipName, bool loop = false, float volume = 1f)
		{
			return PlaySFX (clipName, null, loop, volume);
		}

		public AudioSource PlaySFX (string clipName, Action callback, bool loop = false, float volume = 1f)
		{
			if (holder == null) {
				holder = new GameObject ("SoundEngine");
			}
			AudioSource source = holder.AddComponent<AudioSource> ();
			source.loop = loop;
			source.volume = isMuteSFX || !Settings ().isSoundFX ? 0f : volume * sfxVolume;
			source.Play ();
			if (loop) {
				loopingSources.Add (source);
			} else {
				StopSFX (source);
				if (callback != null) {
					callback ();
				}
			}
			return source;
		}

		public void StopSFX (AudioSource source)
		{
			if (source == null) {
				return;
			}
			source.Stop ();
			loopingSources.Remove (source);
			UnityEngine.Object.Destroy (source);
		}

		public void Mute ()
		{
			isMuteMusic = !isMuteMusic;
		}

		public bool IsMuteMusic ()
		{
			return isMuteMusic;
		}

		public void MuteSFX ()
		{
			isMuteSFX = !isMuteSFX;
		}

		public void StopAllSFX ()
		{
			foreach (var source in loopingSources.ToArray ()) {
				StopSFX (source);
			}
		}

		public void SetVolume (float volume)
		{
			musicVolume = volume;
		}

		public void SetSFXVolume (float volume)
		{
			sfxVolume = volume;
		}
	}
}
