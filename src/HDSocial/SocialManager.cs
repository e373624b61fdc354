using UnityEngine;

namespace HDSocial
{
    /// <summary>
    /// Google Play sign-in and leaderboards. Nobody signs in here (m_bLoginFlag stays false), so
    /// a score is not sent: the call says what it would have sent.
    /// </summary>
    public class SocialManager : Singleton<SocialManager>
    {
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
