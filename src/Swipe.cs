/*
 * Turns horizontal swipes reported by EasyTouch into page steps of a jet-ski picker with four
 * entries. On_SwipeEnd sends a Left swipe to MoveLeft and a Right swipe to MoveRight. Each step
 * tweens buttonPanel 10 units, moves currentIndex within 0..3, shows the matching jetSkiStats
 * entry and decides whether PlayButton is shown. canMove blocks further steps until ChangePos has
 * waited out the 0.5 s tween and removed it. The chosen index is written to PlayerPrefs under
 * LoadJetSki.
 */
using System.Collections;
using UnityEngine;


public class Swipe : MonoBehaviour
{
    TextMesh textMesh = null;
    GameObject trail;
    public GameObject buttonPanel;
    public GameObject[] buttonsArray;
    /// <summary>
    /// Selected entry, kept within 0..3 by the guards in MoveLeft and MoveRight.
    /// </summary>
    int currentIndex;
     
    Vector3 origPos;
    Vector3 pos;
    public GameObject leftbutton;
    public GameObject rightbutton;
    public GameObject MainMenuController;
    public float targetAlpha;
    public GameObject[] jetSkiStats;
    public GameObject PlayButton;
    /// <summary>
    /// Read from PlayerPrefs in Start; entries 2 and 3 can only enable PlayButton when it is above
    /// 4.
    /// </summary>
    public int JetSkiUnlocked;
    public int maxJetski;
    /// <summary>
    /// False from the start of a step until ChangePos finishes, so swipes in between are dropped
    /// rather than queued.
    /// </summary>
    bool canMove = true;
    
	void OnEnable () 
	{
        // we register to the event
        EasyTouch.On_SwipeStart += On_SwipeStart;
        EasyTouch.On_Swipe += On_Swipe;
        EasyTouch.On_SwipeEnd += On_SwipeEnd;
        // A slide cut off by disabling gets its wait again, or canMove would stay false.
        if (!canMove) StartCoroutine("ChangePos");
    }
	
	void OnDisable()
	{
        UnsubscribeEvent();
    }

    void OnDestroy()
    {
        UnsubscribeEvent();
    }

    void UnsubscribeEvent()
	{        
        EasyTouch.On_SwipeStart -= On_SwipeStart;
        EasyTouch.On_Swipe -= On_Swipe;
        EasyTouch.On_SwipeEnd -= On_SwipeEnd;
    }

	void Start()
	{
		currentIndex = 0;
		for(int i=0;i<1;i++)
		{
		}
		// Resets the stored selection to the first entry; GetInt yields 0 when LevelsUnlocked was
		// never saved, which leaves entries 2 and 3 without a Play button.
		PlayerPrefs.SetInt("LoadJetSki",currentIndex);
		JetSkiUnlocked = PlayerPrefs.GetInt("LevelsUnlocked");

	}

	void On_SwipeStart( Gesture gesture)
	{
		origPos = buttonPanel.transform.position;
		pos = new Vector3 (origPos.x-280, origPos.y, origPos.y);
		if(gesture.fingerIndex == 0 && trail == null )
		{
			Vector3 pos = gesture.GetTouchToWordlPoint( 5f );
		}
        
    }	

    void On_Swipe( Gesture gesture)
    {
        Vector3 pos = gesture.GetTouchToWordlPoint(5f);
    }

	void Update()
	{
	}


	void On_SwipeEnd( Gesture gesture)
	{
		float currentAngle = gesture.GetSwipeOrDragAngle();
		// The swipe direction is matched by its enum name; a Left swipe advances the index and a
		// Right swipe moves it back.
		if( gesture.swipe.ToString () == "Right") 
		{
			MoveRight();
		}
		if( gesture.swipe.ToString () == "Left") 
		{
			MoveLeft();
		}
		print (currentIndex);
	}


	public void MoveLeft()
	{
		//If the player has come to the rightmost dot then do nothing
		if(canMove && currentIndex < 3)
		{
			canMove=false;
			buttonPanel.AddComponent<TweenPosition>();
			buttonPanel.GetComponent<TweenPosition>().duration = 0.5f;
			buttonPanel.GetComponent<TweenPosition>().from = buttonPanel.transform.localPosition;
			buttonPanel.GetComponent<TweenPosition>().steeperCurves = false;
			// Trace: from localPosition.x 0, three left steps target -10, -20 and -30, with
			// currentIndex ending at 3.
			buttonPanel.GetComponent<TweenPosition>().to = new Vector3(buttonPanel.transform.localPosition.x-10,buttonPanel.transform.localPosition.y, buttonPanel.transform.localPosition.z);
			buttonPanel.GetComponent<TweenPosition>().PlayForward();

			StartCoroutine("ChangePos");

			currentIndex++;

			// Trace: with JetSkiUnlocked 5, stepping to index 2 shows Play and saves 2; with 3,
			// Play is hidden. The check below then shows Play and saves the index for 0 and 1,
			// whatever the unlock count.
			if(JetSkiUnlocked > 4)
			{
				if(currentIndex == 2 || currentIndex == 3)
				{
					PlayButton.SetActive(true);

					PlayerPrefs.SetInt("LoadJetSki",currentIndex);
				}
				else
				{
					PlayButton.SetActive(false);
				}
			}
			else
			{
				PlayButton.SetActive(false);
			}

			if(currentIndex == 0 || currentIndex == 1)
			{
				PlayButton.SetActive(true);
				PlayerPrefs.SetInt("LoadJetSki",currentIndex);
			}

			// Needs at least four jetSkiStats entries; all four are hidden, then only the current
			// one is shown.
			for(int i = 0; i<4; i++)
				jetSkiStats[i].SetActive(false);
				
			jetSkiStats[currentIndex].SetActive(true);
		}
	}

	public void MoveRight()
	{
		//If the player has come to the leftmost dot then do nothing
		if(canMove && currentIndex > 0)
		{
			canMove=false;
			buttonPanel.AddComponent<TweenPosition>();
			buttonPanel.GetComponent<TweenPosition>().duration = 0.5f;
			buttonPanel.GetComponent<TweenPosition>().from = buttonPanel.transform.localPosition;
			buttonPanel.GetComponent<TweenPosition>().steeperCurves = false;
			buttonPanel.GetComponent<TweenPosition>().to = new Vector3(buttonPanel.transform.localPosition.x+10,buttonPanel.transform.localPosition.y, buttonPanel.transform.localPosition.z);

			StartCoroutine("ChangePos");

			currentIndex--;

			// Same Play-button and LoadJetSki rules as MoveLeft, applied to the lowered index.
			if(JetSkiUnlocked > 4)
			{
				if(currentIndex == 2 || currentIndex == 3)
				{
					PlayButton.SetActive(true);

					PlayerPrefs.SetInt("LoadJetSki",currentIndex);
				}
				else
				{
					PlayButton.SetActive(false);
				}
			}
			else
			{
				PlayButton.SetActive(false);
			}

			if(currentIndex == 0 || currentIndex == 1)
			{
				PlayButton.SetActive(true);
				PlayerPrefs.SetInt("LoadJetSki",currentIndex);
			}


			for(int i = 0; i<4; i++)
				jetSkiStats[i].SetActive(false);
				
			jetSkiStats[currentIndex].SetActive(true);
		}
	
	}

	IEnumerator ChangePos()
	{
		yield return new WaitForSeconds(0.5f);
		// Removing the tween lets the next step's AddComponent leave a single TweenPosition, the
		// one its GetComponent calls configure.
		Destroy(buttonPanel.GetComponent<TweenPosition>());
		canMove = true;
	}
}
