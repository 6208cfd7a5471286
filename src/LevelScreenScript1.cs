/*
 * Drives a carousel level selector whose cards sit under LevelParent, 8 units apart. Each arrow
 * press slides the parent 8 units and shrinks and dims the old card. It then enlarges the new card
 * to scale 3 and later re-enables only that card's collider. Start restores the card kept in the
 * static LastLevel and greys out an arrow at either end. The arrow coroutine and GoToLevel share
 * inputOn, so one action must finish before another can start.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
public class LevelScreenScript1 : MonoBehaviour {

    public int BuntchNumber;
    public GameObject[] Levels;
    public int currntLevel;
    public Transform LevelParent;
    /// <summary>
    /// Being static, this value outlives scene loads, so returning to this scene reopens on the
    /// card stored by LevelSelect.
    /// </summary>
    public static int LastLevel=0;
	// Use this for initialization
	void Start ()
    {
        inputOn = true;
        // Only LastLevel's card is enlarged, recoloured and made clickable here; the other cards
        // keep the state they have in the scene.
        Levels[LastLevel].transform.localScale = new Vector3(3, 3, 1);
        Levels[LastLevel].GetComponent<Collider>().enabled = true;
        Levels[LastLevel].GetComponent<SpriteRenderer>().color = OriginalColor;
        currntLevel = LastLevel;

        // Example: LastLevel 3 puts the parent at x = -24, which brings card 3 to where card 0
        // sits, matching the 8-unit step the arrows use.
        LevelParent.position = new Vector3(LastLevel * -8, 0, 0);
        if (currntLevel == 0)
            {
                PrvButton1.GetComponent<SpriteRenderer>().color = lessAlphaColor;
                PrvButton1.GetComponent<Collider>().enabled = false;
                Debug.Log("next dissable");
            }
        if (currntLevel == Levels.Length - 1)
            {
                NextButton1.GetComponent<SpriteRenderer>().color = lessAlphaColor;
                NextButton1.GetComponent<Collider>().enabled = false;
                Debug.Log("next dissable");
            }
    }
    bool inputOn = false;
	// Update is called once per frame
	void Update () 
    {
        if (Input.GetKey(KeyCode.Escape))
        {
            Application.LoadLevel("HomeScreen");
        }
	}
    public GameObject NextButton1;
    public GameObject PrvButton1;
    public void LevelSelect(int LevelNumber)
    {
        LastLevel = currntLevel;
        // The build index is LevelNumber + 2, so level 0 loads index 2; HomeButton loads index 1.
        StartCoroutine(GoToLevel(LevelNumber+2));

        
    }

    public void NextButton()
    {
        if (inputOn == true)
        StartCoroutine(ButtonManager(1));
    }

    public void PrvButton()
    {
        if (inputOn == true)
        StartCoroutine(ButtonManager(2));
    }
    public float LevelMoveSpeed = 0.3f;
    Color lessAlphaColor = new Color(1,1,1,0.5f);
    Color OriginalColor = new Color(1,1,1,1);
    /// <summary>
    /// inputOn blocks further arrow presses until the slide ends. The focused card's collider is
    /// only switched on again after the tween time plus 0.1 s, so it can't be tapped while still
    /// moving.
    /// </summary>
    IEnumerator ButtonManager(int index)
    {
        inputOn = false;
       
        SoundManager.instanse.PlayButtonSound(SoundClips.instanse.buttonClick2);
        if (index == 1)
        {
            // The Next arrow is set for the card that will be current after the move. Example:
            // with 6 cards, moving from index 4 to the last card, 5, greys out Next.
            if (currntLevel == Levels.Length - 2)
            {
                NextButton1.GetComponent<SpriteRenderer>().color = lessAlphaColor;
                NextButton1.GetComponent<Collider>().enabled =false;
                Debug.Log("next dissable");
            }
            else
            {
                NextButton1.GetComponent<SpriteRenderer>().color = OriginalColor;
                NextButton1.GetComponent<Collider>().enabled = true;
            }

            PrvButton1.GetComponent<SpriteRenderer>().color = OriginalColor;
            PrvButton1.GetComponent<Collider>().enabled = true;
          
            
            
            // This guard keeps currntLevel inside the array on top of the arrow being disabled at
            // the end.
            if (currntLevel < Levels.Length - 1)
            {
                Levels[currntLevel].transform.DOScale(Vector3.one, LevelMoveSpeed);
                Levels[currntLevel].GetComponent<Collider>().enabled = false;
                Levels[currntLevel].GetComponent<SpriteRenderer>().color = lessAlphaColor;
                // The target x is read from the current position, which is only right once the
                // previous slide has ended; inputOn keeps presses from overlapping.
                LevelParent.DOMoveX(LevelParent.position.x - 8, LevelMoveSpeed);
                currntLevel++;
                
                Levels[currntLevel].transform.DOScale(new Vector3(3, 3, 1), LevelMoveSpeed);
                Levels[currntLevel].GetComponent<SpriteRenderer>().color = OriginalColor;

                yield return new WaitForSeconds(LevelMoveSpeed+0.1f);
                Levels[currntLevel].GetComponent<Collider>().enabled = true;
            }
        }
        else if (index == 2)
        {
            // This mirrors the Next case: moving from card 1 lands on card 0, so the Prev arrow is
            // greyed and disabled.
            if (currntLevel == 1)
            {
                PrvButton1.GetComponent<SpriteRenderer>().color = lessAlphaColor;
                PrvButton1.GetComponent<Collider>().enabled = false;
                Debug.Log("next dissable");
            }
            else
            {
                PrvButton1.GetComponent<SpriteRenderer>().color = OriginalColor;
                PrvButton1.GetComponent<Collider>().enabled = true;
              
            }
            NextButton1.GetComponent<SpriteRenderer>().color = OriginalColor;
            NextButton1.GetComponent<Collider>().enabled = true;
            
            if (currntLevel > 0)
            {
                Levels[currntLevel].transform.DOScale(Vector3.one, LevelMoveSpeed);
                Levels[currntLevel].GetComponent<SpriteRenderer>().color = lessAlphaColor;
                Levels[currntLevel].GetComponent<Collider>().enabled = false;

                LevelParent.DOMoveX(LevelParent.position.x + 8, LevelMoveSpeed);
                currntLevel--;
                Levels[currntLevel].transform.DOScale(new Vector3(3, 3, 1), 0.5f);
                Levels[currntLevel].GetComponent<SpriteRenderer>().color = OriginalColor;
                yield return new WaitForSeconds(LevelMoveSpeed+0.1f);
                Levels[currntLevel].GetComponent<Collider>().enabled = true;
              
            }
        }
        // Every path reaches this line, including a press the bounds check turned away, so the
        // arrows are always unlocked again.
        inputOn = true;
    }

    public void HomeButton()
    {
        StartCoroutine(GoToLevel(1));
    }

    /// <summary>
    /// The ad call runs on every press, while the inputOn guard stops a second press from starting
    /// another load during the 0.5 s wait.
    /// </summary>
    IEnumerator GoToLevel(int index)
    {
        AdMobScript._instanse.ShowIntertitsal();
        if (inputOn == true)
        {
            inputOn = false;
            SoundManager.instanse.PlayButtonSound(SoundClips.instanse.buttonClick2);
            yield return new WaitForSeconds(0.5f);
            inputOn = true;
            Application.LoadLevel(index);
        }
        yield return new WaitForSeconds(0);
    }
}
