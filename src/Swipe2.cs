/*
 * Pages buttonPanel in response to EasyTouch swipes, in one of two modes picked by the shared
 * StaticVariables.swipePanelInt: mode 1 steps currentIndex through four pages, mode 2 steps
 * currentIndexStore through three. A Left swipe calls MoveLeft, which raises the mode's index and
 * tweens the panel left; a Right swipe calls MoveRight, which lowers it and sets a tween to the
 * right. No page markers are updated, only the panel position and the indices. One canMove flag,
 * shared by both modes, stays false from a step until ChangePos has removed the tween after 0.3 s.
 */
using System.Collections;
using UnityEngine;


public class Swipe2 : MonoBehaviour
{
    TextMesh textMesh = null;
    GameObject trail;
    public GameObject buttonPanel;
    public GameObject[] buttonsArray;
    /// <summary>
    /// Mode 1 page, 0..3.
    /// </summary>
    int currentIndex;
    /// <summary>
    /// Store page, 0..2; the guard in MoveLeft stops it at 2.
    /// </summary>
    int currentIndexStore;

    Vector3 origPos;
    Vector3 pos;
    public GameObject leftbutton;
    public GameObject rightbutton;
    public GameObject MainMenuController;
    public float targetAlpha;
    /// <summary>
    /// Cleared by every step and set again only by ChangePos, so swipes during a slide are dropped.
    /// </summary>
    bool canMove = true;

    void OnEnable()
    {
        //We register to the events
        // by register, we mean "addListener"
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
        // Both modes start at their first page without reading where buttonPanel sits.
        currentIndex = 0;
        currentIndexStore = 0;
        for (int i = 0; i < 10; i++)
        {
        }
    }

    void On_SwipeStart(Gesture gesture)
    {
        if (StaticVariables.swipePanelInt == 1)
        {
            origPos = buttonPanel.transform.position;
        }
        pos = new Vector3(origPos.x - 280, origPos.y, origPos.y);
        if (gesture.fingerIndex == 0 && trail == null)
        {
            Vector3 pos = gesture.GetTouchToWordlPoint(5f);
        }

    }

    void On_Swipe(Gesture gesture)
    {
        Vector3 pos = gesture.GetTouchToWordlPoint(5f);
    }

    void Update()
    {
    }


    void On_SwipeEnd(Gesture gesture)
    {
        float currentAngle = gesture.GetSwipeOrDragAngle();
        // Left and Right are matched by enum name; any other direction leaves the panel unchanged.
        if (gesture.swipe.ToString() == "Right")
        {
            MoveRight();
        }
        if (gesture.swipe.ToString() == "Left")
        {
            MoveLeft();
        }
    }


    public void MoveLeft()
    {
        //If the player has come to the rightmost dot then do nothing
        if (canMove)
        {
            // The mode is read when the step begins; with any other mode value the swipe changes
            // nothing.
            if (StaticVariables.swipePanelInt == 1)
            {
                if (currentIndex < 3)
                {
                    print("CurrInd : " + currentIndex);
                    // Cleared before the tween so that a second swipe within the 0.3 s is ignored
                    // rather than starting a tween from a mid-slide position.
                    canMove = false;
                    // Each step moves the panel 450 units; store steps move it 490.
                    if (StaticVariables.swipePanelInt == 1)
                    {
                        buttonPanel.AddComponent<TweenPosition>();
                        buttonPanel.GetComponent<TweenPosition>().duration = 0.3f;
                        buttonPanel.GetComponent<TweenPosition>().from = buttonPanel.transform.localPosition;
                        buttonPanel.GetComponent<TweenPosition>().steeperCurves = false;
                        buttonPanel.GetComponent<TweenPosition>().to = new Vector3(buttonPanel.transform.localPosition.x - 450, buttonPanel.transform.localPosition.y, buttonPanel.transform.localPosition.z);
                        buttonPanel.GetComponent<TweenPosition>().PlayForward();
                    }

                    StartCoroutine("ChangePos");

                    // Trace: from page 0 at x 0, steps target x -450, -900 and -1350 for pages 1
                    // to 3; at page 3 the guard refuses more.
                    currentIndex++;
                }
            }
            else if (StaticVariables.swipePanelInt == 2)
            {
                // Three store pages: the store index can rise to 2 at 490 units a step, so page 2
                // sits 980 units left of page 0.
                if (currentIndexStore < 2)
                {
                    print("CurrIndStore : " + currentIndexStore);
                    canMove = false;
                    if (StaticVariables.swipePanelInt == 2)
                    {
                        buttonPanel.AddComponent<TweenPosition>();
                        buttonPanel.GetComponent<TweenPosition>().duration = 0.3f;
                        buttonPanel.GetComponent<TweenPosition>().from = buttonPanel.transform.localPosition;
                        buttonPanel.GetComponent<TweenPosition>().steeperCurves = false;
                        buttonPanel.GetComponent<TweenPosition>().to = new Vector3(buttonPanel.transform.localPosition.x - 490, buttonPanel.transform.localPosition.y, buttonPanel.transform.localPosition.z);
                        buttonPanel.GetComponent<TweenPosition>().PlayForward();

                    }

                    StartCoroutine("ChangePos");

                    currentIndexStore++;
                }
            }
        }
    }

    /// <summary>
    /// Mirror of MoveLeft: lowers the index toward 0 and targets the same distance to the right in
    /// each mode.
    /// </summary>
    public void MoveRight()
    {
        //If the player has come to the leftmost dot then do nothing
        if (canMove)
        {
            if (StaticVariables.swipePanelInt == 1)
            {
                if (currentIndex > 0)
                {
                    print("CurrInd : " + currentIndex);
                    canMove = false;
                    if (StaticVariables.swipePanelInt == 1)
                    {
                        buttonPanel.AddComponent<TweenPosition>();
                        buttonPanel.GetComponent<TweenPosition>().duration = 0.3f;
                        buttonPanel.GetComponent<TweenPosition>().from = buttonPanel.transform.localPosition;
                        buttonPanel.GetComponent<TweenPosition>().steeperCurves = false;
                        buttonPanel.GetComponent<TweenPosition>().to = new Vector3(buttonPanel.transform.localPosition.x + 450, buttonPanel.transform.localPosition.y, buttonPanel.transform.localPosition.z);

                    }
                    StartCoroutine("ChangePos");

                    currentIndex--;
                }
            }
            else if (StaticVariables.swipePanelInt == 2)
            {
                if (currentIndexStore > 0)
                {
                    print("currentIndexStore : " + currentIndexStore);
                    canMove = false;
                    if (StaticVariables.swipePanelInt == 2)
                    {
                        buttonPanel.AddComponent<TweenPosition>();
                        buttonPanel.GetComponent<TweenPosition>().duration = 0.3f;
                        buttonPanel.GetComponent<TweenPosition>().from = buttonPanel.transform.localPosition;
                        buttonPanel.GetComponent<TweenPosition>().steeperCurves = false;
                        buttonPanel.GetComponent<TweenPosition>().to = new Vector3(buttonPanel.transform.localPosition.x + 490, buttonPanel.transform.localPosition.y, buttonPanel.transform.localPosition.z);

                    }
                    StartCoroutine("ChangePos");

                    // At store page 0 the guard above ignores further Right swipes.
                    currentIndexStore--;
                }
            }
        }

    }

    /// <summary>
    /// After the 0.3 s slide, removes the slide's tween and allows swiping again in both panels.
    /// </summary>
    IEnumerator ChangePos()
    {
        yield return new WaitForSeconds(0.3f);
        // Both branches destroy the same tween, so the next step's AddComponent leaves a single
        // TweenPosition; with any other mode value canMove is still reset.
        if (StaticVariables.swipePanelInt == 1)
        {
            Destroy(buttonPanel.GetComponent<TweenPosition>());
        }
        else if (StaticVariables.swipePanelInt == 2)
        {
            Destroy(buttonPanel.GetComponent<TweenPosition>());
        }
        canMove = true;
    }
}
