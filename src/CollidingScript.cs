/*
 * Reacts to trigger contacts of a dragged tool, taking the branch that matches this object's own
 * tag: brush, injection, drill, mouth sprayer, yellow pick, pliers or tooth. Each branch plays
 * sounds, animations or particles on what it touches. It also sets public flags (BRUSHchk, fff,
 * eee, ggg, hhh, tooth1, tooth2) once that tool's job is done. DragingScript on the same object
 * reads these flags when the tool is released, to decide whether to play a "gone" animation on
 * PAN. Sounds go through the object named "SoundManager", looked up by name on every contact, and
 * every trigger exit stops its audio source.
 */
using UnityEngine;
using UnityEngine.UI;

public class CollidingScript : MonoBehaviour
{
     /// <summary>
     /// The counters start at 1, so a yellow spot animates on the second brush entry. The first
     /// entry only raises its count to 2. targetsHit counts the injection or drill targets hit,
     /// offset by one.
     /// </summary>
     int yellowCount = 1, yellow1Count = 1, yellow2Count = 1, yellow3Count = 1, yellow4Count = 1, targetsHit = 1;
    /// <summary>
    /// Each pending flag turns false once its spot has animated, and the brush counts as finished
    /// only when all five are false.
    /// </summary>
    bool yellowPending = true, yellow1Pending = true, yellow2Pending = true, yellow3Pending = true, yellow4Pending = true;
    public bool BRUSHchk, fff, eee, ggg, hhh;
    /// <summary>
    /// These flags belong to each component, so the pliers' copies and the tooth tool's copies are
    /// set separately, each by its own branch below.
    /// </summary>
    public bool tooth1, tooth2;



    void OnTriggerEnter2D(Collider2D col)
    {

        if (tag == "bush")
        {
            // The brush's child animation plays on every contact, whatever it touches, and
            // OnTriggerExit2D stops it.
            transform.GetChild(0).GetComponent<Animation>().Play();
            GameObject.Find("SoundManager").GetComponent<SoundManager>().Toothbrush_fun();
            if (col.tag == "Yellow" || col.tag == "Yellow1" || col.tag == "Yellow2" || col.tag == "Yellow3" || col.tag == "Yellow4") {
                if (col.tag != "BIGYellow")
                {
                    // The particle system sits on child 0 of each yellow spot, so every spot
                    // object needs that child.
                    col.gameObject.transform.GetChild(0).GetComponent<ParticleSystem>().Play();
                }

                switch (col.tag)
                {
                    case "Yellow":
                        // Trace for one spot: the first entry finds count 1 and raises it to 2.
                        // The second entry finds 2 with pending still set, animates and clears
                        // pending. Later entries only raise the count, so the animation plays
                        // once.
                        if (yellowCount == 2 && yellowPending)
                        {
                            yellowPending = false;
                            col.GetComponent<Animation>().Play();
                        }
                        else
                        {
                            yellowCount++;
                        }
                        break;
                    case "Yellow1":
                        if (yellow1Count == 2 && yellow1Pending)
                        {
                            yellow1Pending = false;
                            col.GetComponent<Animation>().Play();
                        }
                        else
                        {
                            yellow1Count++;
                        }
                        break;
                    case "Yellow2":
                        if (yellow2Count == 2 && yellow2Pending)
                        {
                            yellow2Pending = false;
                            col.GetComponent<Animation>().Play();
                        }
                        else
                        {
                            yellow2Count++;
                        }
                        break;
                    case "Yellow3":
                        if (yellow3Count == 2 && yellow3Pending)
                        {
                            yellow3Pending = false;
                            col.GetComponent<Animation>().Play();
                        }
                        else
                        {
                            yellow3Count++;
                        }
                        break;
                    case "Yellow4":
                        if (yellow4Count == 2 && yellow4Pending)
                        {
                            yellow4Pending = false;

                            col.GetComponent<Animation>().Play();
                        }
                        else
                        {
                            yellow4Count++;
                        }
                        break;
                }
            }

        }

        if (tag == "injection")
        {
            if (col.gameObject.tag == gameObject.tag)
            {
                GameObject.Find("SoundManager").GetComponent<SoundManager>().injection_fun();
                targetsHit++;
                // Disabling the target's collider stops it from triggering again, so each target
                // adds to targetsHit only once.
                col.gameObject.GetComponent<CircleCollider2D>().enabled = false;
                col.GetComponent<Animation>().Play();
            }
            // A value of 6 means five targets hit. targetsHit only grows, so the equality matches
            // once, but eee stays true afterwards.
            if (targetsHit == 6)
            {
                eee = true;
            }
        }


        if (tag == "Drill")
        {
            if (col.gameObject.tag == gameObject.tag)
            {
                GameObject.Find("SoundManager").GetComponent<SoundManager>().Tooth_cameout_fun();
                targetsHit++;
                col.gameObject.GetComponent<EdgeCollider2D>().enabled = false;
                col.GetComponent<Animation>().Play();
            }
            // As with the injection, the counter starts at 1, so 8 means seven drill targets hit.
            // The two tools share this counter field, but a tool object takes only the branch for
            // its tag.
            if (targetsHit == 8)
            {
                ggg = true;
            }
        }

        if (tag == "mouth")
        {
            
            // The sprayer reacts only to a collider that is itself tagged "mouth". It stops that
            // collider's particles and starts its own child's.
            if (tag == col.gameObject.tag)
            {
                
                GameObject.Find("SoundManager").GetComponent<SoundManager>().SPRAY_fun();
                col.gameObject.GetComponent<ParticleSystem>().Stop();
                transform.GetChild(0).GetComponent<ParticleSystem>().Play();

            }

        }

        if (tag == "YELLOWPICK")
        {
            // fff limits the big spot's animation to the first contact, and DragingScript then
            // plays the pick's gone animation on release.
            if (col.gameObject.tag == "BIGYellow" && !fff)
            {
                fff = true;
                col.gameObject.GetComponent<Animation>().Play();
  
            }

        }


        if (tag == "Plas")
        {
            // The first pull of a given tooth hides the pliers (image, collider and child image)
            // and sets hhh. DragingScript reads hhh on release to keep them hidden and start
            // RestorePliers. The tooth1 and tooth2 guards let each of the two teeth break only
            // once, and SoundManager delays the break sound itself.
            if (!tooth1 && col.gameObject.tag == "through")
            {
                GameObject.Find("SoundManager").GetComponent<SoundManager>().tooth_braek_fun();
                GetComponent<Image>().enabled = false;
                GetComponent<CircleCollider2D>().enabled = false;
                transform.GetChild(0).GetComponent<Image>().enabled = false;
                tooth1 = true;
                hhh = true;
                // Child 1 of the touched object carries the pull animation, so "through" and
                // "through1" objects need at least two children.
                col.gameObject.transform.GetChild(1).GetComponent<Animation>().Play();
            }
            else if (!tooth2 && col.gameObject.tag == "through1")
            {
                GameObject.Find("SoundManager").GetComponent<SoundManager>().tooth_braek_fun();
                GetComponent<Image>().enabled = false;
                GetComponent<CircleCollider2D>().enabled = false;
                transform.GetChild(0).GetComponent<Image>().enabled = false;
                tooth2 = true;
                hhh = true;
                col.gameObject.transform.GetChild(1).GetComponent<Animation>().Play();
            }


        }


        if (tag == "tooth")
        {
            if (col.gameObject.tag == "through" || col.gameObject.tag == "through1")
            {
                GameObject.Find("SoundManager").GetComponent<SoundManager>().Tooth_cameout_fun();
                // As in the pliers' branch, "through" sets tooth1 and "through1" sets tooth2.
                if (col.gameObject.tag == "through")
                {
                    tooth1 = true;
                }
                else
                {
                    tooth2 = true;
                }

                // Child 0 of the touched object is shown. DragingScript plays
                // "toothSgameAnimation" on release once this component has seen both tags.
                col.gameObject.transform.GetChild(0).GetComponent<Image>().enabled = true;
            }
       

        }


    }



    void OnTriggerExit2D(Collider2D col)
    {
        // This stops the shared SoundManager source on any exit, whatever the tag, so a tool's
        // sound lasts only while contact holds. A clip started later, such as the delayed tooth
        // break, still plays.
        GameObject.Find("SoundManager").GetComponent<AudioSource>().Stop();
        if (tag == "bush")
        {
            
            transform.GetChild(0).GetComponent<Animation>().Stop();
            if (col.tag == "Yellow" || col.tag == "Yellow1" || col.tag == "Yellow2" || col.tag == "Yellow3" || col.tag == "Yellow4")
            {
                col.gameObject.transform.GetChild(0).GetComponent<ParticleSystem>().Stop();
                
                // This is checked on each yellow spot exit. BRUSHchk turns true at the first exit
                // after the fifth spot has animated and is never reset here.
                if (!yellowPending && !yellow1Pending && !yellow2Pending && !yellow3Pending && !yellow4Pending)
                {
                    BRUSHchk = true;
                }
            }

        }

        if (tag == "mouth")
        {

         
            if (tag == col.gameObject.tag)
            {

                transform.GetChild(0).GetComponent<ParticleSystem>().Stop();
                // Leaving the mouth marks the spray done, and DragingScript's "mouth" case reads
                // fff on release and calls SMILEWork.
                fff = true;

            }

        }

    }

}
