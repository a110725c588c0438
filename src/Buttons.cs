/*
 * Drives the menu, pause and end-of-level buttons from one script that is shared by many objects,
 * with each object's name choosing what it does. Start restores the difficulty and sound labels
 * from PlayerPrefs and writes a default when the stored value is missing. A click switches
 * canvases, loads scenes, pauses or resumes through the time scale, or cycles the stored
 * difficulty and sound settings, which Timer and DotnDestroy read.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Buttons : MonoBehaviour
{
    public GameObject Sound;
    public GameObject SoundText;
    public GameObject MainCan;
    public GameObject Images;
    public GameObject LevelsPacksCan;
    public GameObject FirstLevelPackCan;
    public GameObject SecondLevelPackCan;
    public GameObject pauseCan;
    public GameObject Ball;
    public GameObject pauseIMG;
    public GameObject DifficultyLevel;
    public float Speed;
    int LevName;

    GameObject arrow1;
    GameObject arrow2;
    GameObject arrow3;
    GameObject arrow4;
    // Start is called before the first frame update
    void Start()
    {

        // Normalizes the stored difficulty. A known value is written back and shown, and a missing
        // or unknown value becomes Easy.
        if (gameObject.name == "DifficultyLevel")
        {

            if (PlayerPrefs.GetString("DifficultyLevel") == "Easy")
            {
                PlayerPrefs.SetString("DifficultyLevel", "Easy");
                DifficultyLevel.GetComponent<Text>().text = "Difficulty level: Easy";
            }
            else if (PlayerPrefs.GetString("DifficultyLevel") == "Medium")
            {
                PlayerPrefs.SetString("DifficultyLevel", "Medium");
                DifficultyLevel.GetComponent<Text>().text = "Difficulty level: Medium";
            }
            else if (PlayerPrefs.GetString("DifficultyLevel") == "Hard")
            {
                PlayerPrefs.SetString("DifficultyLevel", "Hard");
                DifficultyLevel.GetComponent<Text>().text = "Difficulty level: Hard";
            }
            else
            {

                PlayerPrefs.SetString("DifficultyLevel", "Easy");
                DifficultyLevel.GetComponent<Text>().text = "Difficulty level: Easy";
            }
        }


        // Anything other than yes or no, including a missing key, is stored as yes. DotnDestroy
        // reads this setting each frame to pause or resume the music.
        if (gameObject.name == "Sound")
        {
            if (PlayerPrefs.GetString("Sound") == "yes")
            {
                PlayerPrefs.SetString("Sound", "yes");
                SoundText.GetComponent<Text>().text = "Sound on";
            }
            else if (PlayerPrefs.GetString("Sound") == "no")
            {
                PlayerPrefs.SetString("Sound", "no");
                SoundText.GetComponent<Text>().text = "Sound off";
            }
            else
            {
                PlayerPrefs.SetString("Sound", "yes");
                SoundText.GetComponent<Text>().text = "Sound on";
            }
            Ball = GameObject.Find("Ball");
        }


    }
    /// <summary>
    /// Unity calls this when the mouse is released over the same collider it was pressed on, so
    /// each button needs a collider. An unmatched name does nothing.
    /// </summary>
    private void OnMouseUpAsButton()
    {
        switch (gameObject.name)
        {

            // Swaps the main menu for the level-pack canvas; ArrowGoToMainMenu reverses these
            // three calls.
            case "Play":
                MainCan.SetActive(false);
                LevelsPacksCan.SetActive(true);
                Images.SetActive(false);
                break;
            case "Rate":
                {
                    Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.exit");
                    break;
                }
            case "Sound":

                // Tests for "not no" rather than "yes", so an unset value counts as on and the
                // first click turns sound off.
                if (PlayerPrefs.GetString("Sound") != "no")
                {
                    PlayerPrefs.SetString("Sound", "no");
                    SoundText.GetComponent<Text>().text = "Sound off";
                }
                else
                {
                    PlayerPrefs.SetString("Sound", "yes");
                    SoundText.GetComponent<Text>().text = "Sound on";
                }
                break;
            case "1pack":
                LevelsPacksCan.SetActive(false);
                FirstLevelPackCan.SetActive(true);
                break;

            case "2pack":
                LevelsPacksCan.SetActive(false);
                SecondLevelPackCan.SetActive(true);
                break;
            case "Home":
                // The time scale is reset because pause, loss and win leave it near zero.
                // LoadScene takes effect after this frame, so the new scene starts at normal
                // speed.
                SceneManager.LoadScene("Main_menu");
                Time.timeScale = 1f;
                break;
            case "Restart":
                SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
                Time.timeScale = 1f;
                break;
            case "NextLevel":
                // Loads the next scene in build order, for example build index 3 to 4.
                SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
                Time.timeScale = 1f;
                break;
            case "ArrowGoToMainMenu":
                LevelsPacksCan.SetActive(false);
                MainCan.SetActive(true);
                Images.SetActive(true);
                break;
            case "ArrowGoToLevelsPacks":
                // Both pack canvases are hidden, since this button has no record of which one is
                // open.
                FirstLevelPackCan.SetActive(false);
                SecondLevelPackCan.SetActive(false);
                LevelsPacksCan.SetActive(true);
                break;
            case "Pause":
                pauseCan.SetActive(true);
                pauseIMG.SetActive(false);
                // The label gets a level suffix only once, and later pauses find "lev" already
                // there. From build index 15 up, the suffix is the index minus 15: index 17 shows
                // lev2. Below 15, the scene's name is used.
                if (GameObject.Find("Text").GetComponent<Text>().text.Contains("lev"))
                {

                }
                else if (SceneManager.GetActiveScene().buildIndex >= 15)
                {
                    GameObject.Find("Text").GetComponent<Text>().text += "  lev" + (SceneManager.GetActiveScene().buildIndex - 15);
                }
                else
                {
                    GameObject.Find("Text").GetComponent<Text>().text += "  lev" + SceneManager.GetActiveScene().name;
                }
                // A tiny but nonzero time scale all but freezes anything scaled by time, such as
                // the arrows' ball movement and Timer's WaitForSeconds.
                Time.timeScale = 0.000000001f;
                break;
            case "resumePlay":
                pauseCan.SetActive(false);
                pauseIMG.SetActive(true);
                Time.timeScale = 1f;
                break;
            case "DifficultyLevel":
                // Cycles Easy, Medium, Hard and back to Easy. Start on this same object has
                // already turned any other value into Easy, so one branch matches.
                if (PlayerPrefs.GetString("DifficultyLevel") == "Easy")
                {
                    PlayerPrefs.SetString("DifficultyLevel", "Medium");
                    DifficultyLevel.GetComponent<Text>().text = "Difficulty level: Medium";
                }
                else if (PlayerPrefs.GetString("DifficultyLevel") == "Medium")
                {
                    PlayerPrefs.SetString("DifficultyLevel", "Hard");
                    DifficultyLevel.GetComponent<Text>().text = "Difficulty level: Hard";
                }
                else if (PlayerPrefs.GetString("DifficultyLevel") == "Hard")
                {
                    PlayerPrefs.SetString("DifficultyLevel", "Easy");
                    DifficultyLevel.GetComponent<Text>().text = "Difficulty level: Easy";
                }
                break;
        }
    }
}
