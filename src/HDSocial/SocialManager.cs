using System;
using UnityEngine;

namespace HDSocial
{
    public class SocialManager : MonoBehaviour
    {
        public static SocialManager instance { get { throw new NotImplementedException(); } }
        public bool m_bLoginFlag;
        public void SetLeaderBoardScore(string leaderboardId, long score) { throw new NotImplementedException(); }
    }
}
