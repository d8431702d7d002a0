// Stand-in for the ad plug-in: no ad service; showing a loaded interstitial ad prints one line.
public class AdmobAd
{
    static AdmobAd instance = new();
    bool loaded;

    public static AdmobAd Instance() => instance;

    public void LoadInterstitialAd(bool option) => loaded = true;

    public void ShowInterstitialAd()
    {
        if (loaded)
        {
            System.Console.WriteLine("(interstitial ad)");
        }
        loaded = false;
    }
}
