/*
 * Drags a dental tool with the pointer. OneDown, the press entry point, swaps the demo sprite,
 * tilts the tool, plays DEMOIMAGE's animation and starts dragging. Update then moves the tool to
 * the pointer while Fire1 is held. On release every tool snaps back to its startPosition, clears
 * its tilt and checks the flags that CollidingScript on the same object has set. When a tool's job
 * is done, it plays that tool's "gone" animation on PAN. The pliers stay hidden after a pull until
 * RestorePliers shows them again.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

public class DragingScript : MonoBehaviour
{
    private Vector3 startPosition;
    public GameObject DEMOIMAGE;
    /// <summary>
    /// Sprite slots by tool are 0 yellow pick, 1 injection, 2 drill, 3 pliers and 4 tooth, so the
    /// array needs at least five entries.
    /// </summary>
    public Sprite[] DEMO;
    bool dragging;
    public MAINGAMEScript GAMEscript;


    void Start()
    {
        // Until SaveHomePosition runs, a release returns the tool to where it starts.
        startPosition = transform.position;
        StartCoroutine(SaveHomePosition());
    }

    /// <summary>
    /// The home position is the one the tool has 1 s after start. A tool held then keeps the one it
    /// was grabbed at.
    /// </summary>
    IEnumerator SaveHomePosition()
    {
        yield return new WaitForSeconds(1f);
        if (!dragging)
        {
            startPosition = transform.position;
        }

    }

    public void OneDown()
    {
        if (tag == "bush")
        {
            GameObject.Find("SoundManager").GetComponent<SoundManager>().Toothbrush_fun();
            // Grabbing the brush opens the patient's mouth through MAINGAMEScript, with no sprite
            // swap or tilt.
            GAMEscript.OPenmouthWork();
            DEMOIMAGE.GetComponent<Animation>().Play();
        }
        if (tag == "Drill")
        {
            DEMOIMAGE.GetComponent<Image>().sprite = DEMO[2];
            // Rotate adds to the current angle, and a release resets localEulerAngles to zero, so
            // each grab tilts the tool once from upright.
            transform.Rotate(new Vector3(0, 0, 70));
            DEMOIMAGE.GetComponent<Animation>().Play();
        }
        if (tag == "YELLOWPICK")
        {
            DEMOIMAGE.GetComponent<Image>().sprite = DEMO[0];
            GameObject.Find("SoundManager").GetComponent<SoundManager>().DRILL_fun();
            transform.Rotate(new Vector3(0, 0, 70));
            DEMOIMAGE.GetComponent<Animation>().Play();
        }
        if (tag == "injection")
        {
            DEMOIMAGE.GetComponent<Image>().sprite = DEMO[1];
            transform.Rotate(new Vector3(0, 0, -42));
            DEMOIMAGE.GetComponent<Animation>().Play();
        }
        if (tag == "Plas")
        {
            DEMOIMAGE.GetComponent<Image>().sprite = DEMO[3];
            transform.Rotate(new Vector3(0, 0, 35));
            // While held, the pliers show their child image instead of their own, and release
            // hides the child again.
            GetComponent<Image>().enabled = false;
            transform.GetChild(0).GetComponent<Image>().enabled = true;
            DEMOIMAGE.GetComponent<Animation>().Play();
        }
        if (tag == "tooth")
        {
            DEMOIMAGE.GetComponent<Image>().sprite = DEMO[4];
            DEMOIMAGE.GetComponent<Animation>().Play();      
        }

        // dragging lets Update follow the pointer. startPosition is refreshed so release returns
        // the tool to where it was grabbed.
        dragging = true;
        startPosition = transform.position;

    }

    /// <summary>
    /// Brings the pliers back 3 s after a pull and clears hhh, so the next release shows them
    /// normally. After a further 0.2 s, if this component has marked both teeth pulled, PAN plays
    /// the pliers' gone animation.
    /// </summary>
    IEnumerator RestorePliers()
    {

        yield return new WaitForSeconds(3f);
        GetComponent<Image>().enabled = true;
        GetComponent<CircleCollider2D>().enabled = true;
       GetComponent<CollidingScript>().hhh = false;
        yield return new WaitForSeconds(0.2f);
        if (GetComponent<CollidingScript>().tooth1 && GetComponent<CollidingScript>().tooth2)
        {
            GameObject.Find("PAN").GetComponent<Animation>().Play("PlasgoneAnimation");
        }


    }

    // Update is called once per frame
    void Update()
    {
        // Every DragingScript runs this on any release, held or not, so all tools snap to their
        // startPosition and re-check their flags at once.
        if (Input.GetMouseButtonUp(0))
        {

            this.transform.position = startPosition;
            dragging = false;
            if (tag == "Drill" || tag == "YELLOWPICK" || tag == "injection")
            {
                this.transform.localEulerAngles = new Vector3(0, 0, 0);
            }
            if (tag == "Plas")
            {

                this.transform.localEulerAngles = new Vector3(0, 0, 0);
                transform.GetChild(0).GetComponent<Image>().enabled = false;

                // When hhh is true the pliers have just pulled a tooth and stay hidden until
                // RestorePliers brings them back.
                if (!GetComponent<CollidingScript>().hhh)
                {
                    GetComponent<Image>().enabled = true;
                }
                else
                {
                    StartCoroutine(RestorePliers());
                }
            }
            // Each case plays PAN's animation for its tool only after its flag is set, and until
            // then the tool simply returns home.
            switch (tag)
            {
                case "bush":
                    if (GetComponent<CollidingScript>().BRUSHchk)
                    {
                        GameObject.Find("PAN").GetComponent<Animation>().Play("toothBrushgoneAnimation");
                    }
                    break;

                case "YELLOWPICK":
                    if (GetComponent<CollidingScript>().fff)
                    {
                            GameObject.Find("PAN").GetComponent<Animation>().Play("DRILLgoneAnimation");
                    }
                    break;

                case "injection":
                    if (GetComponent<CollidingScript>().eee)
                    {
                        GameObject.Find("PAN").GetComponent<Animation>().Play("INJECTIONgoneAnimation");
                    }
                    break;

                case "Drill":
                    if (GetComponent<CollidingScript>().ggg)
                    {
                        GameObject.Find("PAN").GetComponent<Animation>().Play("PlagRemovergoneAnimation");
                    }
                    break;
                case "tooth":
                    if (GetComponent<CollidingScript>().tooth1 && GetComponent<CollidingScript>().tooth2)
                    {
                        GameObject.Find("PAN").GetComponent<Animation>().Play("toothSgameAnimation");
                    }
                    break;

                case "mouth":
                    if (GetComponent<CollidingScript>().fff)
                    {
                        // The mouth case reaches MAINGAMEScript by the object name
                        // "MainGameManager" rather than through GAMEscript.
                        GameObject.Find("MainGameManager").GetComponent<MAINGAMEScript>().SMILEWork();
                    }
                    break;

            }
        }
        if (Input.GetButton("Fire1") && dragging)
        {
            Vector3 position = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // z is forced to 0 because ScreenToWorldPoint keeps the camera's depth.
            transform.position = new Vector3(position.x, position.y, 0);
        }
    }
}
