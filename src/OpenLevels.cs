/*
 * Shows a level button as open or locked from the PlayerPrefs key equal to its name, checking
 * every frame so newly unlocked levels appear at once. Start marks level 1 Complete, so the first
 * level is open.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class OpenLevels : MonoBehaviour
{

    public Sprite OpenLevel;
    public Sprite CloseLevel;
    // Start is called before the first frame update
    void Start()
    {
        PlayerPrefs.SetString("1", "Complete");
    }

    // Update is called once per frame
    void Update()
    {
        // Complete means open; TriggerScript writes it for the level after each one that is won.
        if (PlayerPrefs.GetString(name) == "Complete")
        {
            gameObject.GetComponent<Image>().sprite = OpenLevel;
            // Keeps the label's x and y and sets its z to 0. A locked button sets z to 10 and
            // turns its collider off, so it gets no clicks.
            gameObject.GetComponentInChildren<Text>().rectTransform.position = new Vector3(gameObject.GetComponentInChildren<Text>().rectTransform.position.x, gameObject.GetComponentInChildren<Text>().rectTransform.position.y, 0);
            gameObject.GetComponent<Collider2D>().enabled = true;
        }
        else
        {
            gameObject.GetComponent<Image>().sprite = CloseLevel;
            gameObject.GetComponentInChildren<Text>().rectTransform.position = new Vector3(gameObject.GetComponentInChildren<Text>().rectTransform.position.x, gameObject.GetComponentInChildren<Text>().rectTransform.position.y, 10);
            gameObject.GetComponent<Collider2D>().enabled = false;


        }
    }




}
