/*
 * Instantiates popup prefabs from Resources by the PopupType's name, finds the component of the
 * matching class and appends it to an open-popup list in opening order. The back key and the open
 * count work on that list. Entries whose objects were destroyed compare equal to null under
 * Unity's rules, so RemoveAll drops them before counting. Toasts are kept apart in one field: each
 * new toast replaces the previous one, and each destroys itself after m_fToastTime seconds.
 */
using System;
using System.Collections.Generic;
using DefineEnum;
using UnityEngine;

namespace HDPopup
{
    /// <summary>
    /// Opens the popups (a Prefab/Popup object with the popup's class), the text popup and the
    /// toasts, and keeps the list of the popups that are open.
    /// </summary>
    public class PopupManager : Singleton<PopupManager>
    {
        // Popup types whose class has another name.
        static readonly Dictionary<PopupType, Type> m_vPopupClass = new Dictionary<PopupType, Type>
        {
            { PopupType.ComebackMoneyPopup, typeof(OfflineMoneyPopup) },
        };

        /// <summary>
        /// Kept in opening order, so the last entry is the popup on top.
        /// </summary>
        readonly List<PopupBase> m_vPopupList = new List<PopupBase>();
        GameObject m_ToastObject;
        public float m_fToastTime = 2.0f;

        /// <summary>Starts the game scene with no popup open.</summary>
        public void PopupSetting()
        {
            // Drops only the entries whose popups were destroyed; popups that are still open stay
            // in the list.
            m_vPopupList.RemoveAll(p => p == null);
        }

        public void PopupReset()
        {
            foreach (var popup in m_vPopupList)
            {
                if (popup != null) Destroy(popup.gameObject);
            }
            m_vPopupList.Clear();
            DeletePrevToast();
        }

        public GameObject CreatePopup(PopupType type, PopupAddType addType = PopupAddType.Overlap)
        {
            // The prefab path is the enum name. For example, ComebackMoneyPopup loads
            // Prefab/Popup/ComebackMoneyPopup, while its component is looked up as
            // OfflineMoneyPopup through the map.
            GameObject popup = (GameObject)Instantiate(Resources.Load("Prefab/Popup/" + type));
            popup.name = type.ToString();
            Type popupClass;
            if (!m_vPopupClass.TryGetValue(type, out popupClass))
            {
                // Otherwise the class with the enum's name is looked up in PopupBase's assembly. A
                // missing class, or one not derived from PopupBase, falls back to PopupBase
                // itself.
                popupClass = typeof(PopupBase).Assembly.GetType(type.ToString());
                if (popupClass == null || !typeof(PopupBase).IsAssignableFrom(popupClass)) popupClass = typeof(PopupBase);
            }
            m_vPopupList.Add((PopupBase)popup.GetComponent(popupClass));
            return popup;
        }

        public GameObject CreateTextPopup(string text, PopupAddType addType = PopupAddType.Overlap)
        {
            GameObject popup = (GameObject)Instantiate(Resources.Load("Prefab/Popup/TextPopup"));
            popup.name = "TextPopup";
            popup.transform.FindChild("TextLabel").GetComponent<UILabel>().text = text;
            m_vPopupList.Add(popup.GetComponent<PopupBase>());
            return popup;
        }

        public void CreateToast(string text)
        {
            DeletePrevToast();
            m_ToastObject = (GameObject)Instantiate(Resources.Load("Prefab/Popup/Toast"));
            m_ToastObject.name = "Toast";
            m_ToastObject.transform.FindChild("TextLabel").GetComponent<UILabel>().text = text;
            // The delayed Destroy removes the toast after m_fToastTime seconds. DeletePrevToast
            // destroys it sooner when the next toast is created.
            Destroy(m_ToastObject, m_fToastTime);
        }

        public void CreateBossToast(string text1, string text2)
        {
            // Builds the toast through CreateToast first, so m_ToastObject already holds the new
            // toast when the second label is set.
            CreateToast(text1);
            m_ToastObject.transform.FindChild("TextLabel2").GetComponent<UILabel>().text = text2;
        }

        public void DeletePrevToast()
        {
            if (m_ToastObject != null) Destroy(m_ToastObject);
            m_ToastObject = null;
        }

        public bool IsActivePopup(PopupType type)
        {
            // Matches the GameObject name, which CreatePopup set to the enum name. A text popup is
            // named TextPopup instead.
            return m_vPopupList.Exists(p => p != null && p.name == type.ToString());
        }

        public int PopupOpenCount()
        {
            m_vPopupList.RemoveAll(p => p == null);
            return m_vPopupList.Count;
        }

        /// <summary>The back key closes the popup on top; false when none is open.</summary>
        public bool AndroidBackKeyPopupCheck()
        {
            if (PopupOpenCount() == 0) return false;
            // PopupOpenCount has just pruned destroyed entries, so the last entry is a live popup,
            // the one opened most recently.
            m_vPopupList[m_vPopupList.Count - 1].ClosePopup();
            return true;
        }

        public void RemovePopup(PopupBase popup)
        {
            m_vPopupList.Remove(popup);
        }
    }
}
