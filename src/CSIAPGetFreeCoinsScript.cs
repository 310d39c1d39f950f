/// <summary>
/// 免費金幣按鈕腳本。
/// </summary>
public class CSIAPGetFreeCoinsScript : UnityEngine.MonoBehaviour
{
    void OnClick()
    {
        UnityEngine.Debug.Log("GetFreeCoins");

        // Offers open only on Android and iOS players. Elsewhere, including the editor, the click
        // only writes to the log.
        if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android ||
            UnityEngine.Application.platform == UnityEngine.RuntimePlatform.IPhonePlayer)
        {
            CSTapjoyScript.ShowOffers();
        }
    }

    public void InitialItem()
    {
    }
}
