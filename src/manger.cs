/*
 * Drives the main menu. On start it sets up the banner ad, plays background music and hides the
 * best-score window. It also shows a continue button when a saved game exists and applies the
 * saved mute state. Buttons start a new game, continue, toggle sound through the offmusic
 * preference or show best scores. Scene changes go to the loading scene after PlayerPrefs entries
 * such as lvlCur are written.
 */
using UnityEngine;
using System.Collections;
using GoogleMobileAds.Api; 

public class manger : MonoBehaviour {
    public UISprite onVolumm, offVolumm;
    public GameObject windowBestcore;
    public GameObject Continiugame;
    public bool restart = true;
    public UILabel bestscore1, bestscore2, bestscore3;
    public GameObject choisePlayer;
    public AudioSource audiobg, audioClick;
    public AudioClip bg, Click;

	// Use this for initialization
	void Start () {
        // The banner is only created while restart is true, but it is shown either way.
        if (restart)
        {
            GoogleMobileAdsScript.CreateBanner();
        }
        GoogleMobileAdsScript.ShowBanner();
        musicbg(bg);
        windowBestcore.SetActive(false);
        // A nonzero intOld[1] entry counts as a saved game in progress.
        if (PlayerPrefs.GetInt("intOld[1]") != 0)
        {
            Continiugame.SetActive(true);
        }
        onVolumm.enabled = true;
        offVolumm.enabled = false;
        // The icons default to sound on; only an offmusic value of 1 switches them to the muted
        // state.
        if (PlayerPrefs.GetInt("offmusic") == 1)
        {
            onVolumm.enabled = false;
            offVolumm.enabled = true;
            audioClick.volume = 0;
            audiobg.volume = 0;
        }
    }

	// Update is called once per frame
	void Update () {

	}
    /* --- Start Game mode loading---  */
    public void startGame()
    {
        restart = false;
        musicclick(Click);
        // A new game resets progress: gocontiniu becomes 1, killHeart 0 and the level 1.
        PlayerPrefs.SetInt("gocontiniu", 1);
        PlayerPrefs.SetInt("killHeart", 0);
        PlayerPrefs.SetInt("lvlCur", 1);
        // The coroutine makes the scene change 0.3 seconds after the click sound starts.
        StartCoroutine(wait());

    }
    /* --- End Game mode loading---  */

    /* --- Start Music mode on/off---  */
    public void onVolum()
    {
        PlayerPrefs.SetInt("offmusic", -1);
        musicclick(Click);
        audioClick.volume = 1;
        audiobg.volume = 1;
        onVolumm.enabled = true;
        offVolumm.enabled = false;
    }
    public void offVolum()
    {
        PlayerPrefs.SetInt("offmusic", 1);
        audioClick.volume = 0;
        audiobg.volume = 0;
        offVolumm.enabled = true;
        onVolumm.enabled = false;
    }
    /* --- End Music mode on/off---  */
    public void Continiu()
    {
        restart = false;
        musicclick(Click);
        // Continuing only goes ahead when gocontiniu is -1, and then lvlCur is set to 100 before
        // loading. With gocontiniu at 1, as startGame leaves it, the button only plays the click.
        if (PlayerPrefs.GetInt("gocontiniu") == -1)
        {
            PlayerPrefs.SetInt("lvlCur", 100);
            Application.LoadLevel("loading");
        }
    }
    public void windowBestscore()
    {
        musicclick(Click);
        windowBestcore.SetActive(true);
        bestscore1.text = string.Empty + PlayerPrefs.GetInt("maxScore1");
        bestscore2.text = string.Empty + PlayerPrefs.GetInt("maxScore2");
        bestscore3.text = string.Empty + PlayerPrefs.GetInt("maxScore3");
    }
    public void endWindowbestscore()
    {
        musicclick(Click);
        windowBestcore.SetActive(false);
    }
    public void musicbg(AudioClip clip)
    {
        audiobg.clip = clip;
        audiobg.Play();
    }
    public void musicclick(AudioClip clip)
    {
        print("da chay");
        audioClick.clip = clip;
        audioClick.Play();
    }
    IEnumerator wait()
    {
        yield return new WaitForSeconds(0.3f);
        Application.LoadLevel("loading");
    }
   
}
