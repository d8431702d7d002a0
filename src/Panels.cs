/*
 * Shows the win or lose panel once a race ends, using the static flags the level manager sets.
 * After a 1.3 second delay it shows an interstitial ad, hides the driving controls and timer found
 * by name at start, and then shows the panel. Winning also saves an unlock key that the
 * level-select buttons read. The button handlers load the next level, restart the level, or return
 * to the menu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Panels : MonoBehaviour {

    public GameObject WinPanel;
    public GameObject LosePanel;

    public GameObject TL;
    public GameObject TR;
    public GameObject GP;
    public GameObject BP;
    public GameObject TT;

    public int doOnce;

	// Use this for initialization
	void Start ()
    {
        AdmobAd.Instance().LoadInterstitialAd(true);

        TL = GameObject.Find("TurnLeft");
        TR = GameObject.Find("TurnRight");
        GP = GameObject.Find("GasPedal");
        BP = GameObject.Find("BrakePedal");
        TT = GameObject.Find("TimerText");
    }
	
	// Update is called once per frame
	void Update ()
    {
		// doOnce lets only one ending run, and if both flags are set, the win is checked first.
		if(LevelManager.RaceFinished && doOnce == 0)
        {
            doOnce = 1;
            StartCoroutine(RaceWon());
        }
        if(LevelManager.TimeUp && doOnce == 0)
        {
            doOnce = 1;
            StartCoroutine(RaceFailed());
        }
	}

    IEnumerator RaceWon()
    {
        // For example, winning scene Race2 saves Race2Unlocked, which unlocks level 3.
        PlayerPrefs.SetInt(SceneManager.GetActiveScene().name + "Unlocked",1);
        yield return new WaitForSeconds(1.3f);
        AdmobAd.Instance().ShowInterstitialAd();

        TL.SetActive(false);
        TR.SetActive(false);
        GP.SetActive(false);
        BP.SetActive(false);
        TT.SetActive(false);


        WinPanel.SetActive(true);
    }


    IEnumerator RaceFailed()
    {
        yield return new WaitForSeconds(1.3f);
        AdmobAd.Instance().ShowInterstitialAd();

        TL.SetActive(false);
        TR.SetActive(false);
        GP.SetActive(false);
        BP.SetActive(false);
        TT.SetActive(false);

        LosePanel.SetActive(true);
    }


    public void NextLevel()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }

    public void RestartLevel()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    public void ToMenu()
    {
        SceneManager.LoadScene("Menu");
    }
}
