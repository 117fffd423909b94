/*
 * Opens and closes the pause popup and coordinates with Exit through static flags. PauseClicked
 * requests the pause ad, sets pauseClicked and Exit.stopExitPopUp, shows the popup and freezes
 * time after its 0.2 s scale-in; ResumeClick restores time and hides the popup 0.5 s later; Home
 * resets Exit's flags and time before loading the selection scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Pause : MonoBehaviour
{
    public GameObject pausePopupParent;
    public GameObject popup;
    public GameObject transBG;

    public int selectionSceneIndex;

    public static bool pauseClicked = true;

    public void PauseClicked()
    {
        AdsController._adsController.ON_PAUSE();
        transform.SetAsLastSibling();
        pauseClicked = true;
        Exit.stopExitPopUp = true;
        pausePopupParent.SetActive(true);
        StartCoroutine(PausePopupEnableDelay());
    }

    IEnumerator PausePopupEnableDelay()
    {
        iTween.ScaleTo(popup.gameObject, iTween.Hash("scale", Vector3.one, "time", .2f, "islocal", true, "easetype", iTween.EaseType.linear, "ignoreTimeScale", true));

        yield return new WaitForSeconds(.2f);
        // Frozen only after the wait, since a scaled wait cannot finish once time is stopped.
        Time.timeScale = 0;
    }

    public void ResumeClick()
    {
        Exit.stopExitPopUp = false;
        Time.timeScale = 1;
        iTween.ScaleTo(popup.gameObject, iTween.Hash("scale", Vector3.zero, "time", .2f, "islocal", true, "easetype", iTween.EaseType.linear, "ignoreTimeScale", true));

        StartCoroutine(PausePopUpCloseDelay());
    }

    IEnumerator PausePopUpCloseDelay()
    {
        yield return new WaitForSeconds(0.5f);
        pausePopupParent.SetActive(false);
    }

    public void Home()
    {
        Exit.stopExitPopUp = false;
        Exit.stopAtLoading = true;
        // Time scale persists across scene loads, so it is restored before loading.
        Time.timeScale = 1;
        SceneManager.LoadScene(selectionSceneIndex);
    }
}
