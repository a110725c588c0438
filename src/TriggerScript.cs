/*
 * Ends a level when something enters this trigger: it shows the win canvas, hides the ball,
 * unlocks the next level and adds to the ad count.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TriggerScript : MonoBehaviour
{
    public GameObject CanWin;
    public GameObject WinImages;
    public GameObject Ball;
    GameObject arrow1;
    GameObject arrow2;
    GameObject arrow3;
    GameObject arrow4;
    string LevelComplete;
    int NumLevelComplete;
    int NumLevelOpen;

    public void OnTriggerEnter2D(Collider2D collision)
    {
        CanWin.SetActive(true);
        WinImages.SetActive(true);

        Ball = GameObject.Find("Ball");
        Ball.SetActive(false);
        LevelComplete = SceneManager.GetActiveScene().name;

        // The scene name is read as the level number: scene 7 stores key 8 as Complete for
        // OpenLevels. A name that is not a number parses as 0 and marks key 1.
        int.TryParse(LevelComplete, out NumLevelComplete);
        NumLevelOpen = NumLevelComplete + 1;
        PlayerPrefs.SetString(NumLevelOpen.ToString(), "Complete");
        PlayerPrefs.SetInt("Ads", PlayerPrefs.GetInt("Ads") + 1);
        Time.timeScale = 0.000000000001f;
    }
}
