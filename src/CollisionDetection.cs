/*
 * Handles 2D trigger entries on the object this script is on, matching both objects by their
 * names. When Character1 touches Candy1, Candy2 or Candy3 and that candy is not being tweened, the
 * candy is destroyed and the first hidden heart image is shown, checking heart4 down to heart1. If
 * all four hearts are already shown, the candy is left alone. ConeColl and CreamColl snap an
 * arriving cone or cream to fixed anchored positions and tag a named scene object "NotMove". A
 * coroutine later resets the hands, cone and cream. Scene objects are looked up by name at each
 * use, so they must exist and be active whenever these paths run.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class CollisionDetection : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
    void Update()
    {
    }
    void OnTriggerEnter2D(Collider2D collisionObject)
    {
        print("Trigger Start  " + collisionObject.gameObject.name + this.gameObject.name);
        // iTween.Count returning zero means no iTween is running on the candy, so a candy still
        // moving under a tween is ignored. This condition applies to every branch below, including
        // the cone and cream ones.
        if (collisionObject.name == "Candy1" && this.gameObject.name == "Character1" && iTween.Count(collisionObject.gameObject)<=0)
        {
            // The candy is eaten only if at least one heart is hidden. With all four hearts shown,
            // nothing happens and the candy stays in the scene.
            if (!GameObject.Find("heart4").GetComponent<Image>().enabled || !GameObject.Find("heart3").GetComponent<Image>().enabled ||
                !GameObject.Find("heart2").GetComponent<Image>().enabled || !GameObject.Find("heart1").GetComponent<Image>().enabled)
            {
                // Destroy takes effect at the end of the frame, so the heart update and the tag
                // change below still work on this object.
                Destroy(collisionObject.gameObject);
                // Hearts are refilled from heart4 downward, and only one per candy. For example,
                // with heart4 and heart3 shown and heart2 and heart1 hidden, heart2 is enabled and
                // heart1 stays hidden.
                if (!GameObject.Find("heart4").GetComponent<Image>().enabled)
                {
                    print("4");
                    GameObject.Find("heart4").GetComponent<Image>().enabled = true;
                }
                else if (!GameObject.Find("heart3").GetComponent<Image>().enabled)
                {
                    print("3");
                    GameObject.Find("heart3").GetComponent<Image>().enabled = true;
                }
                else if (!GameObject.Find("heart2").GetComponent<Image>().enabled)
                {
                    print("2");
                    GameObject.Find("heart2").GetComponent<Image>().enabled = true;
                }
                else if (!GameObject.Find("heart1").GetComponent<Image>().enabled)
                {
                    print("1");
                    GameObject.Find("heart1").GetComponent<Image>().enabled = true;
                }
                // Tagging the candy "NotMove" affects it for the rest of the frame, until the
                // deferred destroy removes it.
                collisionObject.tag = "NotMove";
            }
        }
        else   if (collisionObject.name == "Candy2" && this.gameObject.name == "Character1" && iTween.Count(collisionObject.gameObject) <= 0)
        {
            // The Candy2 and Candy3 branches repeat the Candy1 steps exactly, so any change to
            // heart handling has to be made in all three places.
            if (!GameObject.Find("heart4").GetComponent<Image>().enabled || !GameObject.Find("heart3").GetComponent<Image>().enabled ||
                        !GameObject.Find("heart2").GetComponent<Image>().enabled || !GameObject.Find("heart1").GetComponent<Image>().enabled)
            {
                Destroy(collisionObject.gameObject);
                if (!GameObject.Find("heart4").GetComponent<Image>().enabled)
                {
                    print("4");
                    GameObject.Find("heart4").GetComponent<Image>().enabled = true;
                }
                else if (!GameObject.Find("heart3").GetComponent<Image>().enabled)
                {
                    print("3");
                    GameObject.Find("heart3").GetComponent<Image>().enabled = true;
                }
                else if (!GameObject.Find("heart2").GetComponent<Image>().enabled)
                {
                    print("2");
                    GameObject.Find("heart2").GetComponent<Image>().enabled = true;
                }
                else if (!GameObject.Find("heart1").GetComponent<Image>().enabled)
                {
                    print("1");
                    GameObject.Find("heart1").GetComponent<Image>().enabled = true;
                }
                collisionObject.tag = "NotMove";
            }
        }
        else if (collisionObject.name == "Candy3" && this.gameObject.name == "Character1" && iTween.Count(collisionObject.gameObject) <= 0)
        {
            if (!GameObject.Find("heart4").GetComponent<Image>().enabled || !GameObject.Find("heart3").GetComponent<Image>().enabled ||
                        !GameObject.Find("heart2").GetComponent<Image>().enabled || !GameObject.Find("heart1").GetComponent<Image>().enabled)
            {
                Destroy(collisionObject.gameObject);
                if (!GameObject.Find("heart4").GetComponent<Image>().enabled)
                {
                    print("4");
                    GameObject.Find("heart4").GetComponent<Image>().enabled = true;
                }
                else if (!GameObject.Find("heart3").GetComponent<Image>().enabled)
                {
                    print("3");
                    GameObject.Find("heart3").GetComponent<Image>().enabled = true;
                }
                else if (!GameObject.Find("heart2").GetComponent<Image>().enabled)
                {
                    print("2");
                    GameObject.Find("heart2").GetComponent<Image>().enabled = true;
                }
                else if (!GameObject.Find("heart1").GetComponent<Image>().enabled)
                {
                    print("1");
                    GameObject.Find("heart1").GetComponent<Image>().enabled = true;
                }
                collisionObject.tag = "NotMove";
            }
        }
      else  if (collisionObject.name == "Cone" && this.gameObject.name == "ConeColl" && iTween.Count(collisionObject.gameObject) <= 0)
        {
                // Here the tag goes on ConeIcon, which is found by name, and not on the colliding
                // cone itself.
                GameObject.Find("ConeIcon").tag = "NotMove";

                // anchoredPosition is relative to the cone's parent RectTransform and its anchors,
                // so this fixed position depends on that layout.
                collisionObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(100, -185);
        }
        else if (collisionObject.name == "Cream" && this.gameObject.name == "CreamColl" && iTween.Count(collisionObject.gameObject) <= 0)
        {

            // The "NotMove" tag is put on bucketVanilla, not on the arriving cream.
            GameObject.Find("bucketVanilla").tag = "NotMove";
            collisionObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(-105, -190);
        }

    }
    IEnumerator HandsMoveBack()
    {
        // Waits five seconds before resetting anything. MoveTo then starts a two-second tween and
        // returns at once, so the following lines run in the same frame while the hands are still
        // moving.
        yield return new WaitForSeconds(5);
        iTween.MoveTo(GameObject.Find("Hands"), iTween.Hash("position", new Vector3(0.12f, -0.84f, -10.4f), "time", 2f));
        GameObject.Find("Cone").GetComponent<RectTransform>().anchoredPosition = new Vector2(8,-188);
        // Cream is reparented under Cone before its position is set. Because of this order, the
        // anchoredPosition on the next line (0, 50) is measured against the cone. The parent
        // setter keeps the world position, and the next line then replaces it.
        GameObject.Find("Cream").transform.parent = GameObject.Find("Cone").transform;
        GameObject.Find("Cream").GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 50);
        GameObject.Find("SmokeParticle").GetComponent<ParticleSystem>().Stop();
    }
   
}
