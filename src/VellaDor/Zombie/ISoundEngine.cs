/*
 * Sound contract: music cross-fades with a duration that defaults to 2, clip registration, effects
 * chosen by SoundFxName or by string with an optional completion callback, and controls for volume
 * and mute.
 */
using System;
using UnityEngine;

namespace VellaDor.Zombie
{
   public interface ISoundEngine
    {
        void CrossInMusic(float duration = 2f);
        void CrossOutMusic(float duration = 2f);

        void Add(string clipName);
        void Play(SoundFxName clipName);
        void PlayConnection(int trackNumber = 0);
        /// <summary>
        /// Each PlaySFX overload returns an AudioSource, the same type StopSFX takes to stop one
        /// effect. Loop defaults to false and volume to 1.
        /// </summary>
        AudioSource PlaySFX(SoundFxName clipName, bool loop = false, float volume = 1f);
        AudioSource PlaySFX(SoundFxName clipName, Action callback, bool loop = false, float volume = 1f);
        AudioSource PlaySFX(string clipName, bool loop = false,float volume = 1f);
        AudioSource PlaySFX(string clipName,Action callback,bool loop = false,float volume =1f);
        void StopSFX( AudioSource source );
        void Mute();
        bool IsMuteMusic();
        void MuteSFX();
        void StopAllSFX();
        void SetVolume(float volume);
        void SetSFXVolume(float volume);
        void StopSoundConnection();
    }
}
