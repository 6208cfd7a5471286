/*
 * Runs the home screen. Start launches an endless coroutine that punch-scales a random one of the
 * first four Buttons every 1.2 to 2 seconds. Button handlers play a click sound, then share,
 * toggle sound, open store pages or show a rate popup. Play requests an interstitial ad, waits
 * half a second and loads the level screen, and Update quits the app on the second Escape press.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
public class HomeScreenScript : MonoBehaviour {

    /// <summary>
    /// This count is never reset, so the second Escape press quits no matter how long after the
    /// first it comes.
    /// </summary>
    private int exitCount = 0;
    public Transform[] Buttons;
    int randomIndex;
    private string url = "https://play.google.com/store/apps/details?id=com.elvevia.criminalinvestigationagent";
	// Use this for initialization
	void Start () {
        StartCoroutine(Effect());
	}
	
	// Update is called once per frame
	void Update () {
	    if(Input.GetKeyDown(KeyCode.Escape))
        {
            exitCount++;
            if (exitCount == 2)
            {
                Debug.Log("quit");
                Application.Quit();
            }
        }

	}

    public void PlayButton()
    {
        Debug.Log("Play");
        StartCoroutine(GoToLevel());
    }
    public void ShareButton()
    {

        AndroidSocialGate.StartShareIntent(
          "Share it With Your Frinds", "Let's Solve  The Criminal Case  \n"
           + url + "#ElveVia  #CriminalCase  #CriminalInvestigationAgent", string.Empty);
        SoundManager.instanse.PlayButtonSound(SoundClips.instanse.buttonClick2);
        Debug.Log("share");
    }
    public void SoundButton()
    {
        SoundManager.instanse.PlayButtonSound(SoundClips.instanse.buttonClick2);
        SoundManager.instanse.toggleSoundOnOff();
        Debug.Log("Sound");
    }
    public void RateUs()
    {


        string InstalURL = "market://details?id=com.elvevia.criminalinvestigationagent";


        string popupMessage = "If you enjoy Criminal Investigation Agent, please take a moment to rate it. Thanks for your support!";
        SoundManager.instanse.PlayButtonSound(SoundClips.instanse.buttonClick2);
        Debug.Log("please Rate US");
        // Only creating the popup shows it.
        AndroidRateUsPopUp.Create(
                        "Rate Us", popupMessage, InstalURL);
    }
    public void RateButton()
    {


        Application.OpenURL(url);


        Debug.Log("Rate");
      
    }
    IEnumerator GoToLevel()
    {
        AdMobScript._instanse.ShowIntertitsal();
        SoundManager.instanse.PlayButtonSound(SoundClips.instanse.buttonClick3);
        // The half-second wait gives the click sound time to play before LoadLevel replaces this
        // scene.
        yield return new WaitForSeconds(0.5f);
        Application.LoadLevel("LevelScreen2");
    }

    IEnumerator Effect()
    {
       
        while(true)
        {
            // The integer form of Random.Range excludes its upper bound, so the index is 0 to 3
            // and Buttons needs at least four entries.
            randomIndex = Random.Range(0, 4);
            // The punch grows x and y by 0.4 for one second with 10 vibrations. The next wait is
            // at least 1.2 s, so each punch has ended before the next one starts.
            Buttons[randomIndex].DOPunchScale(new Vector3(0.4f,0.4f,1),1,10,1);
            yield return new WaitForSeconds(Random.Range(1.2f,2f));
        }

     }

    public void ButtonMoreGames()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=ElveVia");
    }
}
