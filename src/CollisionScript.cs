/*
 * Runs when a candy with this script enters the trigger of a character named Maincharacter1, 2 or
 * 3. The candy raises the character's meter, which is the Image on the character's fourth child,
 * and then destroys itself. The three name blocks work the same way, and since an object has only
 * one name, at most one of them acts per trigger. A separate coroutine resets a given object's tag
 * after one second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class CollisionScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	void Update () {
    }
    void OnTriggerEnter2D(Collider2D collisionObject)
    {
        print("Trigger Start  " + collisionObject.gameObject.name + this.gameObject.name);
        // GetChild(3) needs the character to have at least four children, with an Image on the
        // fourth.
        if (collisionObject.name == "Maincharacter1" || collisionObject.name == "Maincharacter2" || collisionObject.name == "Maincharacter3")
        {
            if (this.gameObject.name =="Candy1")
            {
                // A meter at half or less (red under 0.3) is raised to half and turned green; a
                // fuller one is filled.
                if (collisionObject.transform.GetChild(3).GetComponent<Image>().fillAmount <= 0.5f)
                {
                    collisionObject.transform.GetChild(3).GetComponent<Image>().fillAmount = 0.5f;
                    collisionObject.transform.GetChild(3).GetComponent<Image>().color = Color.green;
                }
                else
                {
                    // Image.fillAmount stays within 0 to 1, so adding 1 fills any meter above
                    // half. For example, 0.7 becomes 1 and keeps its current color.
                    collisionObject.transform.GetChild(3).GetComponent<Image>().fillAmount += 1f;
                }
                
                // Destroying the candy here stops it from counting again. The later blocks still
                // run in this call but fail their name checks.
                Destroy(this.gameObject);
                
            }
        }


        if (collisionObject.name == "Maincharacter1" || collisionObject.name == "Maincharacter2" || collisionObject.name == "Maincharacter3")
        {
            if (this.gameObject.name == "Candy2")
            {
                if (collisionObject.transform.GetChild(3).GetComponent<Image>().fillAmount <= 0.5f)
                {
                    collisionObject.transform.GetChild(3).GetComponent<Image>().fillAmount = 0.5f;
                    collisionObject.transform.GetChild(3).GetComponent<Image>().color = Color.green;
                }
                else
                {
                    collisionObject.transform.GetChild(3).GetComponent<Image>().fillAmount += 1f;
                }

                Destroy(this.gameObject);

            }
        }
        if (collisionObject.name == "Maincharacter1" || collisionObject.name == "Maincharacter2" || collisionObject.name == "Maincharacter3")
        {
            if (this.gameObject.name == "Candy3")
            {
                if (collisionObject.transform.GetChild(3).GetComponent<Image>().fillAmount <= 0.5f)
                {
                    collisionObject.transform.GetChild(3).GetComponent<Image>().fillAmount = 0.5f;
                    collisionObject.transform.GetChild(3).GetComponent<Image>().color = Color.green;
                }
                else
                {
                    collisionObject.transform.GetChild(3).GetComponent<Image>().fillAmount += 1f;
                }

                Destroy(this.gameObject);

            }
        }
    }
    
    /// <summary>
    /// After one second, clears the tag on the object passed in by setting it to "Untagged".
    /// </summary>
    IEnumerator IceTouchEnable(GameObject gobject)
    {
        yield return new WaitForSeconds(1);

        gobject.tag = "Untagged";
    }
}
