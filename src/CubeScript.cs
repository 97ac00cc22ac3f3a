/*
 * Turns a click on a patient model into a scene change. Each frame it tests whether a new press
 * lands inside this object's mesh bounds. If so, it stores the patient index for its tag under
 * "selectedPatient" in PlayerPrefs and fades to "MainGame" after 0.3 s. MAINGAMEScript reads the
 * same key at start.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class CubeScript : MonoBehaviour
{


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        uiTouch(gameObject);
    }

    IEnumerator LoadMainGame()
    {
        yield return new WaitForSeconds(0.3f);
        Initiate.Fade("MainGame", Color.black, 3f);
    }

    public void uiTouch(GameObject go)
    {

        if (Input.GetMouseButtonDown(0))
        {

            Vector2 rayPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);


            // rayPos is a Vector2, so the point tested has z = 0, and the click counts only if the
            // mesh bounds span that plane.
            if (go.GetComponent<MeshRenderer>().bounds.Contains(rayPos))
            {
                Debug.Log(go.name);
                // A tag outside Whole to Whole4 leaves the stored index unchanged, but the code
                // still saves and loads the scene.
                switch (go.tag)
                {

                    case "Whole":
                        PlayerPrefs.SetInt("selectedPatient", 0);
                        break;

                    case "Whole1":
                        PlayerPrefs.SetInt("selectedPatient", 1);
                        break;

                    case "Whole2":
                        PlayerPrefs.SetInt("selectedPatient", 2);
                        break;

                    case "Whole3":
                        PlayerPrefs.SetInt("selectedPatient", 3);
                        break;

                    case "Whole4":
                        PlayerPrefs.SetInt("selectedPatient", 4);
                        break;
                }

          
                        PlayerPrefs.Save();
                StartCoroutine(LoadMainGame());


            }

        }
    }
}
