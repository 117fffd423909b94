/*
 * Blinks a three-dot loading indicator: every delay seconds one more dot is shown, and after the
 * third a further delay hides all three and the cycle repeats for as long as the object stays
 * active.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LoadingScript : MonoBehaviour {

    public Image[] dots;
    public float delay;

    int count=0;

    // Use this for initialization
    void Start () {

        StartCoroutine(LoadingAnimE());
	}

    IEnumerator LoadingAnimE()
    {
        while(true)
        {
            // count 0 to 2 picks the next dot to show, so dots needs at least three entries; at 3
            // the else branch clears them and resets count.
            if(count<=2)
            {
                yield return new WaitForSeconds(delay);

                dots[count].enabled = true;
                count++;
            }
            else
            {
                yield return new WaitForSeconds(delay);

                dots[0].enabled = false;
                dots[1].enabled = false;
                dots[2].enabled = false;

                count = 0;

            }
        }
    }
}
