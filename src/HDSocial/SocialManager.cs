using UnityEngine;

namespace HDSocial
{
    /// <summary>
    /// Google Play sign-in and leaderboards. Nobody signs in here (m_bLoginFlag stays false), so
    /// a score is not sent: the call says what it would have sent.
    /// </summary>
    public class SocialManager : MonoBehaviour
    {
        static SocialManager _instance;
        public static SocialManager instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = FindObjectOfType<SocialManager>();
                    if (_instance == null)
                    {
                        var manager = new GameObject("SocialManager");
                        DontDestroyOnLoad(manager);
                        _instance = manager.AddComponent<SocialManager>();
                    }
                }
                return _instance;
            }
        }

        public bool m_bLoginFlag;

        public void SetLeaderBoardScore(string leaderboardId, long score)
        {
            if (!m_bLoginFlag)
            {
                Debug.Log("Leaderboard (signed out, not sent): " + leaderboardId + " " + score);
                return;
            }
            Debug.Log("Leaderboard: " + leaderboardId + " " + score);
        }
    }
}
