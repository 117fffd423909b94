/*
 * Holds game-wide static values: two mutable fields any script can read or set, plus readonly
 * PlayerPrefs key names, link strings for the main menu and timing values.
 */
using UnityEngine;

public class MyConstants {

    public static string LEVEL_NAME;
    /// <summary>
    /// Static fields keep their values when a new scene loads, so whatever is set here persists
    /// until code changes it.
    /// </summary>
    public static bool IS_GAME_PAUSED = false;

    public static readonly string KEY_SOUND = "keysound";
    public static readonly string SFX_KEY_SOUND = "SfxKeySound";
    public static readonly string KEY_IS_APP_LAUNCHED_FIRST_TIME = "isapplaunchedfirsttime";
    public static readonly string KEY_NO_ADS = "NoAds";
    public static readonly float moveBackSpeed = 0.2f;
    public static readonly float moveBackSpeedMain = 0.2f;
    public static readonly string RATE_CLICKED = "RateClicked";
    /// <summary>
    /// The main menu's RateApp, MoreApps and PrivacyClicked handlers pass these three links to
    /// Application.OpenURL.
    /// </summary>
    public static readonly string RATE_URL = "https://play.google.com/store/apps/details?id=com.example.game";
    public static readonly string MORE_GAMES_URL = "https://play.google.com/store/apps/developer?id=Example+Studio";
    public static readonly string PRIVACY_URL = "http://studio.example/privacy.html";

    public static readonly float STARTING_SOUND_DELAY = 3f;

    public static readonly string GUITAR_LEVEL_COMPLETED = "GuitarLevelCompleted";

    public static readonly string DRUM_LEVEL_COMPLETED = "DrumLevelCompleted";

    public static readonly string SPEAKER_LEVEL_COMPLETED = "SpeakerLevelCompleted";

    public static readonly string GARBAGE_CLEANED = "GarbageCleaned";
}
