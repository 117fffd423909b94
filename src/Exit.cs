/*
 * Shows and hides an exit-confirmation popup and guards the Escape key. Static flags are shared
 * with Pause: Escape opens the popup only when stopAtLoading has been cleared by EnableExitClick,
 * exitDelay seconds after Start, and Pause.pauseClicked is true. Opening requests the exit ad,
 * scales the popup in with iTween ignoring time scale, and freezes time through AnimStopE once
 * loading is past. NoClick closes it after half a second of real time when Pause set
 * stopExitPopUp, or else restores time and hides it after 0.21 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;

public class Exit : MonoBehaviour
{
    public GameObject exitPopupParent;
    public GameObject popup;
    public GameObject exitButtonGO;
    public GameObject transBG;
    public bool isMainMenu;
    public static bool stopExitPopUp;

    public static bool stopAtLoading = true;

    private bool isFirstClick;

    public static Exit exit;
    public float exitDelay = 3;

    public void Awake()
    {
        exit = this;
    }

    void Start()
    {
        if (isMainMenu == true)
        {
            exitButtonGO.SetActive(true);
        }
        else
        {
            exitButtonGO.SetActive(false);
        }

        // Started by name so StopIEnum and the S key can cancel it before stopAtLoading is
        // cleared.
        StartCoroutine("EnableExitClick");
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && stopAtLoading == false && Pause.pauseClicked == true)
        {
            ExitClicked();
        }
        // Cancels any pending freeze and the exit countdown, leaving stopAtLoading unchanged.
        if (Input.GetKeyDown(KeyCode.S))
        {
            StopCoroutine("AnimStopE");
            StopCoroutine("EnableExitClick");
        }
    }

    public IEnumerator EnableExitClick()
    {
        Debug.Log(stopAtLoading);
        yield return new WaitForSeconds(exitDelay);
        stopAtLoading = false;
        Debug.Log("After " + stopAtLoading);
    }

    public void ExitClicked()
    {
        AdsController._adsController.ON_EXIT();
        // Becoming the last sibling draws this popup above the other UI under the same parent.
        transform.SetAsLastSibling();
        exitPopupParent.SetActive(true);
        iTween.ScaleTo(popup.gameObject, iTween.Hash("scale", Vector3.one, "time", .2f, "islocal", true, "easetype", iTween.EaseType.linear, "ignoreTimeScale", true));
        if (stopAtLoading == false)
        {
            StartCoroutine(AnimStopE(0));
        }
    }

    public IEnumerator AnimStopE(float time)
    {
        yield return new WaitForSeconds(0);
        // Passed 0, this freezes the game; the popup tween still plays because it ignores time
        // scale.
        Time.timeScale = time;
        Debug.Log("Stop Coroutine");
    }

    public void YesClick()
    {
        Application.Quit();
    }

    public void NoClick()
    {
        if (Pause.pauseClicked == false)
        {
            return;
        }
        iTween.ScaleTo(popup.gameObject, iTween.Hash("scale", Vector3.zero, "time", .2f, "islocal", true, "easetype", iTween.EaseType.linear, "ignoreTimeScale", true));

        if (stopExitPopUp == true)
        {
            // Time stays at 0 when the popup was opened from pause, so a scaled delay would never
            // end; real time is polled instead.
            StartCoroutine(ExitPopupCloseRealtimeDelay());
        }
        else
        {
            Time.timeScale = 1;
            // Waits just past the 0.2 s close tween before hiding the parent.
            Invoke("ExitPopupCloseDelay", 0.21f);
        }
    }

    void ExitPopupCloseDelay()
    {
        exitPopupParent.SetActive(false);
    }

    IEnumerator ExitPopupCloseRealtimeDelay()
    {
        float start = Time.realtimeSinceStartup;

        // Wait half a second of real time
        while (Time.realtimeSinceStartup < start + 0.5f)
        {
            yield return null;
        }
        exitPopupParent.SetActive(false);
    }

    public void StopIEnum()
    {
        StopCoroutine("AnimStopE");
        StopCoroutine("EnableExitClick");
        stopAtLoading = true;
    }
}
