using System;
using UnityEngine;

namespace HDModel
{
    /// <summary>
    /// The real time of day for the comeback reward. LoadRealTime takes the clock's time once;
    /// from then on the time advances with the time the game has run, paused or not.
    /// </summary>
    public static class NTPClient
    {
        static DateTime m_LoadedTime;
        static float m_LoadedAt;
        static bool m_bLoaded;

        public static void LoadRealTime()
        {
            m_LoadedTime = DateTime.UtcNow;
            m_LoadedAt = Time.realtimeSinceStartup;
            m_bLoaded = true;
        }

        public static bool IsLoaded()
        {
            return m_bLoaded;
        }

        public static DateTime CurrentTime()
        {
            if (!m_bLoaded) LoadRealTime();
            return m_LoadedTime.AddSeconds(Time.realtimeSinceStartup - m_LoadedAt);
        }
    }
}
