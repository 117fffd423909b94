/*
 * Waits four seconds of scaled time after start, then loads the scene at path Scenes/Splash.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class PreSplashManager : MonoBehaviour
{
    void Start()
    {
        StartCoroutine(SplashAnimE());
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    IEnumerator SplashAnimE()
    {
        yield return new WaitForSeconds(4);
        SceneManager.LoadScene("Scenes/Splash");
    }

}
