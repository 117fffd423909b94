/*
 * Drives a paged level-select panel that slides sideways in 570-unit steps, on EasyTouch left and
 * right swipes or when MoveLeft and MoveRight are called directly. Six dot images, Dot1 to Dot6,
 * mark the current page. Start picks the opening page from the saved Level preference; each move
 * then lights the new page's dot, tweens the panel and starts ChangePos. The canMove flag is the
 * lock these paths share: a move clears it and ChangePos sets it back after 0.3 seconds, so swipes
 * that arrive mid-slide are ignored. StaticVariables.swipePanelInt selects the counter a move
 * uses, currentIndex in mode 1 and currentIndexStore in mode 2.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Swipe3 : MonoBehaviour {
    TextMesh textMesh;
    GameObject trail;

    public GameObject buttonPanel;
    public GameObject[] buttonsArray;
    /// <summary>
    /// Page shown in swipePanelInt mode 1, kept in 0..5; page n is marked by Dot(n+1) and sits
    /// 570*n units left of the panel's page 0 position.
    /// </summary>
    int currentIndex;
    /// <summary>
    /// Page counter for swipePanelInt mode 2, kept in 0..2 by the bounds checks in MoveLeft and
    /// MoveRight.
    /// </summary>
    int currentIndexStore;
    /// <summary>
    /// World position of the panel, captured at swipe start only in mode 1.
    /// </summary>
    Vector3 origPos;
    Vector3 pos;
    /// <summary>
    /// Input lock: false from the start of a move until ChangePos finishes its 0.3 second wait, and
    /// every move checks it first.
    /// </summary>
    bool canMove=true;
    public GameObject leftbutton;
    public GameObject rightbutton;
    public GameObject MainMenuController;
    public float targetAlpha;

    void OnEnable()
    {
        // EasyTouch raises these as static events, so UnsubscribeEvent must remove each handler
        // again, or the events would keep calling into this component after it is disabled or
        // destroyed.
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

    /// <summary>
    /// Runs from both OnDisable and OnDestroy; removing a handler that is no longer subscribed does
    /// nothing, so running it twice does no harm.
    /// </summary>
    void UnsubscribeEvent()
    {
        EasyTouch.On_SwipeStart -= On_SwipeStart;
        EasyTouch.On_Swipe -= On_Swipe;
        EasyTouch.On_SwipeEnd -= On_SwipeEnd;
    }

    void Start()
    {

        // Chooses the opening page from the saved level in bands of ten: 11-20 gives page 1, 21-30
        // page 2, and so on up to 51-60 for page 5. Example: Level 35 falls in the 31-40 band, so
        // currentIndex is 3, the panel shifts 570*3 = 1710 units left and only Dot4 is lit. A
        // level of 10 or less, a missing key (GetInt then returns 0) or a level above 60 leaves
        // page 0, with the panel and dots as placed in the scene.
        if (PlayerPrefs.GetInt("Level") > 10 && PlayerPrefs.GetInt("Level") <= 20)
        {
            currentIndex = 1;
            // The shift is relative to the panel's current local position, which must be the page
            // 0 position for the offset to match currentIndex.
            buttonPanel.transform.localPosition = new Vector3(buttonPanel.transform.localPosition.x - 570, buttonPanel.transform.localPosition.y, buttonPanel.transform.localPosition.z);
            // One dot is enabled for each page and the other five are switched off by name, so
            // Dot1 to Dot6 must all exist and be active, because GameObject.Find returns only
            // active objects.
            GameObject.Find("Dot2").GetComponent<Image>().enabled = true;
            GameObject.Find("Dot1").GetComponent<Image>().enabled = false;
            GameObject.Find("Dot3").GetComponent<Image>().enabled = false;
            GameObject.Find("Dot4").GetComponent<Image>().enabled = false;
            GameObject.Find("Dot5").GetComponent<Image>().enabled = false;
            GameObject.Find("Dot6").GetComponent<Image>().enabled = false;
        }
        else if (PlayerPrefs.GetInt("Level") > 20 && PlayerPrefs.GetInt("Level") <= 30)
        {
            currentIndex = 2;
            buttonPanel.transform.localPosition = new Vector3(buttonPanel.transform.localPosition.x - 570 * 2, buttonPanel.transform.localPosition.y, buttonPanel.transform.localPosition.z);
            GameObject.Find("Dot3").GetComponent<Image>().enabled = true;
            GameObject.Find("Dot1").GetComponent<Image>().enabled = false;
            GameObject.Find("Dot2").GetComponent<Image>().enabled = false;
            GameObject.Find("Dot4").GetComponent<Image>().enabled = false;
            GameObject.Find("Dot5").GetComponent<Image>().enabled = false;
            GameObject.Find("Dot6").GetComponent<Image>().enabled = false;
        }
        else if (PlayerPrefs.GetInt("Level") > 30 && PlayerPrefs.GetInt("Level") <= 40)
        {
            currentIndex = 3;
            buttonPanel.transform.localPosition = new Vector3(buttonPanel.transform.localPosition.x - 570 * 3, buttonPanel.transform.localPosition.y, buttonPanel.transform.localPosition.z);
            GameObject.Find("Dot4").GetComponent<Image>().enabled = true;
            GameObject.Find("Dot2").GetComponent<Image>().enabled = false;
            GameObject.Find("Dot1").GetComponent<Image>().enabled = false;
            GameObject.Find("Dot3").GetComponent<Image>().enabled = false;
            GameObject.Find("Dot5").GetComponent<Image>().enabled = false;
            GameObject.Find("Dot6").GetComponent<Image>().enabled = false;
        }
        else if (PlayerPrefs.GetInt("Level") > 40 && PlayerPrefs.GetInt("Level") <= 50)
        {
            currentIndex = 4;
            buttonPanel.transform.localPosition = new Vector3(buttonPanel.transform.localPosition.x - 570 * 4, buttonPanel.transform.localPosition.y, buttonPanel.transform.localPosition.z);
            GameObject.Find("Dot5").GetComponent<Image>().enabled = true;
            GameObject.Find("Dot2").GetComponent<Image>().enabled = false;
            GameObject.Find("Dot3").GetComponent<Image>().enabled = false;
            GameObject.Find("Dot1").GetComponent<Image>().enabled = false;
            GameObject.Find("Dot4").GetComponent<Image>().enabled = false;
            GameObject.Find("Dot6").GetComponent<Image>().enabled = false;
        }
        else if (PlayerPrefs.GetInt("Level") > 50 && PlayerPrefs.GetInt("Level") <= 60)
        {
            currentIndex = 5;
            buttonPanel.transform.localPosition = new Vector3(buttonPanel.transform.localPosition.x - 570 * 5, buttonPanel.transform.localPosition.y, buttonPanel.transform.localPosition.z);
            GameObject.Find("Dot6").GetComponent<Image>().enabled = true;
            GameObject.Find("Dot2").GetComponent<Image>().enabled = false;
            GameObject.Find("Dot3").GetComponent<Image>().enabled = false;
            GameObject.Find("Dot4").GetComponent<Image>().enabled = false;
            GameObject.Find("Dot1").GetComponent<Image>().enabled = false;
            GameObject.Find("Dot5").GetComponent<Image>().enabled = false;
        }
    }

	void On_SwipeStart( Gesture gesture)
    {
        if (StaticVariables.swipePanelInt == 1)
        {
            // Only mode 1 refreshes the stored start position; in any other mode origPos keeps its
            // last value.
            origPos = buttonPanel.transform.position;
        }
        pos = new Vector3(origPos.x - 280, origPos.y, origPos.y);

        if ( gesture.fingerIndex == 0 && trail == null)
        {
            Vector3 position = gesture.GetTouchToWordlPoint(5, false);
        }
    }

    void On_Swipe(Gesture gesture)
    {
        Vector3 position = gesture.GetTouchToWordlPoint(5, false);
    }
    void Update()
    {
    }
    void On_SwipeEnd(Gesture gesture)
    {
        float angle = gesture.GetSwipeOrDragAngle();

        // gesture.swipe is compared by its enum name, so only the exact Right and Left directions
        // change the page; a swipe in any other direction ends without a move.
        if (gesture.swipe.ToString() == "Right")
        {
            // A right swipe maps to MoveRight, which moves the panel right and decrements the
            // page, bringing back the previous page.
            MoveRight();
        }
        if (gesture.swipe.ToString() == "Left")
        {
            MoveLeft();
        }


    }

    /// <summary>
    /// Public, so it can be called from outside as well as from On_SwipeEnd; any call made while
    /// canMove is false is dropped.
    /// </summary>
    public void MoveLeft()
    {
        if (canMove)
        {
            if (StaticVariables.swipePanelInt == 1)
            {

                // Page 5 is the last, so a left move from it is ignored.
                if (currentIndex < 5)
                {

                    print("CurrInd : " + currentIndex);
                    // The dot lit belongs to the page being moved to: from currentIndex n it
                    // enables Dot(n+2). Example: at page 2, Dot4 is lit, the panel slides 570
                    // units left and currentIndex becomes 3.
                    if (currentIndex == 0)
                    {
                        GameObject.Find("Dot2").GetComponent<Image>().enabled = true;
                        GameObject.Find("Dot1").GetComponent<Image>().enabled = false;
                        GameObject.Find("Dot3").GetComponent<Image>().enabled = false;
                        GameObject.Find("Dot4").GetComponent<Image>().enabled = false;
                        GameObject.Find("Dot5").GetComponent<Image>().enabled = false;
                        GameObject.Find("Dot6").GetComponent<Image>().enabled = false;
                    }
                    else if (currentIndex == 1)
                    {
                        GameObject.Find("Dot3").GetComponent<Image>().enabled = true;
                        GameObject.Find("Dot2").GetComponent<Image>().enabled = false;
                        GameObject.Find("Dot1").GetComponent<Image>().enabled = false;
                        GameObject.Find("Dot4").GetComponent<Image>().enabled = false;
                        GameObject.Find("Dot5").GetComponent<Image>().enabled = false;
                        GameObject.Find("Dot6").GetComponent<Image>().enabled = false;
                    }
                    else if (currentIndex == 2)
                    {
                        GameObject.Find("Dot4").GetComponent<Image>().enabled = true;
                        GameObject.Find("Dot2").GetComponent<Image>().enabled = false;
                        GameObject.Find("Dot1").GetComponent<Image>().enabled = false;
                        GameObject.Find("Dot3").GetComponent<Image>().enabled = false;
                        GameObject.Find("Dot5").GetComponent<Image>().enabled = false;
                        GameObject.Find("Dot6").GetComponent<Image>().enabled = false;
                    }
                    else if (currentIndex == 3)
                    {
                        GameObject.Find("Dot5").GetComponent<Image>().enabled = true;
                        GameObject.Find("Dot2").GetComponent<Image>().enabled = false;
                        GameObject.Find("Dot1").GetComponent<Image>().enabled = false;
                        GameObject.Find("Dot4").GetComponent<Image>().enabled = false;
                        GameObject.Find("Dot3").GetComponent<Image>().enabled = false;
                        GameObject.Find("Dot6").GetComponent<Image>().enabled = false;
                    }
                    else if (currentIndex == 4)
                    {
                        GameObject.Find("Dot6").GetComponent<Image>().enabled = true;
                        GameObject.Find("Dot2").GetComponent<Image>().enabled = false;
                        GameObject.Find("Dot1").GetComponent<Image>().enabled = false;
                        GameObject.Find("Dot4").GetComponent<Image>().enabled = false;
                        GameObject.Find("Dot3").GetComponent<Image>().enabled = false;
                        GameObject.Find("Dot5").GetComponent<Image>().enabled = false;
                    }
                    // Locked before the tween starts, so another swipe during the 0.3 second slide
                    // cannot start a second move.
                    canMove = false;
                    if (StaticVariables.swipePanelInt == 1)
                    {
                        buttonPanel.AddComponent<TweenPosition>();
                        buttonPanel.GetComponent<TweenPosition>().duration = 0.3f;
                        // from and to are both read from the resting position before the tween
                        // moves the panel, which gives a slide of exactly one page width.
                        buttonPanel.GetComponent<TweenPosition>().from = buttonPanel.transform.localPosition;
                        buttonPanel.GetComponent<TweenPosition>().steeperCurves = false;
                        buttonPanel.GetComponent<TweenPosition>().to = new Vector3(buttonPanel.transform.localPosition.x - 570, buttonPanel.transform.localPosition.y, buttonPanel.transform.localPosition.z);
                        buttonPanel.GetComponent<TweenPosition>().PlayForward();
                    }
                    
                    // ChangePos does not read currentIndex, so updating the index after starting
                    // the coroutine changes nothing in its timing.
                    StartCoroutine("ChangePos");
                    currentIndex++;
                }
            }

            else if (StaticVariables.swipePanelInt == 2)
            {
                // Mode 2 keeps currentIndexStore below 3 and uses the same canMove lock and
                // ChangePos unlock as mode 1.
                if (currentIndexStore < 2)
                {
                    print("CurrIndStore : " + currentIndexStore);
                    canMove = false;
                    if (StaticVariables.swipePanelInt == 1)
                    {
                        buttonPanel.AddComponent<TweenPosition>();
                        buttonPanel.GetComponent<TweenPosition>().duration = 0.3f;
                        buttonPanel.GetComponent<TweenPosition>().from = buttonPanel.transform.localPosition;
                        buttonPanel.GetComponent<TweenPosition>().steeperCurves = false;
                        buttonPanel.GetComponent<TweenPosition>().to = new Vector3(buttonPanel.transform.localPosition.x - 550, buttonPanel.transform.localPosition.y, buttonPanel.transform.localPosition.z);
                        buttonPanel.GetComponent<TweenPosition>().PlayForward();
                    }
                    StartCoroutine("ChangePos");
                    currentIndexStore++;
                }
            }
        }
    }

    public void MoveRight()
    {
        if (canMove) { 
            if (StaticVariables.swipePanelInt == 1)
            {

                // Page 0 is the first, so a right move from it is ignored.
                if (currentIndex > 0)
                {
                    print("CurrInd : " + currentIndex);
                    // Lights the dot of the previous page: from currentIndex n it enables Dot(n).
                    // Example: at page 4, Dot4 is lit and currentIndex becomes 3.
                    if (currentIndex == 5)
                    {
                        GameObject.Find("Dot5").GetComponent<Image>().enabled = true;
                        GameObject.Find("Dot1").GetComponent<Image>().enabled = false;
                        GameObject.Find("Dot3").GetComponent<Image>().enabled = false;
                        GameObject.Find("Dot4").GetComponent<Image>().enabled = false;
                        GameObject.Find("Dot2").GetComponent<Image>().enabled = false;
                        GameObject.Find("Dot6").GetComponent<Image>().enabled = false;
                    }
                    else if (currentIndex == 4)
                    {
                        GameObject.Find("Dot4").GetComponent<Image>().enabled = true;
                        GameObject.Find("Dot2").GetComponent<Image>().enabled = false;
                        GameObject.Find("Dot1").GetComponent<Image>().enabled = false;
                        GameObject.Find("Dot3").GetComponent<Image>().enabled = false;
                        GameObject.Find("Dot5").GetComponent<Image>().enabled = false;
                        GameObject.Find("Dot6").GetComponent<Image>().enabled = false;
                    }
                    else if (currentIndex == 3)
                    {
                        GameObject.Find("Dot3").GetComponent<Image>().enabled = true;
                        GameObject.Find("Dot2").GetComponent<Image>().enabled = false;
                        GameObject.Find("Dot1").GetComponent<Image>().enabled = false;
                        GameObject.Find("Dot4").GetComponent<Image>().enabled = false;
                        GameObject.Find("Dot5").GetComponent<Image>().enabled = false;
                        GameObject.Find("Dot6").GetComponent<Image>().enabled = false;
                    }
                    else if (currentIndex == 2)
                    {
                        GameObject.Find("Dot2").GetComponent<Image>().enabled = true;
                        GameObject.Find("Dot5").GetComponent<Image>().enabled = false;
                        GameObject.Find("Dot1").GetComponent<Image>().enabled = false;
                        GameObject.Find("Dot4").GetComponent<Image>().enabled = false;
                        GameObject.Find("Dot3").GetComponent<Image>().enabled = false;
                        GameObject.Find("Dot6").GetComponent<Image>().enabled = false;
                    }
                    else if (currentIndex == 1)
                    {
                        GameObject.Find("Dot1").GetComponent<Image>().enabled = true;
                        GameObject.Find("Dot2").GetComponent<Image>().enabled = false;
                        GameObject.Find("Dot6").GetComponent<Image>().enabled = false;
                        GameObject.Find("Dot4").GetComponent<Image>().enabled = false;
                        GameObject.Find("Dot3").GetComponent<Image>().enabled = false;
                        GameObject.Find("Dot5").GetComponent<Image>().enabled = false;
                    }
                    canMove = false;
                    if (StaticVariables.swipePanelInt == 1)
                    {
                        buttonPanel.AddComponent<TweenPosition>();
                        buttonPanel.GetComponent<TweenPosition>().duration = 0.3f;
                        buttonPanel.GetComponent<TweenPosition>().from = buttonPanel.transform.localPosition;
                        buttonPanel.GetComponent<TweenPosition>().steeperCurves = false;
                        // The target is one page width right of the current resting position, the
                        // reverse of the step in MoveLeft.
                        buttonPanel.GetComponent<TweenPosition>().to = new Vector3(buttonPanel.transform.localPosition.x + 570, buttonPanel.transform.localPosition.y, buttonPanel.transform.localPosition.z);
                    }
                    StartCoroutine("ChangePos");
                    currentIndex--;
                }
            }

            else if(StaticVariables.swipePanelInt == 2)
            {
                // Lower bound of the mode 2 counter; with the upper check in MoveLeft, this keeps
                // currentIndexStore within 0..2.
                if (currentIndexStore > 0)
                {
                    print("currentIndexStore : " + currentIndexStore);
                    canMove = false;
                    if (StaticVariables.swipePanelInt == 1)
                    {
                        buttonPanel.AddComponent<TweenPosition>();
                        buttonPanel.GetComponent<TweenPosition>().duration = 0.3f;
                        buttonPanel.GetComponent<TweenPosition>().from = buttonPanel.transform.localPosition;
                        buttonPanel.GetComponent<TweenPosition>().steeperCurves = false;
                        buttonPanel.GetComponent<TweenPosition>().to = new Vector3(buttonPanel.transform.localPosition.x + 490, buttonPanel.transform.localPosition.y, buttonPanel.transform.localPosition.z);
                    }
                    StartCoroutine("ChangePos");
                    currentIndexStore--;
                }
            }
        }
    }

    /// <summary>
    /// Ends a move: it waits 0.3 seconds, the same as the tween duration, before unlocking, so the
    /// next move starts from the panel's settled position.
    /// </summary>
    IEnumerator ChangePos()
    {
        yield return new WaitForSeconds(0.3f);
        if (StaticVariables.swipePanelInt == 1)
        {
            // Removing the finished tween leaves the panel without a TweenPosition, so the
            // GetComponent calls in the next move reach the component that move just added and not
            // an old one.
            Destroy(buttonPanel.GetComponent<TweenPosition>());
        }
        canMove = true;
    }
}
