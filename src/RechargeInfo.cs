/// <summary>
/// A top-up choice of the offline price list (MapPage.recharges): Price in cents, Money in yuan.
/// </summary>
public class RechargeInfo
{
    public int Price;
    public int Money;
}
