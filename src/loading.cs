/*
 * Runs a timed loading screen. It requests an interstitial ad, then plays music, muted or not by
 * the saved setting. A slider fills over totalt seconds, and then the ad is shown and the game
 * scene loads.
 */
using UnityEngine;
using System.Collections;
using GoogleMobileAds.Api; 

public class loading : MonoBehaviour {
    public float t = 0;
	public float totalt;
	public AudioSource audioo;
	public AudioClip clip;
	public UISlider load;
	private bool started = false;
	// Use this for initialization
	void Start () {
        GoogleMobileAdsScript.RequestInterstitial();
        // An offmusic value of 1 mutes and -1 unmutes; any other saved value leaves the source's
        // volume as set.
        if (PlayerPrefs.GetInt("offmusic") == 1) {
            audioo.volume = 0;
           }
            if (PlayerPrefs.GetInt("offmusic") == -1)
            {
                audioo.volume = 1;
            }
                musicc(clip);
	}
	
	// Update is called once per frame
	void Update () {
		t += Time.deltaTime;
		load.value = t/totalt;
			// The started flag keeps the coroutine from launching again on later frames once the
			// slider reads 1.
			if (load.value == 1 && !started)
			{
				started = true;
				StartCoroutine (waitshow());
			}
	}
    public void musicc(AudioClip clip) {
        print("da chay");
        audioo.clip = clip;
        audioo.Play();       
    }
    IEnumerator waitshow()
    {
        GoogleMobileAdsScript.HideBanner();
        GoogleMobileAdsScript.ShowInterstitial();
        print("show full load");
        yield return new WaitForSeconds(0.5f);
        Application.LoadLevel("Game Onet ValmeVo");
			
    }
}
