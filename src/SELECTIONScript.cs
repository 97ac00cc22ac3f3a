/*
 * Drives the patient selection screen as a carousel of models. index tracks the shown model.
 * LEFTBTN steps forward and RIGHTBTN steps back, each playing enter and leave animations on
 * Model3D and rewriting the four info texts through ShowPatient. A horizontal swipe calls the same
 * methods. LockButton greys one button and holds canStep false for 1 s, so steps cannot overlap.
 */
using UnityEngine;
using UnityEngine.UI;

public class SELECTIONScript : MonoBehaviour
{
    public GameObject[] Model3D;
    public Text[] Model3DNAME;
    public Button BTNleft, BTNright;
    private Vector2 firstPressPos, startPOS;
    private Vector2 secondPressPos;
    private Vector2 currentSwipe;
    int index;
    bool canStep = true;


    private void Start()
    {
        GameObject.Find("CrossPromotion").GetComponent<CrossPromotion>().hideCPIcon();
        Model3D[index].GetComponent<Animation>().Play("cameAnimation");
        ShowPatient(index);
    }
    private void Update()
    {
        Swipe();
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            GameObject.Find("SoundManager").GetComponent<SoundManager>().button();
            UnityEngine.SceneManagement.SceneManager.LoadScene(0);
        }
    }
    /// <summary>
    /// Fills Model3DNAME slots 0 to 3 with the chosen patient's fixed details, and any index
    /// outside 0 to 4 leaves the texts as they were.
    /// </summary>
    void ShowPatient(int patient)
    {

 
        switch (patient)
        {
            case 0:
                Model3DNAME[0].text = "Boston";
                Model3DNAME[1].text = "26";
                Model3DNAME[2].text = "6'2";
                Model3DNAME[3].text = "Designer";
                break;
            case 1:
                Model3DNAME[0].text = "Carter";
                Model3DNAME[1].text = "30";
                Model3DNAME[2].text = "5'9";
                Model3DNAME[3].text = "Buissnes Man";
                break;
            case 2:
                Model3DNAME[0].text = "Darwin";
                Model3DNAME[1].text = "35";
                Model3DNAME[2].text = "5'8";
                Model3DNAME[3].text = "Police Man";
                break;
            case 3:
                Model3DNAME[0].text = "Gayle";
                Model3DNAME[1].text = "29";
                Model3DNAME[2].text = "5'9";
                Model3DNAME[3].text = "Marketing ";
                break;
            case 4:
                Model3DNAME[0].text = "Amanda";
                Model3DNAME[1].text = "22";
                Model3DNAME[2].text = "5'5";
                Model3DNAME[3].text = "DEVELOPER";
                break;
        }

    }

    public void LEFTBTN()
    {
         // canStep stays false until LockButton finishes, which blocks both directions for 1 s.
         if (index < 5 && canStep)
        {
            // A forward step locks BTNright (side 2) while it animates.
            StartCoroutine(LockButton(2));
            canStep = false;
            GameObject.Find("SoundManager").GetComponent<SoundManager>().button();
           
                // index can reach 5: from 4 the step sets 5, and the index < 5 check then blocks
                // further forward steps. Exceptions from the animation calls are caught and
                // dropped, so the step still counts.
                index = index + 1;
            try
            {
                Model3D[index].GetComponent<Animation>().Play("cameAnimation");
                ShowPatient(index);
                Model3D[index - 1].GetComponent<Animation>().Play("GoneAnimation");
            } catch (System.Exception) {
               
            }

            
        }
            
        

    }


    /// <summary>
    /// side 1 locks BTNleft and any other value locks BTNright. Both restore canStep after 1 s.
    /// </summary>
    System.Collections.IEnumerator LockButton(int side)
    {

        if (side == 1)
        {
            BTNleft.interactable = false;
        }
        else
        {
            BTNright.interactable = false;
        }
        yield return new WaitForSeconds(1);
        if (side == 1)
        {
            BTNleft.interactable = true;
        }
        else
        {
            BTNright.interactable = true;
        }
        canStep = true;
    }

    public void RIGHTBTN()
    {
        if (canStep)
        {
            // The lock starts before the index check, so at index 0 BTNleft greys out for 1 s
            // though nothing moves and canStep stays true.
            StartCoroutine(LockButton(1));

            if (index >= 1)
            {
                canStep = false;
                GameObject.Find("SoundManager").GetComponent<SoundManager>().button();
                // From 5 the index is first pulled back to 4. Model 4 then plays
                // cameRightAnimation, index becomes 3, and model 3 plays goneRightAnimation.
                if (index == 5)
                {
                    index = 4;
                }
                Model3D[index].GetComponent<Animation>().Play("cameRightAnimation");
                index = index - 1;
                Model3D[index].GetComponent<Animation>().Play("goneRightAnimation");
                ShowPatient(index);
            }
        }
    }

    public void Swipe()
    {
        if (Input.GetMouseButtonDown(0))
        {
            startPOS = transform.position;
            firstPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        }
        if (Input.GetMouseButtonUp(0))
        {
            secondPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            currentSwipe = new Vector2(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);
            // A tap gives a zero vector, which Normalize leaves at zero, so neither test below
            // matches.
            currentSwipe.Normalize();
            // For a unit vector, a y between -0.5 and 0.5 means within 30 degrees of horizontal.
            // For example, a drag of (-100, 40) normalizes to about (-0.93, 0.37) and calls
            // LEFTBTN.
            if (currentSwipe.x < 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f)
            {
                LEFTBTN();
            }
            if (currentSwipe.x > 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f)
            {
                RIGHTBTN();
            }
        }
    }
}
