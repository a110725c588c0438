using UnityEngine;

public class DotnDestroy : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Keeps the first Audio-tagged object across scene loads. A duplicate from a reloaded
        // scene destroys itself, so music never doubles.
        if (GameObject.FindGameObjectsWithTag("Audio").Length == 1)
        {
            DontDestroyOnLoad(this.gameObject);

        }
        else
        {
            Destroy(gameObject);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Checked every frame so the sound toggle takes effect at once.
        if (PlayerPrefs.GetString("Sound") != "yes")
        {
            gameObject.GetComponent<AudioSource>().Pause();
        }
        else
        {
            gameObject.GetComponent<AudioSource>().UnPause();
        }
    }
}
