using UnityEngine;

public class AdsCount : MonoBehaviour
{
    private static bool GameLoaded;

    // Start is called before the first frame update
    void Start()
    {   if (!GameLoaded) {
            // Starts the ad counter at 1 once a run; the menu's later loads keep it. GameCNTR shows
            // an ad when it reaches 6.
            PlayerPrefs.SetInt("Ads", 1);
        }
        GameLoaded = true;
    }
}
