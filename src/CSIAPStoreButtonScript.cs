/// <summary>
/// IAP 商店按鈕腳本。
/// </summary>
public class CSIAPStoreButtonScript : UnityEngine.MonoBehaviour
{
    public IAP_PRODUCT m_ProductType;

    private void OnClick()
    {
        // Buys m_ProductType, which CSIAPStoreItemScript.InitialItem assigns, passing 1 as the
        // second argument.
        CSIAP.PurchaseProduct(m_ProductType, 1);
    }
}
