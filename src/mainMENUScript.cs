/*
 * Runs a main menu. On start it sets the background music to full volume and shows a
 * cross-promotion icon, and each button handler first plays a click sound through the SoundManager
 * object. Pressing play lowers the music to 0.3, hides the icon and sets a flag. Update then polls
 * that flag until level 1 is streamed and fades to the selection scene. Every handler finds its
 * manager objects by name, so those objects must exist in the scene.
 */
using UnityEngine;

public class mainMENUScript : MonoBehaviour
{
    /// <summary>
    /// Set only by PlayBTN; nothing in this class resets it to false.
    /// </summary>
    bool playPressed;
    // Use this for initialization
    void Start()
    {
        GameObject musicManager = GameObject.Find("MusicManager");
        musicManager.GetComponent<AudioSource>().volume = 1.0f;

        //CrossPromotion
        GameObject CP = GameObject.Find("CrossPromotion");
        CP.GetComponent<CrossPromotion>().showCPIcon();
    }

    public void PlayBTN()
    {
        GameObject soundManager = GameObject.Find("SoundManager");
        soundManager.GetComponent<SoundManager>().button();

        GameObject musicManager = GameObject.Find("MusicManager");
        musicManager.GetComponent<AudioSource>().volume = 0.3f;

        //CrossPromotion
        GameObject CP = GameObject.Find("CrossPromotion");
        CP.GetComponent<CrossPromotion>().hideCPIcon();
        playPressed = true;
    }
    // Update is called once per frame
    void Update()
    {
        //AFter successfully download new level
        if (playPressed)
        {
            // A stream progress of 1 means level 1 is fully loaded; below that, the check simply
            // repeats on the next frame.
            if (Application.GetStreamProgressForLevel(1) == 1)
            {
                Time.timeScale = 1;
                // The scene name is built by concatenation, giving "selectionLEVEl 1", with a
                // four-second fade through black.
                Initiate.Fade("selectionLEVEl " + 1, Color.black, 4f);
            }
        }
        // Escape plays the click, requests an interstitial ad, and then opens the quit
        // confirmation popup, in that order.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            GameObject soundManager = GameObject.Find("SoundManager");
            soundManager.GetComponent<SoundManager>().button();

            GameObject adsInappManager = GameObject.Find("AdsInappManager");
            adsInappManager.GetComponent<AdsInappManager>().showInterstitialAd();

            GameObject popupCanvas = GameObject.Find("PopupCanvas");
            popupCanvas.GetComponent<PopUpManager>().displayApplicationQuitPopup();
        }
    }
    /// <summary>
    /// Within this class, removing ads only plays the click sound.
    /// </summary>
    public void Remove_Ads()
    {
        GameObject soundManager = GameObject.Find("SoundManager");
        soundManager.GetComponent<SoundManager>().button();
    }


    #region secondary Scene
    public void Privacy_Policy()
    {
        GameObject soundManager = GameObject.Find("SoundManager");
        soundManager.GetComponent<SoundManager>().button();

        GameObject adsInappManager = GameObject.Find("AdsInappManager");
        adsInappManager.GetComponent<AdsInappManager>().ShowPrivacyPolicy();
    }
    public void RateBTN()
    {
        GameObject soundManager = GameObject.Find("SoundManager");
        soundManager.GetComponent<SoundManager>().button();
        GameObject adsInappManager = GameObject.Find("AdsInappManager");
        adsInappManager.GetComponent<AdsInappManager>().showRateUs();
    }
    public void MoreBTN()
    {
        GameObject soundManager = GameObject.Find("SoundManager");
        soundManager.GetComponent<SoundManager>().button();

        GameObject adsInappManager = GameObject.Find("AdsInappManager");
        adsInappManager.GetComponent<AdsInappManager>().showMoreApps();
    }
    #endregion
}
