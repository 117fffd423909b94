/*
 * Runs the main menu. Start resets the time scale, applies the saved music setting, loops a bird
 * sprite animation and, one second in, plays the intro tweens of the logo and buttons. playClick
 * blocks the Play button until half a second after those tweens start. An accepted click slides
 * the menu pieces away and loads SelectionScene 2.5 seconds later. The other public handlers flip
 * the stored Music and Sound ints in PlayerPrefs or open links from MyConstants.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MainMenuScript : MonoBehaviour {


    /// <summary>
    /// ToggleEyes swaps this object's Image with the Image on its first child, so exactly one of
    /// the two is shown after each call.
    /// </summary>
    public GameObject character;
    /// <summary>
    /// While true, playButtonClick only plays the click sound; ClickEnable sets it false and an
    /// accepted click sets it true again.
    /// </summary>
    private bool playClick;

    /// <summary>
    /// Found in Start on the object named SoundEffects; every audioClipSound(0,0) call here uses it
    /// for the click sound.
    /// </summary>
    private SoundEffectPlay soundEffects;

    /// <summary>
    /// Its StopIEnum is called once Play is accepted, before the menu slides out.
    /// </summary>
    public Exit exit;

    public GameObject loading;

    void Awake()
    {
    }

    // Use this for initialization
    void Start () {

        // Play stays blocked until ClickEnable runs, which is 1.0 s (Invoke of TweenAnim) plus 0.5
        // s, so 1.5 s after Start.
        playClick = true;
        // Invoke, InvokeRepeating and WaitForSeconds all run on scaled time, so a time scale of 0
        // left from elsewhere would freeze the intro, the birds and the scene load.
        Time.timeScale = 1.0f;

        print("MainMenu");
        soundEffects=GameObject.Find("SoundEffects").GetComponent<SoundEffectPlay>();

        Invoke("TweenAnim",1.0f);
        
        // GetInt returns 0 for a missing key, so music plays on first launch; a stored value other
        // than 0 or 1 leaves the source untouched.
        if(PlayerPrefs.GetInt("Music")==0)
        {
            GameObject.Find("BackgroundMusic").GetComponent<AudioSource>().Play();
        }
        else if(PlayerPrefs.GetInt("Music") == 1)
        {
            GameObject.Find("BackgroundMusic").GetComponent<AudioSource>().Pause();
        }

        // Starts a fresh BirdAnim pass every 0.3 s after a 0.3 s wait.
        InvokeRepeating("repeatBirds", 0.3f, 0.3f);

        AdsController._adsController.MAIN_MENU();
    }

    void repeatBirds()
    {
        StartCoroutine("BirdAnim");
    }

    /// <summary>
    /// Steps the Bird image through sprites 2 to 20 and ends on sprite 1, finding Bird and loading
    /// each sprite by path at every step. Each 0.01 s wait resumes no sooner than the next frame,
    /// so a pass takes about 20 frames, roughly a third of a second at 60 fps, close to the 0.3 s
    /// repeat.
    /// </summary>
    IEnumerator BirdAnim()
    {
        yield return new WaitForSeconds(0.01f);

        GameObject.Find("Bird").GetComponent<Image>().sprite = Resources.Load<Sprite>("1- Splash/bird_sprite/bird_sprite_2");

        yield return new WaitForSeconds(0.01f);

        GameObject.Find("Bird").GetComponent<Image>().sprite = Resources.Load<Sprite>("1- Splash/bird_sprite/bird_sprite_3");

        yield return new WaitForSeconds(0.01f);

        GameObject.Find("Bird").GetComponent<Image>().sprite = Resources.Load<Sprite>("1- Splash/bird_sprite/bird_sprite_4");

        yield return new WaitForSeconds(0.01f);

        GameObject.Find("Bird").GetComponent<Image>().sprite = Resources.Load<Sprite>("1- Splash/bird_sprite/bird_sprite_5");

        yield return new WaitForSeconds(0.01f);

        GameObject.Find("Bird").GetComponent<Image>().sprite = Resources.Load<Sprite>("1- Splash/bird_sprite/bird_sprite_6");

        yield return new WaitForSeconds(0.01f);

        GameObject.Find("Bird").GetComponent<Image>().sprite = Resources.Load<Sprite>("1- Splash/bird_sprite/bird_sprite_7");

        yield return new WaitForSeconds(0.01f);

        GameObject.Find("Bird").GetComponent<Image>().sprite = Resources.Load<Sprite>("1- Splash/bird_sprite/bird_sprite_8");

        yield return new WaitForSeconds(0.01f);

        GameObject.Find("Bird").GetComponent<Image>().sprite = Resources.Load<Sprite>("1- Splash/bird_sprite/bird_sprite_9");

        yield return new WaitForSeconds(0.01f);

        GameObject.Find("Bird").GetComponent<Image>().sprite = Resources.Load<Sprite>("1- Splash/bird_sprite/bird_sprite_10");

        yield return new WaitForSeconds(0.01f);

        GameObject.Find("Bird").GetComponent<Image>().sprite = Resources.Load<Sprite>("1- Splash/bird_sprite/bird_sprite_11");

        yield return new WaitForSeconds(0.01f);

        GameObject.Find("Bird").GetComponent<Image>().sprite = Resources.Load<Sprite>("1- Splash/bird_sprite/bird_sprite_12");

        yield return new WaitForSeconds(0.01f);

        GameObject.Find("Bird").GetComponent<Image>().sprite = Resources.Load<Sprite>("1- Splash/bird_sprite/bird_sprite_13");

        yield return new WaitForSeconds(0.01f);

        GameObject.Find("Bird").GetComponent<Image>().sprite = Resources.Load<Sprite>("1- Splash/bird_sprite/bird_sprite_14");

        yield return new WaitForSeconds(0.01f);

        GameObject.Find("Bird").GetComponent<Image>().sprite = Resources.Load<Sprite>("1- Splash/bird_sprite/bird_sprite_15");

        yield return new WaitForSeconds(0.01f);

        GameObject.Find("Bird").GetComponent<Image>().sprite = Resources.Load<Sprite>("1- Splash/bird_sprite/bird_sprite_16");

        yield return new WaitForSeconds(0.01f);

        GameObject.Find("Bird").GetComponent<Image>().sprite = Resources.Load<Sprite>("1- Splash/bird_sprite/bird_sprite_17");

        yield return new WaitForSeconds(0.01f);

        GameObject.Find("Bird").GetComponent<Image>().sprite = Resources.Load<Sprite>("1- Splash/bird_sprite/bird_sprite_18");

        yield return new WaitForSeconds(0.01f);

        GameObject.Find("Bird").GetComponent<Image>().sprite = Resources.Load<Sprite>("1- Splash/bird_sprite/bird_sprite_19");

        yield return new WaitForSeconds(0.01f);

        GameObject.Find("Bird").GetComponent<Image>().sprite = Resources.Load<Sprite>("1- Splash/bird_sprite/bird_sprite_20");

        yield return new WaitForSeconds(0.01f);

        GameObject.Find("Bird").GetComponent<Image>().sprite = Resources.Load<Sprite>("1- Splash/bird_sprite/bird_sprite_1");
    }

    /// <summary>
    /// Enabling each tween plays it with the from and to values it was set up with; only the logo
    /// and PlayButton are switched to BounceIn easing.
    /// </summary>
    void TweenAnim()
    {
        GameObject.Find("logo").GetComponent<TweenPosition>().method = UITweener.Method.BounceIn;
        GameObject.Find("logo").GetComponent<TweenPosition>().enabled=true;

        GameObject.Find("PlayButton").GetComponent<TweenScale>().method = UITweener.Method.BounceIn;
        GameObject.Find("PlayButton").GetComponent<TweenScale>().enabled = true;

        GameObject.Find("MoreAppsButton").GetComponent<TweenPosition>().enabled = true;
        GameObject.Find("RateAppButton").GetComponent<TweenPosition>().enabled = true;


        // Play becomes clickable half a second after the intro tweens begin.
        Invoke("ClickEnable",0.5f);
    }

    void ClickEnable()
    {
        playClick = false;
    }

    void ToggleEyes()
    {
       
        if(character.GetComponent<Image>().enabled)
        {
            character.GetComponent<Image>().enabled = false;
            character.transform.GetChild(0).GetComponent<Image>().enabled = true;
        }
        else
        {
            character.GetComponent<Image>().enabled = true;
            character.transform.GetChild(0).GetComponent<Image>().enabled = false;
        }
    }

	// Update is called once per frame
	void Update () {
	
        
	}

    public void playButtonClick()
    {
        // The sound plays even when the click is ignored.
        soundEffects.audioClipSound(0,0);

        if(!playClick)
        {
            exit.StopIEnum();
            GameObject.Find("PlayButton").GetComponent<Image>().enabled = false;


            // The logo and side buttons reuse the TweenPosition they had for the intro.
            // Slides the logo from y 166 up to 550 and the side buttons out to x ±750, off screen.
            GameObject.Find("logo").GetComponent<TweenPosition>().from = new Vector2(0, 166);
            GameObject.Find("logo").GetComponent<TweenPosition>().to = new Vector2(0, 550);
            GameObject.Find("logo").GetComponent<TweenPosition>().duration = 0.5f;
            GameObject.Find("logo").GetComponent<TweenPosition>().enabled = true;

            GameObject.Find("MoreAppsButton").GetComponent<TweenPosition>().from = new Vector2(-392, -260);
            GameObject.Find("MoreAppsButton").GetComponent<TweenPosition>().to = new Vector2(-750, -260);
            GameObject.Find("MoreAppsButton").GetComponent<TweenPosition>().duration = 0.3f;
            GameObject.Find("MoreAppsButton").GetComponent<TweenPosition>().enabled = true;
            
            GameObject.Find("RateAppButton").GetComponent<TweenPosition>().from = new Vector2(392, -260);
            GameObject.Find("RateAppButton").GetComponent<TweenPosition>().to = new Vector2(750, -260);
            GameObject.Find("RateAppButton").GetComponent<TweenPosition>().duration = 0.3f;
            GameObject.Find("RateAppButton").GetComponent<TweenPosition>().enabled = true;

            // Bg keeps its preset from and to values and only gets BounceIn easing.
            GameObject.Find("Bg").GetComponent<TweenPosition>().method = UITweener.Method.BounceIn;
            GameObject.Find("Bg").GetComponent<TweenPosition>().enabled=true;

            // Started by name, so StopCoroutine("LoadLevelSelection") can cancel it.
            StartCoroutine("LoadLevelSelection");

            // Blocks further taps during the 2.5 s wait so the slide-out and scene load are not
            // started twice.
            playClick = true;
        }
    }

    /// <summary>
    /// Removes the object's TweenPosition component; Destroy takes effect at the end of the current
    /// frame.
    /// </summary>
    public void DestoryTween(GameObject GameObj)
    {
        Destroy(GameObj.GetComponent<TweenPosition>());
    }

    IEnumerator LoadLevelSelection()
    {
        AdsController._adsController.LOADING_1();

        // Scaled time, like the other waits here, so this relies on the timeScale reset in Start.
        yield return new WaitForSeconds(2.5f);

        // Loads by scene name, so SelectionScene must be in the build's scene list.
        Application.LoadLevel("SelectionScene");

    }

    /// <summary>
    /// Flips Music between 0 and 1 and pauses or plays the source to match; any stored value other
    /// than 0 counts as paused and becomes 0.
    /// </summary>
    public void musicButton()
    {
        soundEffects.audioClipSound(0,0);

        if(PlayerPrefs.GetInt("Music")==0)
        {
            GameObject.Find("BackgroundMusic").GetComponent<AudioSource>().Pause();

            PlayerPrefs.SetInt("Music",1);
        }
        else
        {
            GameObject.Find("BackgroundMusic").GetComponent<AudioSource>().Play();

            PlayerPrefs.SetInt("Music",0);
        }
    }
    /// <summary>
    /// Only flips the stored Sound flag between 0 and 1; no audio is changed here.
    /// </summary>
    public void SoundButton()
    {
        soundEffects.audioClipSound(0,0);
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            PlayerPrefs.SetInt("Sound", 1);
        }
        else
        {
            PlayerPrefs.SetInt("Sound", 0);
        }
    }

    public void HeyzApShow()
    {
    }

    public void MoreApps()
    {
        soundEffects.audioClipSound(0, 0);

        Application.OpenURL(MyConstants.MORE_GAMES_URL);
    }

    public void RateApp()
    {
        soundEffects.audioClipSound(0, 0);

        Application.OpenURL(MyConstants.RATE_URL);
    }

    /// <summary>
    /// Unlike MoreApps and RateApp, this plays no click sound before opening the link.
    /// </summary>
    public void PrivacyClicked()
    {
        Application.OpenURL(MyConstants.PRIVACY_URL);
    }

}
