/*
 * Loads the scene whose name matches this clicked object's name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelButtons : MonoBehaviour
{

    private void OnMouseUpAsButton()
    {

        SceneManager.LoadScene(gameObject.name);

    }
}
