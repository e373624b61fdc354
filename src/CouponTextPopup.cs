/// <summary>
/// Lists what a coupon gave (Web_Coupon fills TextLabel); ResetFlag is set when a reward needs
/// the wave restarted.
/// </summary>
public class CouponTextPopup : HDPopup.PopupBase
{
    public UILabel TextLabel;
    public bool ResetFlag;
}
