// 替身：廣告與付費服務。這裡沒有廣告網路也沒有商店：橫幅只印出它顯示了；
// 購買一律回答未付款，廣告保留。只有測試能把 Paid 設為已付款，之後廣告移除、不再顯示橫幅。
using UnityEngine;

public class AdsBannerControl : MonoBehaviour
{
    public bool IsShowing;

    public void ShowBanner()
    {
        if (!FindObjectOfType<AdsControl>().IsRemoveAds)
        {
            IsShowing = true;
            print("顯示橫幅廣告");
        }
    }
}

public class AdsControl : MonoBehaviour
{
    //商店的回答 只有測試能設為已付款
    public bool Paid;
    public bool IsRemoveAds;

    public void IAPRemoveAds()
    {
        if (!Paid)
        {
            print("購買未完成 廣告保留");
            return;
        }
        IsRemoveAds = true;
        FindObjectOfType<AdsBannerControl>().IsShowing = false;
        print("已移除廣告");
    }
}
