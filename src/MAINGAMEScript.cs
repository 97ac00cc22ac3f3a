/*
 * Runs the treatment scene for the patient chosen earlier. Start reads "selectedPatient" and shows
 * that patient's closed mouth. The brush grab opens it through OPenmouthWork, and the spray
 * release swaps it to a smile through SMILEWork. SMILEWork then shows the finish panel and an
 * interstitial ad after 3 s. The other public methods serve buttons for sound, settings, pause,
 * replay, home and next patient.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

public class MAINGAMEScript : MonoBehaviour
{
    public GameObject butns;
    public GameObject soundBTN;
    int patientIndex;
    public GameObject PAN;
    public GameObject Pause;
    /// <summary>
    /// Each mouth array is indexed by patientIndex, 0 to 4, so each needs five entries.
    /// </summary>
    public GameObject[] CloseMouth, OpenMouth, smileMouth, PanelPauseThings;
    public ParticleSystem[] paerticals;
    bool musicOff;
    bool settingsOpen;
    // Use this for initialization
    void Start()
    {
        // GetInt returns 0 when the key is missing, so the first patient shows.
        patientIndex = PlayerPrefs.GetInt("selectedPatient");
        CloseMouth[patientIndex].SetActive(true);

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            GameObject.Find("SoundManager").GetComponent<SoundManager>().button();
            Initiate.Fade("selectionLEVEl 1", Color.black, 4f);
        }
    }

    public void OPenmouthWork()
    {
        CloseMouth[patientIndex].SetActive(false);
        OpenMouth[patientIndex].SetActive(true);

    }

    public void SMILEWork()
    {
        OpenMouth[patientIndex].SetActive(false);
        smileMouth[patientIndex].SetActive(true);
        PAN.GetComponent<Animation>().Play("SPRAYERgoneAnimation");
        StartCoroutine(ShowFinished());

    }

    IEnumerator ShowFinished()
    {
        yield return new WaitForSeconds(3f);
        PanelPauseThings[0].SetActive(false);
        PanelPauseThings[2].SetActive(true);
        PanelPauseThings[1].SetActive(false);
        // paerticals is offset by one: patient 3 stops paerticals[2], and patient 0 has no entry
        // to stop.
        if (patientIndex != 0)
        {
            paerticals[patientIndex - 1].Stop();
        }
        Pause.SetActive(true);
        GameObject.Find("AdsInappManager").GetComponent<AdsInappManager>().showInterstitialAd();
    }


    public void MORE()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().button();
          GameObject.Find("AdsInappManager").GetComponent<AdsInappManager>().showMoreApps();
    }


    public void Sound()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().button();
        // soundBTN's image shows while the music is off.
        if (!musicOff)
        {
            musicOff = true;
            soundBTN.GetComponent<Image>().enabled = true;
            GameObject.Find("MusicManager").GetComponent<AudioSource>().enabled = false;
        }
        else
        {
            musicOff = false;
            soundBTN.GetComponent<Image>().enabled = false;
            GameObject.Find("MusicManager").GetComponent<AudioSource>().enabled = true;
        }

    }

    public void Home()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().button();
        Initiate.Fade("MainMenu", Color.black, 3f);

        GameObject.Find("AdsInappManager").GetComponent<AdsInappManager>().showInterstitialAd();
    }

    public void SettingsBTN()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().button();
        // settingsOpen picks which of the two button animations plays, so presses alternate
        // between them.
        if (!settingsOpen)
        {
            settingsOpen = true;
            butns.GetComponent<Animation>().Play("SETTINGSBTN1Animation");

        }
        else
        {
            settingsOpen = false;
            butns.GetComponent<Animation>().Play("SETTINGSBTN2Animation");
        }

    }

    public void Replay()
    {
        Initiate.Fade("MainGame", Color.black, 3f);
        GameObject.Find("AdsInappManager").GetComponent<AdsInappManager>().showInterstitialAd();
    }


    public void Resume()
    {
        Pause.SetActive(false);

    }

    public void PauseBTN()
    {
        Pause.SetActive(true);
        GameObject.Find("AdsInappManager").GetComponent<AdsInappManager>().showInterstitialAd();
    }

    public void NXTBTN()
    {
        // Cycles through five patients: index 2 stores 3, and index 4 wraps to 0. Replay then
        // reloads MainGame, whose Start reads the saved value.
        if (patientIndex != 4)
        {
            PlayerPrefs.SetInt("selectedPatient", patientIndex + 1);
        }
        else
        {
            PlayerPrefs.SetInt("selectedPatient", 0);
        }
        PlayerPrefs.Save();
        Replay();

    }


}
