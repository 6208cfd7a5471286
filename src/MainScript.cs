/*
 * Runs a hidden-object level. A click raycasts into the scene, and a collider whose name starts
 * with "obj" is hidden, counted and marked found by dimming the panel icon of the same name. A
 * countdown fails the level at zero, while the tenth find shows the completion dialog through
 * ObjectAnimation. Both paths set isGameOver, which stops Update. Hints place a particle on the
 * first still-active object, and the dialog buttons leave through GoToLevel, which requests ads
 * and waits half a second before loading by build index.
 */
using UnityEngine;
using System.Collections;
using DG;
using DG.Tweening;
using System.Collections.Generic;
public class MainScript : MonoBehaviour
{

    public ParticleSystem ClickParticle;
    public ParticleSystem HintPArticle;
    public List<string> ObjectToFind;
    public List<GameObject> ListOfObject;
    public GameObject[] panelObjects;
    public float timer = 60f;
    private int objectCounter = 0;
    public Transform PosXForPanel;
    public Transform panelBg;
    public TextMesh TimerText;
    public GameObject BlackBg;
    public GameObject script;
    public TextMesh HintText;
    public TextMesh Timer;
    float countdown = 1.22f;
    int time;
    public GameObject LevelFaileDialog;
    public GameObject LevelCompliteDialog;
    bool isGameOver = false;
    private int hint = 2;
    public Transform panelObjParent;
    private RaycastHit hit;
    private Ray ray;
    string hitObjectName;
    private string url = "https://play.google.com/store/apps/details?id=com.elvevia.criminalinvestigationagent";
    // Use this for initialization
    void Start()
    {
        // Start overwrites Timer and both particle fields with objects found by name, so scene
        // objects with exactly these names must exist.
        Timer = GameObject.Find("Timernew").GetComponent<TextMesh>();
        ClickParticle = GameObject.Find("ParticleComplite").GetComponent<ParticleSystem>();
        HintPArticle = GameObject.Find("HintPArticle").GetComponent<ParticleSystem>();
        HintText.text = string.Empty + hint;
        StartCoroutine(ObjectAnimation(1));
    }

    // Update is called once per frame

    bool isEffectOn = false;
    void Update()
    {
        if (isGameOver == true)
            return;
        // countdown starts at 1.22 and loses about 1/120 per second. The shown count (countdown ×
        // 100, floored) is taken before the frame's loss, so it begins at 122 and drops by roughly
        // one every 1.2 seconds, reaching 0 after about 146 seconds.
        time = Mathf.FloorToInt(countdown * 100);
        Timer.text = "Time : " + time;
        countdown -= 0.008333334f * Time.deltaTime;
        // Checking isEffectOn makes the pulse and the red colour switch on once, even though time
        // stays at 5 for several frames.
        if (time == 5 && isEffectOn == false)
        {
            isEffectOn = true;
            Timer.GetComponent<ScalingScaleOut>().enabled = true;
            Timer.color = Color.red;
        }
        // Because of the flooring, time reaches 0 once countdown falls below 0.01. isGameOver then
        // stops Update, so CaseFailMEthod runs once.
        if (time == 0)
        {
            isGameOver = true;

            CaseFailMEthod();
        }
        if (Input.GetKey(KeyCode.Escape))
        {
            Application.LoadLevel("LevelScreen2");
        }

        if (Input.GetMouseButtonDown(0))
        {
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit))
            {
                // Only colliders named with the obj prefix count. A click that hits no collider at
                // all makes the device vibrate.
                if (hit.collider.name.StartsWith("obj"))
                {
                    hitObjectName = hit.collider.name;
                    Debug.Log("Hit ");
                    // Deactivating the object takes its collider out of later raycasts, so it
                    // can't be counted twice, and ButtonHint's activeSelf check then skips it.
                    hit.collider.gameObject.SetActive(false);
                    ObjectClickAnimation(hit.collider.gameObject);

                }
            }
            else
            {
                Handheld.Vibrate();
            }

        }

        timer = timer - Time.deltaTime;
    }

    void ObjectClickAnimation(GameObject Hit)
    {

        ClickParticle.Stop();
        SoundManager.instanse.PlayButtonSound(SoundClips.instanse.FindObject3);
        ClickParticle.gameObject.SetActive(false);
        ClickParticle.transform.position = Hit.transform.position + new Vector3(0, 0, -1);
        ClickParticle.gameObject.SetActive(true);
        ClickParticle.Play();
        objectCounter++;
        for (int i = 0; i < panelObjects.Length; i++)
        {
            // Panel icons are matched by GameObject name. Each icon must share its name with the
            // scene object it stands for, but objectCounter goes up whether or not an icon
            // matches.
            if (panelObjects[i].name.Equals(Hit.name))
            {
                Debug.Log("Index Find");
                panelObjects[i].GetComponent<Renderer>().material.color = new Color(1, 1, 1, 0.5f);
            }
        }
        // At five finds, the names of ListOfObject entries from index 5 on are copied into
        // ObjectToFind from slot 0. Example: with 10 objects, entries 5 to 9 go into slots 0 to 4,
        // so ObjectToFind needs at least Count - 5 slots.
        if (objectCounter == 5)
        {
            StartCoroutine(ObjectAnimation(2));
            for (int i = 5; i < ListOfObject.Count; i++)
            {
                ObjectToFind[i - 5] = ListOfObject[i].name;
                 AdMobScript._instanse.ShowIntertitsal();
            }
           
        }
        // On the tenth find, ObjectAnimation(3) shows the completion dialog about 0.45 s later and
        // sets isGameOver then, so the timer keeps running until that point.
        if (objectCounter == 10)
        {
            StartCoroutine(ObjectAnimation(3));
            AdMobScript._instanse.ShowIntertitsal();
        }
    }

    IEnumerator ObjectAnimation(int index)
    {
        yield return new WaitForSeconds(0.05f);
        if (index == 1)
        {
            Debug.Log("First Anmation");
            yield return new WaitForSeconds(0.1f);
        }
        else if (index == 2)
        {

        }
        else if (index == 3)
        {
            yield return new WaitForSeconds(0.4f);
            LevelCompliteDialog.SetActive(true);
            isGameOver = true;
        }
        yield return new WaitForSeconds(0.1f);

    }

    public void RetertButton()
    {
        // Application.loadedLevel is the current build index, so this reloads the level, and
        // NextLevelButton adds 1 to load the next scene in build order.
        StartCoroutine(GoToLevel(Application.loadedLevel));

    }
    public void LevelButton()
    {
        StartCoroutine(GoToLevel(2));
    }
    public void NextLevelButton()
    {
        StartCoroutine(GoToLevel(Application.loadedLevel + 1));

    }
    public void ButtonHint()
    {
        Debug.Log("Hint :");
        // With no hints left, the press does nothing, not even the sound.
        if (hint == 0)
        {
            Debug.Log("Please Check Hint IS Zero");
            return;
        }
        SoundManager.instanse.PlayButtonSound(SoundClips.instanse.FindObject1);

        // List order decides which object the hint points at: the first entry that is still
        // active.
        for (int i = 0; i < ListOfObject.Count; i++)
        {

            if (ListOfObject[i].activeSelf == true)
            {
               
                HintPArticle.Stop();
                HintPArticle.gameObject.SetActive(false);
                HintPArticle.transform.position = ListOfObject[i].transform.position + new Vector3(0, 0, -1);
                HintPArticle.gameObject.SetActive(true);
                HintPArticle.Play();
                break;
            }
        }
        hint--;
        HintText.text = string.Empty + hint;
    }
    public void CaseFailMEthod()
    {
        LevelFaileDialog.SetActive(true);
    }
    IEnumerator GoToLevel(int index)
    {
        Debug.Log("Level index " + index);
        // Sound effect volume drops to 0.35 before the click; Script1's win sequence sets it back
        // to 1.
        SoundManager.instanse.Sfx.volume = 0.35f;
        AdMobScript._instanse.ShowIntertitsal();
        AdMobScript._instanse.ShowIntertitsal();
        SoundManager.instanse.PlayButtonSound(SoundClips.instanse.buttonClick3);
        yield return new WaitForSeconds(0.5f);
        Application.LoadLevel(index);
    }
    public void ShareButton()
    {
        AndroidSocialGate.StartShareIntent(
          "Share it With Your Frinds", "Let's Solve  The Criminal Case  \n"
           + url + "#ElveVia  #CriminalCase  #CriminalInvestigationAgent", string.Empty);
        SoundManager.instanse.PlayButtonSound(SoundClips.instanse.buttonClick2);
        Debug.Log("share");

    }
    IEnumerator ShowAds()
    {
        // For as long as this coroutine runs, it requests an interstitial every 40 seconds.
        while (true)
        {
            yield return new WaitForSeconds(40);
            AdMobScript._instanse.ShowIntertitsal();
        }
    }



}
