using System.Collections.Generic;
using UnityEngine;

namespace HDSound
{
    /// <summary>
    /// Plays the background music and the sound effects through AudioSources, as far as the
    /// player's BGM and sound flags (DataManager.m_bBGMFlag, m_bSoundFlag) allow. Each sound's
    /// clip is Resources' "Sound/" + its eSound name.
    /// </summary>
    public class SoundManager : Singleton<SoundManager>
    {
        AudioSource m_BGMSource;
        readonly Dictionary<eSound, AudioSource> m_SoundSources = new Dictionary<eSound, AudioSource>();

        public bool m_bBGMPlaying { get { return m_BGMSource.isPlaying; } }

        void Awake()
        {
            m_BGMSource = gameObject.AddComponent<AudioSource>();
            m_BGMSource.loop = true;
        }

        public void Initialize()
        {
            m_BGMSource.Stop();
        }

        public void PlayBGM(eSound sound)
        {
            m_BGMSource.clip = Clip(sound);
            if (DataManager.instance.m_bBGMFlag) m_BGMSource.Play();
        }

        /// <summary>The player turns the BGM on or off: the music plays again, or stops.</summary>
        public void SetBGMFlag(bool flag)
        {
            DataManager.instance.m_bBGMFlag = flag;
            if (!flag) m_BGMSource.Stop();
            else if (m_BGMSource.clip != null) m_BGMSource.Play();
        }

        public void PlaySound(eSound sound, bool loop, float volume, float pitch = 1f)
        {
            if (!DataManager.instance.m_bSoundFlag) return;
            AudioSource source;
            if (!m_SoundSources.TryGetValue(sound, out source))
            {
                source = gameObject.AddComponent<AudioSource>();
                source.clip = Clip(sound);
                m_SoundSources[sound] = source;
            }
            source.loop = loop;
            source.volume = volume;
            source.pitch = pitch;
            source.Play();
        }

        static AudioClip Clip(eSound sound)
        {
            return Resources.Load<AudioClip>("Sound/" + sound);
        }
    }
}
