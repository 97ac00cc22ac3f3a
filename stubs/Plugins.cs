using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Stand-in for the scene-fade plug-in: loads the named scene at the end of the frame, without a fade.
/// </summary>
public static class Initiate
{
    public static void Fade(string scene, Color color, float multiplier) => SceneManager.LoadScene(scene);
}

/// <summary>
/// Stand-in for the ad and store service: prints what the real one would show or open. No ad is shown
/// and nothing is bought.
/// </summary>
public class AdsInappManager : MonoBehaviour
{
    public void showInterstitialAd() => Engine.Print(gameObject.name, "interstitial ad requested");
    public void ShowPrivacyPolicy() => Engine.Print(gameObject.name, "opens the privacy policy");
    public void showRateUs() => Engine.Print(gameObject.name, "opens rate us");
    public void showMoreApps() => Engine.Print(gameObject.name, "opens more apps");
}

/// <summary>
/// Stand-in for the cross-promotion plug-in: shows and hides its icon.
/// </summary>
public class CrossPromotion : MonoBehaviour
{
    public void showCPIcon() => Engine.Print(gameObject.name, "icon shown");
    public void hideCPIcon() => Engine.Print(gameObject.name, "icon hidden");
}

/// <summary>
/// Stand-in for the quit-popup plug-in: shows the popup that asks whether to quit.
/// </summary>
public class PopUpManager : MonoBehaviour
{
    public void displayApplicationQuitPopup() => Engine.Print(gameObject.name, "quit popup shown");
}
