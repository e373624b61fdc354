using UnityEngine;

/// <summary>
/// Lists what a coupon gave (Web_Coupon fills TextLabel); ResetFlag is set when a reward needs
/// the game restarted (a wave coupon, already saved): closing the popup then quits the game, and
/// the next start is at the new wave.
/// </summary>
public class CouponTextPopup : HDPopup.PopupBase
{
    public UILabel TextLabel;
    public bool ResetFlag;

    public override void ClosePopup()
    {
        base.ClosePopup();
        if (ResetFlag) Application.Quit();
    }
}
