/*
 * Keeps one sound player alive across scenes. The first instance marks itself DontDestroyOnLoad,
 * and any later copy destroys itself in Awake. Scripts find it by the name "SoundManager" and call
 * the *_fun methods, which load a clip into its single AudioSource. Most of them play only when
 * that source is idle, so a sound in progress is not cut off, while button always interrupts.
 * tooth_braek_fun waits 2.5 s before playing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SoundManager : MonoBehaviour
    {
    public AudioClip buttonSound, DRILL, dirt_Drop_out, injection, SPRAY, tooth_braek, Tooth_cameout, Toothbrush;
    static SoundManager instance = null;
        private void Awake()
        {
            // Unity's bool test on an Object is false for null or destroyed objects, so a copy
            // arriving with a reloaded scene is removed at once while a live instance exists.
            if (instance)
                DestroyImmediate(gameObject);
            else
            {
                DontDestroyOnLoad(gameObject);
                instance = this;
            }
        }
        void Start()
        {
            DontDestroyOnLoad(gameObject);
          
        }

   

        void OnDestroy()
        {
            // Only the live instance clears the static, so destroying a duplicate leaves the
            // survivor registered.
            if (instance == this)
            {
                instance = null;
            }
        }

        public void tooth_braek_fun()
        {
            StartCoroutine(PlayToothBreakLater());
        }

    IEnumerator PlayToothBreakLater()
    {

        // This clip is set and played without the idle check, so it replaces whatever is playing
        // when the delay ends.
        yield return new WaitForSeconds(2.5f);
        GetComponent<AudioSource>().clip = tooth_braek;
        GetComponent<AudioSource>().Play();

    }

    public void DRILL_fun()
        {
            // The idle check looks up the object named "SoundManager" again rather than using this
            // component's own source.
            if (!GameObject.Find("SoundManager").GetComponent<AudioSource>().isPlaying)
            {
                GetComponent<AudioSource>().clip = DRILL;
                GetComponent<AudioSource>().Play();
            }
        }

        public void button()
        {
            GetComponent<AudioSource>().clip = buttonSound;
            GetComponent<AudioSource>().Play();
        }

        public void dirt_Drop_out_fun()
        {
            if (!GameObject.Find("SoundManager").GetComponent<AudioSource>().isPlaying)
            {
                GetComponent<AudioSource>().clip = dirt_Drop_out;
                GetComponent<AudioSource>().Play();
            }

        }

        public void injection_fun()
        {
            if (!GameObject.Find("SoundManager").GetComponent<AudioSource>().isPlaying)
            {
                GetComponent<AudioSource>().clip = injection;
                GetComponent<AudioSource>().Play();
            }
        }

        public void SPRAY_fun()
        {
            if (!GameObject.Find("SoundManager").GetComponent<AudioSource>().isPlaying)
            {
                GetComponent<AudioSource>().clip = SPRAY;
                GetComponent<AudioSource>().Play();
            }

        }

        public void Tooth_cameout_fun()
        {
            if (!GameObject.Find("SoundManager").GetComponent<AudioSource>().isPlaying)
            {
                GetComponent<AudioSource>().clip = Tooth_cameout;
                GetComponent<AudioSource>().Play();
            }
        }

        public void Toothbrush_fun()
        {
            if (!GameObject.Find("SoundManager").GetComponent<AudioSource>().isPlaying)
            {
                GetComponent<AudioSource>().clip = Toothbrush;
                GetComponent<AudioSource>().Play();
            }
        }

    /// <summary>
    /// These three methods replay whichever clip the source last held.
    /// </summary>
    public void Small_BTNs()
    {
        GetComponent<AudioSource>().Play();
    }

    public void EggCrack_EAT()
    {
      GetComponent<AudioSource>().Play();
    }

    public void EAT_bite()
    {
     GetComponent<AudioSource>().Play();
    }
}
