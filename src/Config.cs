/*
 * Shows and flips the sound and music flags stored in PlayerPrefs, and its button handlers switch
 * to the menu or configuration scenes. Update rewrites both button labels every frame, so a toggle
 * appears on the next frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class Config : MonoBehaviour {
    public Button btnSound;
    public Button btnMusic;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

        // Any stored value other than 1, including an unset key, reads as NO.
        if (PlayerPrefs.GetInt("SoundLevel") == 1) {
            Text TextSound = btnSound.GetComponentInChildren<Text>();
            TextSound.text = "SOUND: YES";
        }
        else {
            Text TextSound = btnSound.GetComponentInChildren<Text>();
            TextSound.text = "SOUND: NO";
        }


        if (PlayerPrefs.GetInt("MusicLevel") == 1)
        {
            Text TextMusic = btnMusic.GetComponentInChildren<Text>();
            TextMusic.text = "MUSIC: YES";
        }
        else
        {
            Text TextMusic = btnMusic.GetComponentInChildren<Text>();
            TextMusic.text = "MUSIC: NO";
        }

    }

    public void VoltarMenu() {

        Debug.Log("Teste");
        // Leaves the configuration screen through LevelManager, while the other handlers load
        // scenes with SceneManager.
        LevelManager.Load("menu");
    }



    /// <summary>
    /// Flips 1 to 0 and any other value to 1.
    /// </summary>
    public void toggleSound() {
        if (PlayerPrefs.GetInt("SoundLevel") == 1)
            PlayerPrefs.SetInt("SoundLevel", 0);
        else
            PlayerPrefs.SetInt("SoundLevel", 1);
    }

    public void toggleMusic()
    {
        if (PlayerPrefs.GetInt("MusicLevel") == 1)
            PlayerPrefs.SetInt("MusicLevel", 0);
        else
            PlayerPrefs.SetInt("MusicLevel", 1);
    }


    public void toggleNoob()
    {
        SceneManager.LoadScene("gameModeConfig");
    }

    public void toggleController()
    {
        SceneManager.LoadScene("controllerConfig");
    }


}
