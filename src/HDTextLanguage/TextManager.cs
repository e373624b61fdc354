/*
 * Keeps every language's texts in one dictionary per country code, filled by AddText.
 * TextInitialize or LoadText points m_vNowText at the table for the current country, and GetText
 * reads only that table. Texts added later for the current language still show, because m_vNowText
 * is the same dictionary object, unless that language had no table at load time.
 */
using System.Collections.Generic;
using DefineEnum;
using UnityEngine;

namespace HDTextLanguage
{
    /// <summary>
    /// The game's texts in every language (Data/Text), looked up by key in the language of
    /// DataManager.m_eCountryCode.
    /// </summary>
    public class TextManager
    {
        static TextManager _instance;
        public static TextManager instance
        {
            get
            {
                if (_instance == null) _instance = new TextManager();
                return _instance;
            }
        }

        readonly Dictionary<HDCountryCode, Dictionary<string, string>> m_vAllText = new Dictionary<HDCountryCode, Dictionary<string, string>>();
        Dictionary<string, string> m_vNowText = new Dictionary<string, string>();
        HDCountryCode m_eNowCountry;
        Font m_Font;

        public void Reset()
        {
            m_vAllText.Clear();
            m_vNowText = new Dictionary<string, string>();
        }

        public void AddText(HDCountryCode country, string key, string text)
        {
            // The first text of a country creates its table; a repeated key overwrites the earlier
            // text.
            if (!m_vAllText.TryGetValue(country, out var texts)) m_vAllText[country] = texts = new Dictionary<string, string>();
            texts[key] = text;
        }

        /// <summary>Takes the language of DataManager.m_eCountryCode.</summary>
        public void TextInitialize()
        {
            m_eNowCountry = DataManager.instance.m_eCountryCode;
            LoadText();
        }

        public void LoadText()
        {
            m_vAllText.TryGetValue(m_eNowCountry, out var texts);
            // A country with no texts gets an empty table, so GetText then returns every key
            // unchanged.
            m_vNowText = texts ?? new Dictionary<string, string>();
            m_Font = new Font("Font_" + m_eNowCountry);
        }

        /// <summary>A key with no text shows as the key itself.</summary>
        public string GetText(string key)
        {
            // A null key returns null.
            if (key != null && m_vNowText.TryGetValue(key, out var text)) return text;
            return key;
        }

        public void SetFont(UILabel label)
        {
            if (label != null) label.trueTypeFont = m_Font;
        }
    }
}
