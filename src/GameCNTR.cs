/*
 * Places the four arrow buttons on shuffled spots and shows an ad after enough level endings.
 * Awake draws four different entries from positions. Start names the prefab before each
 * Instantiate so that every copy carries the name Arrows switches on. Update watches the Ads count
 * that Timer and TriggerScript raise on each loss or win.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;

public class GameCNTR : MonoBehaviour
{
    public List<Vector3> positions = new List<Vector3>(4);


    public GameObject Arrow;
    Vector3 pos1;
    Vector3 pos2;
    Vector3 pos3;
    Vector3 pos4;
    static bool AdShown;
    int i = 0;



    void Awake()
    {
        // Each draw removes the picked entry so the next arrow lands elsewhere. The list needs at
        // least four entries, and Random.Range's exclusive upper bound keeps each index in range.
        pos1 = positions[Random.Range(0, positions.Count)];
        positions.Remove(pos1);
        pos2 = positions[Random.Range(0, positions.Count)];
        positions.Remove(pos2);
        pos3 = positions[Random.Range(0, positions.Count)];
        positions.Remove(pos3);
        pos4 = positions[Random.Range(0, positions.Count)];
    }

    // Start is called before the first frame update
    void Start()
    {
        // Raises a missing or zero count to 1, so the modulo test in Update does not fire on 0,
        // since 0 % 6 is 0.
        if (PlayerPrefs.GetInt("Ads") <= 1)
        {
            PlayerPrefs.SetInt("Ads", 1);
        }

        if (PlayerPrefs.GetString("NoAds") != "yes")
        {
            if (Advertisement.isSupported)
            {
                Advertisement.Initialize("YOUR_GAME_ID", false);
            }
            else
            {
                Debug.Log("Platform is not supported");

            }
        }
        // The rotations turn copies from the up orientation to down (180), right (270) and left
        // (90) about the z axis.
        Arrow.transform.name = "ArrowUp";
        Instantiate(Arrow, pos1, Quaternion.identity);
        Arrow.transform.name = "ArrowDown";
        Instantiate(Arrow, pos2, Quaternion.AngleAxis(180, Vector3.forward));
        Arrow.transform.name = "ArrowRight";
        Instantiate(Arrow, pos3, Quaternion.AngleAxis(270, Vector3.forward));
        Arrow.transform.name = "ArrowLeft";
        Instantiate(Arrow, pos4, Quaternion.AngleAxis(90, Vector3.forward));


    }
    // Update is called once per frame

    void Update()
    {
        if (PlayerPrefs.GetString("NoAds") != "yes")
        {
            // A multiple of 6 (five level endings after starting at 1) sets the flag and resets
            // the count to 1. The flag is static, so the ad can still show in a later scene once
            // the service is ready.
            if (PlayerPrefs.GetInt("Ads") % 6 == 0)
            {
                AdShown = true;
                PlayerPrefs.SetInt("Ads", 1);
            }
            if (Advertisement.IsReady() && AdShown)
            {
                AdShown = false;
                Advertisement.Show();
            }
        }
    }
}
