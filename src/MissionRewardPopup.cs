/*
 * Shows a toast announcing a special-mission reward. It picks an icon from the reward type, fills
 * in localized title and amount text, then drifts upward and fades out before destroying itself.
 * RewardSetting supplies the content, EquipNextSpriteSetting fits the icon into its frame, and
 * UpdatePopup drives the timed motion and fade through DeleteTime. Text and icon opacity are
 * derived from the background sprite's opacity, so fading that one sprite fades everything.
 */
using UnityEngine;
using HDPopup;
using DefineEnum;
using DefineStruct;
using HDTextLanguage;
using UnityEngine.UI;


public class MissionRewardPopup : PopupBase
{
    public UILabel TextLabel;
    public UILabel TitleLabel;
    public UIWidget RewardSpriteRectObject;
    public UISprite RewardSprite;

    /// <summary>
    /// Time accumulated by UpdatePopup; the fade starts at 1.0 and the popup is destroyed at 1.3.
    /// </summary>
    float DeleteTime = 0.0f;

    protected override void InitializePopup()
    {
        m_MeObject = gameObject;
        m_TweenPosition = GetComponentInChildren<TweenPosition>();
        m_TweenRotation = GetComponentInChildren<TweenRotation>();
        m_TweenScale = GetComponentInChildren<TweenScale>();
        m_TweenAlpha = GetComponentInChildren<TweenAlpha>();
        m_Panel = GetComponent<UIPanel>();

        // The prefab needs a child named BackgroundPanel; if FindChild finds none it returns null
        // and reading gameObject throws.
        BackgroundObject = transform.FindChild("BackgroundPanel").gameObject;
        SetAppearAnimationType(PopupAnimationType.Toast);

        TextManager.instance.SetFont(TextLabel);
        TextManager.instance.SetFont(TitleLabel);
    }

    /// <summary>
    /// Chooses the icon by reward type; a type with no case keeps whatever sprite name the icon
    /// already had. The body text is the amount followed by a localized phrase, e.g. an amount of
    /// 500 gives "500 " plus that phrase.
    /// </summary>
    public void RewardSetting(SpecialMissionInfo vSMI)
    {   
        switch (vSMI.eMissionRewardType)
        {
            case SpecialMissionRewardType.Gold:
                RewardSprite.spriteName = "ui_12";
                break;
            case SpecialMissionRewardType.MagicStone:
                RewardSprite.spriteName = "ui_14";
                break;
            case SpecialMissionRewardType.EquipWeaponMaterial:
                RewardSprite.spriteName = "equipment_ui_11";
                break;
            case SpecialMissionRewardType.EquipArmorMaterial:
                RewardSprite.spriteName = "equipment_ui_12";
                break;
            case SpecialMissionRewardType.EquipHelmetMaterial:
                RewardSprite.spriteName = "equipment_ui_14";
                break;
            case SpecialMissionRewardType.EquipShieldMaterial:
                RewardSprite.spriteName = "equipment_ui_13";
                break;
            case SpecialMissionRewardType.BuffAutoSwordAttack:
                RewardSprite.spriteName = "ui_store_4";
                break;
            case SpecialMissionRewardType.BuffAutoSkill:
                RewardSprite.spriteName = "ui_store_3";
                EquipNextSpriteSetting();
                break;
            case SpecialMissionRewardType.BuffAutoHeal:
                RewardSprite.spriteName = "ui_store_5";
                break;
            case SpecialMissionRewardType.BuffGameSpeed2X:
                RewardSprite.spriteName = "ui_store_6";
                break;
            case SpecialMissionRewardType.BuffGold2X:
                RewardSprite.spriteName = "ui_store_7";
                break;
            case SpecialMissionRewardType.RuneA:
                RewardSprite.spriteName = "ui_runic_3";
                break;
            case SpecialMissionRewardType.RuneC:
                RewardSprite.spriteName = "ui_runic_5";
                break;
            case SpecialMissionRewardType.RuneE:
                RewardSprite.spriteName = "ui_runic_2";
                break;
            case SpecialMissionRewardType.RuneH:
                RewardSprite.spriteName = "ui_runic_4";
                break;
            case SpecialMissionRewardType.RuneS:
                RewardSprite.spriteName = "ui_runic_1";
                break;           
        }
        TextLabel.text = vSMI.nMissionRewardValue.ToString() + " " + TextManager.instance.GetText("MissionRewardGetText");
        TitleLabel.text = TextManager.instance.GetText("SpecialMissionTitle") + " " + TextManager.instance.GetText("SpecialMissionRewardTitle");
    }

    protected override void StartPopup()
    {
        EquipNextSpriteSetting();
    }

    protected override void EnablePopup()
    {
    }

    protected override void DisablePopup()
    {
    }

    /// <summary>
    /// Each call adds Time.fixedDeltaTime to DeleteTime and raises the popup by 40 units per second
    /// of that time.
    /// </summary>
    protected override void UpdatePopup()
    {
        DeleteTime += Time.fixedDeltaTime;
        transform.localPosition = new Vector3(transform.localPosition.x,
                                              transform.localPosition.y + 40.0f * Time.fixedDeltaTime,
                                              transform.localPosition.z);
        // Dividing by 0.733 makes a background at 0.733 show text and icon fully opaque. These
        // read the background alpha before it changes below, so the foreground trails the fade by
        // one call.
        TextLabel.alpha = BackgroudnSprite.alpha / 0.733f;
        RewardSprite.alpha = BackgroudnSprite.alpha / 0.733f;
        TitleLabel.alpha = TextLabel.alpha;
        if ( DeleteTime >= 1.0f)
        {
            // Over 0.3 after the first second the background drops linearly from 0.733 to 0; at
            // DeleteTime 1.15 the ratio is 0.5 and the background alpha 0.3665.
            float ratio = (DeleteTime - 1.0f) / 0.3f;
            BackgroudnSprite.alpha = 0.733f - 0.733f * ratio;
            // Once ratio reaches 1, every alpha is forced to zero and the popup object is
            // destroyed.
            if (ratio >= 1.0f)
            {
                BackgroudnSprite.alpha = 0.0f;
                TextLabel.alpha = 0.0f;
                TitleLabel.alpha = TextLabel.alpha;
                RewardSprite.alpha = 0.0f;
                Destroy(gameObject);
            }
        }
             
    }

    protected override void LateUpdatePopup()
    {

    }

    /// <summary>
    /// Resets the icon to its native pixel size, then scales it uniformly so its width is 60% of
    /// RewardSpriteRectObject's width. Example: a frame width of 100 and a native size of 80 by 40
    /// give ratio 0.75 and a 60 by 30 icon; the int casts drop fractions.
    /// </summary>
    void EquipNextSpriteSetting()
    {
        RewardSprite.MakePixelPerfect();
        float ratio = (RewardSpriteRectObject.width * 0.6f) / RewardSprite.width;
        RewardSprite.width = (int)(RewardSprite.width * ratio);
        RewardSprite.height = (int)(RewardSprite.height * ratio);
    }
}
