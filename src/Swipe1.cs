/*
 * Pages one of two swipeable panels through buttonPanel, with the shared static
 * StaticVariables.swipePanelInt choosing which. Mode 1 is a four-page panel tracked by
 * currentIndex and marked by the dots Dot1 to Dot4; mode 2 is a two-page store tracked by
 * currentIndexStore and marked by DotStore1 and DotStore2. A Left swipe calls MoveLeft and a Right
 * swipe calls MoveRight; each step swaps the dot sprites, then tweens the panel 450 units in mode
 * 1 or 490 in mode 2 over 0.3 s. A single canMove flag covers both modes and stays false until
 * ChangePos has removed the tween.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Swipe1 : MonoBehaviour
{
    TextMesh textMesh = null;
    GameObject trail;
    public GameObject buttonPanel;
    public GameObject[] buttonsArray;
    /// <summary>
    /// Page of the mode 1 panel, 0..3; page n is marked by highlighting Dot(n+1).
    /// </summary>
    int currentIndex;
    /// <summary>
    /// Page of the store panel, 0..1, kept apart from currentIndex so switching modes does not lose
    /// either position.
    /// </summary>
    int currentIndexStore;

    Vector3 origPos;
    Vector3 pos;
    public GameObject leftbutton;
    public GameObject rightbutton;
    public GameObject MainMenuController;
    public float targetAlpha;
    /// <summary>
    /// Shared by both modes, so a step in one mode also blocks the other until ChangePos runs.
    /// </summary>
    bool canMove = true;
    

    void OnEnable()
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
        // Both panels start on their first page; the dot sprites are not set here.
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
        // Direction is matched by the enum name; MoveLeft and MoveRight are public, so they can
        // also be called without a swipe.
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
            // The mode is read at call time and the limits differ per mode, 3 here for four pages
            // and 1 below for two; with any other mode value the swipe does nothing.
            if (StaticVariables.swipePanelInt == 1)
            {
                if (currentIndex < 3)
                {
                    print("CurrInd : " + currentIndex);
                    // Highlights the dot of the page being entered before the index changes: from
                    // page 0 the next page is 1, so Dot2 gets Dot-1 and the rest get Dot.
                    // GameObject.Find returns null when no active object has the name, so every
                    // dot must be active.
                    if (currentIndex == 0)
                    {
                        GameObject.Find("Dot2").GetComponent<Image>().sprite = Resources.Load<Sprite>("New-Popup/Dot-1");
                        GameObject.Find("Dot1").GetComponent<Image>().sprite = Resources.Load<Sprite>("New-Popup/Dot");
                        GameObject.Find("Dot3").GetComponent<Image>().sprite = Resources.Load<Sprite>("New-Popup/Dot");
                        GameObject.Find("Dot4").GetComponent<Image>().sprite = Resources.Load<Sprite>("New-Popup/Dot");
                    }
                    else if (currentIndex == 1)
                    {
                        GameObject.Find("Dot3").GetComponent<Image>().sprite = Resources.Load<Sprite>("New-Popup/Dot-1");
                        GameObject.Find("Dot1").GetComponent<Image>().sprite = Resources.Load<Sprite>("New-Popup/Dot");
                        GameObject.Find("Dot2").GetComponent<Image>().sprite = Resources.Load<Sprite>("New-Popup/Dot");
                        GameObject.Find("Dot4").GetComponent<Image>().sprite = Resources.Load<Sprite>("New-Popup/Dot");
                    }
                    else if (currentIndex == 2)
                    {
                        GameObject.Find("Dot4").GetComponent<Image>().sprite = Resources.Load<Sprite>("New-Popup/Dot-1");
                        GameObject.Find("Dot1").GetComponent<Image>().sprite = Resources.Load<Sprite>("New-Popup/Dot");
                        GameObject.Find("Dot3").GetComponent<Image>().sprite = Resources.Load<Sprite>("New-Popup/Dot");
                        GameObject.Find("Dot2").GetComponent<Image>().sprite = Resources.Load<Sprite>("New-Popup/Dot");
                    }

                    // Set before the tween starts so a swipe arriving during the 0.3 s slide is
                    // ignored.
                    canMove = false;
                    buttonPanel.AddComponent<TweenPosition>();
                    buttonPanel.GetComponent<TweenPosition>().duration = 0.3f;
                    buttonPanel.GetComponent<TweenPosition>().from = buttonPanel.transform.localPosition;
                    buttonPanel.GetComponent<TweenPosition>().steeperCurves = false;
                    // Trace: from localPosition.x 0, three left steps target -450, -900 and -1350,
                    // with currentIndex ending at 3 where the guard stops further steps.
                    buttonPanel.GetComponent<TweenPosition>().to = new Vector3(buttonPanel.transform.localPosition.x - 450, buttonPanel.transform.localPosition.y, buttonPanel.transform.localPosition.z);
                    buttonPanel.GetComponent<TweenPosition>().PlayForward();
                    StartCoroutine("ChangePos");
                    currentIndex++;
                }
            }
            else if (StaticVariables.swipePanelInt == 2)
            {
                // The store has two pages, so only page 0 can step forward.
                if (currentIndexStore < 1)
                {
                    print("CurrIndStore : " + currentIndexStore);
                    canMove = false;
                    if (currentIndexStore == 0)
                    {
                        // Entering store page 1 highlights DotStore2 and dims DotStore1.
                        GameObject.Find("DotStore2").GetComponent<Image>().sprite = Resources.Load<Sprite>("New-Popup/Dot-1");
                        GameObject.Find("DotStore1").GetComponent<Image>().sprite = Resources.Load<Sprite>("New-Popup/Dot");
                    }

                    buttonPanel.AddComponent<TweenPosition>();
                    buttonPanel.GetComponent<TweenPosition>().duration = 0.3f;
                    buttonPanel.GetComponent<TweenPosition>().from = buttonPanel.transform.localPosition;
                    buttonPanel.GetComponent<TweenPosition>().steeperCurves = false;
                    buttonPanel.GetComponent<TweenPosition>().to = new Vector3(buttonPanel.transform.localPosition.x - 490, buttonPanel.transform.localPosition.y, buttonPanel.transform.localPosition.z);
                    buttonPanel.GetComponent<TweenPosition>().PlayForward();

                    StartCoroutine("ChangePos");

                    currentIndexStore++;
                }
            }
        }
    }

    public void MoveRight()
    {
        //If the player has come to the leftmost dot then do nothing
        if (canMove)
        {
            if (StaticVariables.swipePanelInt == 1)
            {
                if (currentIndex > 0)
                {
                    print("CurrIndd : " + currentIndex);
                    // Going back highlights the page being entered: from page 3 Dot3 is lit, from
                    // 2 Dot2, from 1 Dot1, matching Dot(n+1) for the new page n.
                    if (currentIndex == 3)
                    {
                        GameObject.Find("Dot3").GetComponent<Image>().sprite = Resources.Load<Sprite>("New-Popup/Dot-1");
                        GameObject.Find("Dot2").GetComponent<Image>().sprite = Resources.Load<Sprite>("New-Popup/Dot");
                        GameObject.Find("Dot1").GetComponent<Image>().sprite = Resources.Load<Sprite>("New-Popup/Dot");
                        GameObject.Find("Dot4").GetComponent<Image>().sprite = Resources.Load<Sprite>("New-Popup/Dot");
                    }
                    else if (currentIndex == 2)
                    {
                        GameObject.Find("Dot2").GetComponent<Image>().sprite = Resources.Load<Sprite>("New-Popup/Dot-1");
                        GameObject.Find("Dot1").GetComponent<Image>().sprite = Resources.Load<Sprite>("New-Popup/Dot");
                        GameObject.Find("Dot3").GetComponent<Image>().sprite = Resources.Load<Sprite>("New-Popup/Dot");
                        GameObject.Find("Dot4").GetComponent<Image>().sprite = Resources.Load<Sprite>("New-Popup/Dot");
                    }
                    else if (currentIndex == 1)
                    {
                        GameObject.Find("Dot1").GetComponent<Image>().sprite = Resources.Load<Sprite>("New-Popup/Dot-1");
                        GameObject.Find("Dot2").GetComponent<Image>().sprite = Resources.Load<Sprite>("New-Popup/Dot");
                        GameObject.Find("Dot3").GetComponent<Image>().sprite = Resources.Load<Sprite>("New-Popup/Dot");
                        GameObject.Find("Dot4").GetComponent<Image>().sprite = Resources.Load<Sprite>("New-Popup/Dot");
                    }
                    canMove = false;
                    buttonPanel.AddComponent<TweenPosition>();
                    buttonPanel.GetComponent<TweenPosition>().duration = 0.3f;
                    buttonPanel.GetComponent<TweenPosition>().from = buttonPanel.transform.localPosition;
                    buttonPanel.GetComponent<TweenPosition>().steeperCurves = false;
                    // The target is 450 units to the right, the mirror of a left step.
                    buttonPanel.GetComponent<TweenPosition>().to = new Vector3(buttonPanel.transform.localPosition.x + 450, buttonPanel.transform.localPosition.y, buttonPanel.transform.localPosition.z);

                    StartCoroutine("ChangePos");

                    currentIndex--;
                }
            }
            else if (StaticVariables.swipePanelInt == 2)
            {
                if (currentIndexStore > 0)
                {
                    print("currentIndexStore : " + currentIndexStore);
                    // Returning to store page 0 relights DotStore1; the 490-unit target mirrors
                    // the left step.
                    if (currentIndexStore == 1)
                    {
                        GameObject.Find("DotStore1").GetComponent<Image>().sprite = Resources.Load<Sprite>("New-Popup/Dot-1");
                        GameObject.Find("DotStore2").GetComponent<Image>().sprite = Resources.Load<Sprite>("New-Popup/Dot");
                    }
                    canMove = false;
                    buttonPanel.AddComponent<TweenPosition>();
                    buttonPanel.GetComponent<TweenPosition>().duration = 0.3f;
                    buttonPanel.GetComponent<TweenPosition>().from = buttonPanel.transform.localPosition;
                    buttonPanel.GetComponent<TweenPosition>().steeperCurves = false;
                    buttonPanel.GetComponent<TweenPosition>().to = new Vector3(buttonPanel.transform.localPosition.x + 490, buttonPanel.transform.localPosition.y, buttonPanel.transform.localPosition.z);

                    StartCoroutine("ChangePos");

                    currentIndexStore--;
                }
            }
        }

    }

    IEnumerator ChangePos()
    {
        // Waits as long as the 0.3 s tween so the panel has reached its target before it can be
        // moved again.
        yield return new WaitForSeconds(0.3f);
        // Both modes remove the tween so the next step's AddComponent leaves one TweenPosition for
        // its GetComponent calls; for any other mode value only canMove is reset.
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
