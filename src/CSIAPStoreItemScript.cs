/// <summary>
/// IAP 商店項目。
/// </summary>
public class CSIAPStoreItemScript : UnityEngine.MonoBehaviour
{
    public UILabel m_CountLabel;
    public UILabel m_PriceLabel;
    public UISprite m_IAPIcon;
    public UISprite m_IAPIcon2;
    public CSIAPStoreButtonScript m_BuyButton;

    /// <summary>
    /// Sets the buy button's product and shows the count as "x" plus count. One of two icons is
    /// chosen by enum range: CHILDHOOD_COIN_1 to _5 show m_IAPIcon and GAME_COIN_1 to _5 show
    /// m_IAPIcon2. Any other type leaves both icons as they were. The range checks rely on the
    /// enum's underlying value order.
    /// </summary>
    public void InitialItem(IAP_PRODUCT type, string count, string price)
    {
        m_BuyButton.m_ProductType = type;
        m_CountLabel.text = "x" + count;
        m_PriceLabel.text = price;

        if (type >= IAP_PRODUCT.CHILDHOOD_COIN_1 &&
            type <= IAP_PRODUCT.CHILDHOOD_COIN_5)
        {
            m_IAPIcon.gameObject.SetActive(true);
            m_IAPIcon2.gameObject.SetActive(false);
        }
        else if (type >= IAP_PRODUCT.GAME_COIN_1 &&
                 type <= IAP_PRODUCT.GAME_COIN_5)
        {
            m_IAPIcon.gameObject.SetActive(false);
            m_IAPIcon2.gameObject.SetActive(true);
        }
    }
}
