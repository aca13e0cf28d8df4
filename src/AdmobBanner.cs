using UnityEngine;
using GoogleMobileAds.Api;
public class AdmobBanner : MonoBehaviour
{
 // These are the ids to the Banner on Admob.
   public string AppIDAdmob;
    public string bannerId;

    BannerView bannerView;
   
    // Start is called before the first frame update
    void Start()
    {
        // initialize Admob SDK
        MobileAds.Initialize(AppIDAdmob);
       
    }

    public void ShowBannerAdd()
    {
        // Each call replaces the banner with a new bottom one, destroying the one before.
        if (bannerView != null)
        {
            bannerView.Destroy();
        }
        bannerView = new BannerView(bannerId, AdSize.Banner, AdPosition.Bottom);
        AdRequest request = new AdRequest.Builder().Build();
        bannerView.LoadAd(request);
        bannerView.Show();
    }
 
    public void HideBannerAd()
    {
        // Needs ShowBannerAdd to have run first, since bannerView is set only there.
        bannerView.Hide();
    }
}
