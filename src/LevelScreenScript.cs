/*
 * Pages through groups of level buttons held in Buntchs, keeping one group active at a time. It
 * loads a level's scene by its number as a name, or the home screen on Escape or Home.
 */
using UnityEngine;

public class LevelScreenScript : MonoBehaviour
{

    public int BuntchNumber;
    public GameObject[] Buntchs;
    // Use this for initialization
    void Start()
    {
       
      
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.Escape))
        {
            Application.LoadLevel("HomeScreen");
        }

    }

    public void LevelSelect(int LevelNumber)
    {
        Application.LoadLevel(string.Empty + LevelNumber);
    }

    public void NextButton()
    {
        // BuntchNumber stays within 0 to 2, so Buntchs needs at least three entries, and presses
        // past either end do nothing.
        if (BuntchNumber < 2)
        {
            Buntchs[BuntchNumber].SetActive(false);
            BuntchNumber++;
            Buntchs[BuntchNumber].SetActive(true);
        }
    }

    public void PrvButton()
    {
        if (BuntchNumber > 0)
        {
            Buntchs[BuntchNumber].SetActive(false);
            BuntchNumber--;
            Buntchs[BuntchNumber].SetActive(true);
        }
    }

    public void HomeButton()
    {
        Application.LoadLevel("HomeScreen");
    }
}
