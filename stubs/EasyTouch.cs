// Stand-in for the EasyTouch asset (EasyTouch, Gesture): not EasyTouch. The host raises the
// events: a tap on an object, or a swipe to the left or right across the screen's middle.
using System;
using UnityEngine;

public class EasyTouch
{
    public enum SwipeDirection { None, Left, Right }

    public static event Action<Gesture> On_SimpleTap;
    public static event Action<Gesture> On_SwipeStart;
    public static event Action<Gesture> On_Swipe;
    public static event Action<Gesture> On_SwipeEnd;

    public static void Tap(GameObject picked) =>
        On_SimpleTap?.Invoke(new Gesture { pickObject = picked, position = new Vector2(Screen.width / 2f, Screen.height / 2f) });

    public static void Swipe(SwipeDirection direction)
    {
        float dx = direction == SwipeDirection.Left ? -200f : direction == SwipeDirection.Right ? 200f : 0f;
        var gesture = new Gesture
        {
            swipe = direction,
            swipeVector = new Vector2(dx, 0f),
            position = new Vector2(Screen.width / 2f + dx, Screen.height / 2f),
        };
        On_SwipeStart?.Invoke(gesture);
        On_Swipe?.Invoke(gesture);
        On_SwipeEnd?.Invoke(gesture);
    }
}

public class Gesture
{
    public int fingerIndex;
    public EasyTouch.SwipeDirection swipe;
    public GameObject pickObject;
    public Vector2 position;
    public Vector2 swipeVector;

    public Vector3 GetTouchToWordlPoint(float z) => Camera.main.ScreenToWorldPoint(new Vector3(position.x, position.y, z));

    public Vector3 GetTouchToWordlPoint(float z, bool worldZ) =>
        worldZ ? Camera.main.ScreenToWorldPoint(new Vector3(position.x, position.y, z - Camera.main.transform.position.z)) : GetTouchToWordlPoint(z);

    public float GetSwipeOrDragAngle() => (float)(Math.Atan2(swipeVector.y, swipeVector.x) * 180.0 / Math.PI);
}
