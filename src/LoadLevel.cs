/*
 * Sets up a level-select button that shows its object name, stays locked until the previous race
 * is won, and loads its race scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LoadLevel : MonoBehaviour {

    public Text LevelText;
    public int LevelNumber;
    public int PreviousNumber;

	void Start ()
    {
        PreviousNumber = LevelNumber - 1;

        LevelText.text = gameObject.name;

        // For example, LevelNumber 3 reads the key Race2Unlocked.
        if(PlayerPrefs.GetInt("Race" + PreviousNumber + "Unlocked") == 0 && gameObject.name != "1")
        {
            gameObject.GetComponent<Button>().interactable = false;
        }
	}

    public void LoadLevelButton()
    {
        SceneManager.LoadScene("Race" + LevelNumber);
    }
}
