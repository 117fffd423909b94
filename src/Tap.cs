/*
 * Gives this object's material a random colour whenever an EasyTouch tap picks it.
 */
using UnityEngine;

public class Tap : MonoBehaviour {

    void OnEnable()
    {
        EasyTouch.On_SimpleTap += On_SimpleTap;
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
        EasyTouch.On_SimpleTap -= On_SimpleTap;
    }

	void On_SimpleTap( Gesture gesture)
    {
        // The tap event is static and reaches every subscriber, so only the tapped object reacts.
        if( gesture.pickObject == gameObject)
        {
            gameObject.GetComponent<Renderer>().material.color = new Color(Random.Range(0, 1f), Random.Range(0, 1f), Random.Range(0, 1f));
        }
    }
}
