/*
 * Plays a case-solving scene in two stages. MainButtonClick opens a panel and slides two boxes in.
 * ChouseRight with index 0 shows "Right" and flies each dragObject to its posObjects slot, while
 * any other index shows "Wrong" and the fail panel. The player then drags objects named with
 * "pepar_"; one brought within 1 unit of blankObject is swapped for the matching SetObject. After
 * five such drops, WinAnimation plays the jail sequence and shows the completion UI.
 */
using UnityEngine;
using System.Collections;
using DG;
using DG.Tweening;
using System.Collections.Generic;
public class Script1 : MonoBehaviour {


    public GameObject MainButton,Panel;
    public GameObject blankObject;
    public Transform Box1, Box2;
    public TextMesh TextAnswer;
    /// <summary>
    /// dragObject, posObjects and SetObject are matched by index, so entry i of each must describe
    /// the same item.
    /// </summary>
    public Transform[] dragObject;
    public Transform[] posObjects;

    private RaycastHit hit;
    private Ray ray;
    private bool isDrag = false;
    bool inputOn;
    string HitObjectName;
    private Transform dragObj;
    public Transform jail;
    public GameObject[] SetObject;
    public Transform caseFailParent;
    public Transform tranChar1, tranChar2;
    public GameObject LevelCompliteUi;
    Vector3 curPosition;
    int activeCount = 0;
    Color tempColor;
	// Use this for initialization
	void Start () 
    {
        MainButton.transform.DOMoveX(0, 0.3f);
        inputOn = true;
	}
	
	// Update is called once per frame
	void Update () 
    {
        // inputOn is false while a drop or a snap-back is being handled, and all input is ignored
        // until it is turned back on.
        if (inputOn == false)
            return;
        if (Input.GetMouseButtonDown(0))
        {
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray,out hit))
            {
                HitObjectName = hit.collider.name;
                // Only colliders whose name starts with pepar_ begin a drag; any other hit is
                // ignored.
                if(HitObjectName.StartsWith("pepar_"))
                {
                    dragObj=hit.collider.gameObject.transform;
                    isDrag = true;
                    SoundManager.instanse.PlayButtonSound(SoundClips.instanse.buttonClick2);
                }
            }
        }
        else if(Input.GetMouseButtonUp(0))
        {
            // Every release starts Reposition, which returns a held object to its slot or, with
            // nothing held, just clears dragObj.
            isDrag = false;
            StartCoroutine(Reposition());
        }
        

        if (isDrag == true)
        {
            curPosition =  Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // z is fixed at -4.5, so the dragged item keeps one depth whatever the camera returns.
            curPosition.z = -4.5f;
            dragObj.position = curPosition;
            // The drop happens as soon as the item comes within 1 world unit of blankObject,
            // without waiting for release.
            if (Vector3.Distance(dragObj.position, blankObject.transform.position) < 1)
            { 
               
                isDrag = false;
                inputOn = false;
                ActiveSetObject();
            }

        }

	}

    void ActiveSetObject()
    {
        // The placed item is matched by name, then hidden, and the SetObject at the same index is
        // shown.
        for (int i = 0; i < dragObject.Length; i++)
        {
            if (dragObj.name.Equals(dragObject[i].name))
            {
                dragObject[i].gameObject.SetActive(false);
                SetObject[i].SetActive(true);
                break;
            }

        }
        activeCount++;
        // The fifth drop starts WinAnimation, whatever the length of dragObject.
        if (activeCount == 5)
        {
            StartCoroutine(WinAnimation());
        }
        inputOn = true;
    }

    public void MainButtonClick()
    {
   
        MainButton.SetActive(false);

        SoundManager.instanse.PlayButtonSound(SoundClips.instanse.buttonClick2);
     
        Panel.SetActive(true);
         StartCoroutine(PanelAnimation());
    }

    IEnumerator PanelAnimation()
    {
        Panel.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        Box1.DOMoveX(-2.5f, 0.5f);
        Box2.DOMoveX(2.5f, 0.5f);
        yield return new WaitForSeconds(0.5f);
        Box1.GetComponent<Collider>().enabled = true;
        Box2.GetComponent<Collider>().enabled = true;
    }

    public void ChouseRight(int index)
    {
        // Both box colliders are switched off first, so only the first pick counts.
        Box1.GetComponent<Collider>().enabled = false;
        Box2.GetComponent<Collider>().enabled = false;
      
        SoundManager.instanse.PlayButtonSound(SoundClips.instanse.buttonClick2);

        if (index == 0)
        {
            Debug.Log("Right");
            TextAnswer.text = "Right";
            StartCoroutine(ObjectAnimation());
        }
        else
        {
            TextAnswer.text = "Wrong";
            StartCoroutine(Wrong());
        }
        
    }

    IEnumerator ObjectAnimation()
    {
        tempColor = TextAnswer.color;
        TextAnswer.transform.localScale = Vector3.zero;
        TextAnswer.text = "Right";
        TextAnswer.transform.DOScale(new Vector3(0.14f,0.14f,1), 0.5f);
        yield return new WaitForSeconds(0.7f);
        // The label's alpha drops by 0.1 every 0.05 s, from 1 down to about 0.1, over roughly half
        // a second, and then the label is hidden.
        float fade = 1;
        while (fade > 0)
        {
            tempColor.a = fade;
            TextAnswer.color = tempColor;
            yield return new WaitForSeconds(0.05f);
            fade -= 0.1f;
        }
        TextAnswer.gameObject.SetActive(false);
        blankObject.SetActive(true);
        Box2.gameObject.SetActive(false);
       
        yield return new WaitForSeconds(0.1f);
        // Items leave 0.1 s apart, each flying for 0.5 s, and their colliders are switched on once
        // every item has started moving.
        for (int i = 0; i < dragObject.Length; i++)
        {
            dragObject[i].DOMove(posObjects[i].position, 0.5f);
            yield return new WaitForSeconds(0.1f);
        }
        for (int i = 0; i < dragObject.Length; i++)
        {
            dragObject[i].GetComponent<Collider>().enabled = true;
        }
    }

    IEnumerator Wrong()
    {
        tempColor = TextAnswer.color;
        TextAnswer.transform.localScale = Vector3.zero;
        TextAnswer.text = "Wrong";
        TextAnswer.transform.DOScale(new Vector3(0.14f, 0.14f, 1), 0.5f);
        yield return new WaitForSeconds(0.7f);
        float fade = 1;
        while (fade > 0)
        {
            tempColor.a = fade;
            TextAnswer.color = tempColor;
            yield return new WaitForSeconds(0.05f);
            fade -= 0.1f;
        }
        TextAnswer.gameObject.SetActive(false);
        // The boxes slide off to x = ±14, then the fail panel grows from zero to full scale.
        Box1.DOMoveX(-14, 0.5f);
        Box2.DOMoveX(14, 0.5f);
        yield return new WaitForSeconds(0.5f);
        caseFailParent.gameObject.SetActive(true);
        caseFailParent.localScale = Vector3.zero;
        caseFailParent.DOScale(Vector3.one, 0.5f);
    }

    IEnumerator WinAnimation()
    {
        yield return new WaitForSeconds(0.2f);
        blankObject.transform.DOScale(Vector3.zero,0.5f);
        yield return new WaitForSeconds(0.5f);
        // Each wait matches the tween before it, so the steps play one after another, and sound
        // volume goes back to 1 before the jail sound.
        Box1.DOMoveX(2.5f, 0.5f);
        yield return new WaitForSeconds(0.5f);
        jail.DOMove(new Vector3(2.5f, 0, -5), 0.5f);
        SoundManager.instanse.Sfx.volume = 1;
        yield return new WaitForSeconds(0.45f);
        SoundManager.instanse.PlayOtherSound(SoundClips.instanse.jailSound);
        // Random.Range(0, 2) returns 0 or 1, so each character animation is picked about half the
        // time.
        if (Random.Range(0, 2) == 1)
            tranChar1.DOMoveY(0, 0.5f);
        else
            tranChar2.DOMoveX(-3.75f, 0.5f);
        Debug.Log("Level Complited");
        yield return new WaitForSeconds(2);
        LevelCompliteUi.SetActive(true);
    }

    public void RateUs()
    {


        string InstalURL = "market://details?id=com.elvevia.criminalinvestigationagent";


        string popupMessage = "If you enjoy Criminal Investigation Agent, please take a moment to rate it. Thanks for your support!";
        SoundManager.instanse.PlayButtonSound(SoundClips.instanse.buttonClick2);
        Debug.Log("please Rate US");
        AndroidRateUsPopUp.Create(
                        "Rate Us", popupMessage, InstalURL);
    }
    IEnumerator Reposition()
    {
        // Input stays off while the object flies back over 0.2 s. The loop runs over
        // posObjects.Length, so dragObject must be at least that long.
        inputOn = false;
        if (dragObj != null)
        {

            for (int i = 0; i < posObjects.Length; i++)
            {
                if (dragObject[i].name.Equals(dragObj.name))
                {
                    dragObject[i].DOMove(posObjects[i].position, 0.2f);
                       yield return new WaitForSeconds(0.2f);
                }
            }
        }
        inputOn = true;
        dragObj = null;
    }

    public void RetertButton()
    {
        AdMobScript._instanse.ShowIntertitsal();
        Application.LoadLevel(Application.loadedLevel);
       
    }
    public void LevelButton()
    {
        AdMobScript._instanse.ShowIntertitsal();
        Application.LoadLevel("LevelScreen1");
    }
}
