/*
 * Counts a level's time limit down once per second and shows the loss canvas at zero. Awake
 * adjusts the inspector time for difficulty, and count restarts itself through Start after each
 * second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour
{
    public int time;
    public Text timer;
    public GameObject canLose;
    private void Awake()
    {
        // Medium adds 6 seconds to the inspector value and Easy replaces it with 50. Hard or an
        // unset value keeps it.
        if (PlayerPrefs.GetString("DifficultyLevel") == "Medium")
        {
            time += 6;
        }
        else if (PlayerPrefs.GetString("DifficultyLevel") == "Easy")
        {
            time = 50;
        }
    }
    void Start()
    {
        StartCoroutine(count());
    }


    IEnumerator count()
    {
        if (time > 0)
        {
            timer.text = time.ToString();
            yield return new WaitForSeconds(1);
            time -= 1;
            timer.text = time.ToString();
            // Starts a fresh coroutine for the next second, so only one tick runs at a time.
            Start();
        }
        else
        {
            playerLose();
        }

    }
    void playerLose()
    {
        canLose.SetActive(true);
        // Counts this loss toward the ad total that GameCNTR checks.
        PlayerPrefs.SetInt("Ads", PlayerPrefs.GetInt("Ads") + 1);
        Time.timeScale = 0.000000001f;
    }
}
