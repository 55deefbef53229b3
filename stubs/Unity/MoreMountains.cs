// Stand-in for Feel's MMSoundManager (MoreMountains.Tools): a sound device that only records what it
// was asked to play.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;

namespace MoreMountains.Tools
{
    public struct MMSoundManagerPlayOptions
    {
        public float Volume;
        public float Pitch;
        public AudioMixerGroup AudioGroup;
    }

    public class MMSoundManager
    {
        public struct PlayedSound
        {
            public AudioClip Clip;
            public MMSoundManagerPlayOptions Options;
            public float Time;
        }

        private static MMSoundManager instance;

        /// <summary>Created on first use; no set-up in the scene is needed.</summary>
        public static MMSoundManager Instance => instance ??= new MMSoundManager();

        /// <summary>Every sound asked for, in order.</summary>
        public List<PlayedSound> Played { get; } = new List<PlayedSound>();

        public void PlaySound(AudioClip clip, MMSoundManagerPlayOptions options)
        {
            Played.Add(new PlayedSound { Clip = clip, Options = options, Time = UnityEngine.Time.time });
        }
    }
}
