using DefineEnum;
using UnityEngine;

namespace HDPopup
{
    /// <summary>
    /// Base of every popup PopupManager opens: it calls the popup's hooks as the engine calls
    /// its messages (Initialize on Awake, then Start, Enable, Disable, Update, LateUpdate) and
    /// plays the appear animation the popup asks for. A popup type with no class of its own is
    /// a plain PopupBase that the player can only close.
    /// </summary>
    public class PopupBase : MonoBehaviour
    {
        protected GameObject m_MeObject;
        protected TweenPosition m_TweenPosition;
        protected TweenRotation m_TweenRotation;
        protected TweenScale m_TweenScale;
        protected TweenAlpha m_TweenAlpha;
        protected UIPanel m_Panel;
        protected GameObject BackgroundObject;
        protected UIWidget BackgroudnSprite;

        void Awake() { InitializePopup(); }
        void Start() { StartPopup(); }
        void OnEnable() { EnablePopup(); }
        void OnDisable() { DisablePopup(); }
        void Update() { UpdatePopup(); }
        void LateUpdate() { LateUpdatePopup(); }

        /// <summary>
        /// Toast: the background shows at 0.733 alpha, for the popup to fade. Scale2: the popup
        /// grows from nothing to full size.
        /// </summary>
        protected void SetAppearAnimationType(PopupAnimationType type)
        {
            if (BackgroundObject != null) BackgroudnSprite = BackgroundObject.GetComponent<UISprite>();
            switch (type)
            {
                case PopupAnimationType.Toast:
                    if (BackgroudnSprite != null) BackgroudnSprite.alpha = 0.733f;
                    break;
                case PopupAnimationType.Scale2:
                    if (m_TweenScale != null)
                    {
                        m_TweenScale.from = Vector3.zero;
                        m_TweenScale.to = Vector3.one;
                        m_TweenScale.duration = 0.2f;
                        m_TweenScale.ResetToBeginning();
                        m_TweenScale.PlayForward();
                    }
                    break;
            }
        }

        public virtual void ClosePopup()
        {
            PopupManager.instance.RemovePopup(this);
            Destroy(gameObject);
        }

        protected virtual void InitializePopup() { }
        protected virtual void StartPopup() { }
        protected virtual void EnablePopup() { }
        protected virtual void DisablePopup() { }
        protected virtual void UpdatePopup() { }
        protected virtual void LateUpdatePopup() { }
    }
}
