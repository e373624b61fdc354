/*
 * Writes analytics events, values and screens to the Unity console through Debug.Log, with each
 * enum turned into its label by LogStringHelper. The lazy Instance creates the one logger on first
 * use.
 */
using UnityEngine;

/// <summary>
/// Analytics: each event, value and screen is written out with the labels of LogStringHelper.
/// </summary>
public class HDLogger
{
    static HDLogger _instance;
    public static HDLogger Instance
    {
        get
        {
            if (_instance == null) _instance = new HDLogger();
            return _instance;
        }
    }

    /// <summary>
    /// Turns the detail enum into its label and passes it to the string overload, so both overloads
    /// print the same line format.
    /// </summary>
    public void Event(LogEventCategory category, LogEventItem item, LogEventDetail detail = LogEventDetail.NONE, int value = 0)
    {
        Event(category, item, LogStringHelper.Get(detail), value);
    }

    public void Event(LogEventCategory category, LogEventItem item, string detail, int value = 0)
    {
        Debug.Log(string.Format("HDLogger event {0}/{1}/{2} {3}", LogStringHelper.Get(category), LogStringHelper.Get(item), detail, value));
    }

    public void Value(LogValues key, long value)
    {
        // A value prints both the API label and the display label of its key.
        Debug.Log(string.Format("HDLogger value {0}/{1} {2}", LogStringHelper.GetApi(key), LogStringHelper.Get(key), value));
    }

    public void Screen(string name)
    {
        Debug.Log("HDLogger screen " + name);
    }
}
