using UnityEngine;

namespace HDSound
{
    /// <summary>
    /// Plays the background music and the sound effects, as far as the player's BGM and sound
    /// flags (DataManager.m_bBGMFlag, m_bSoundFlag) allow. The device's audio here is silent.
    /// </summary>
    public class SoundManager : MonoBehaviour
    {
        static SoundManager _instance;
        public static SoundManager instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = FindObjectOfType<SoundManager>();
                    if (_instance == null)
                    {
                        var manager = new GameObject("SoundManager");
                        DontDestroyOnLoad(manager);
                        _instance = manager.AddComponent<SoundManager>();
                    }
                }
                return _instance;
            }
        }

        public bool m_bBGMPlaying;

        public void Initialize()
        {
            m_bBGMPlaying = false;
        }

        public void PlayBGM(eSound sound)
        {
            m_bBGMPlaying = DataManager.instance.m_bBGMFlag;
        }

        /// <summary>The player turns the BGM on or off: the music plays again, or stops.</summary>
        public void SetBGMFlag(bool flag)
        {
            DataManager.instance.m_bBGMFlag = flag;
            m_bBGMPlaying = flag;
        }

        // The device's audio is silent: no sound effect is heard, whatever m_bSoundFlag says.
        public void PlaySound(eSound sound, bool loop, float volume, float pitch = 1f)
        {
        }
    }
}
