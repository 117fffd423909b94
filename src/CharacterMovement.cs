/*
 * Runs one customer's order cycle using shared state in StaticVariables. MoveStart or
 * MoveStartSecondTime picks a random recipe allowed for the current level, stores it in this
 * customer's slot of the shared arrays, shows its sprite and places the customer at its point,
 * either at once or after 8 s. HeartDecrease and MoveForward then wait 10 s each before sending
 * the customer to point4 and releasing its point and slot. AnimForwardFinished does a similar
 * release and also calls StaticVariables.LastCustomerOut.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CharacterMovement : MonoBehaviour
{ 
    bool characterMove;
    /// <summary>
    /// Seat position for this customer; on leaving, matching it against point1 to point3 decides
    /// which occupancy flag is cleared.
    /// </summary>
    public Vector3 points;

    public bool customerEntertain;
    /// <summary>
    /// 1-based: it indexes the shared arrays as CustomerNo - 1 and is matched against 1, 2 and 3 on
    /// release.
    /// </summary>
    public int CustomerNo;
    public int FlavoursCanOrdered;
    public GameObject popupFlavour;
    public int[] flavourNo = new int[3];

    public GameObject ToppingFlavourPop;
    public int ToppingFlavourNo;
    public int ToppingAdded;
    public int RecipeOrdered;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void MoveStart()
    {
        // Integer Random.Range excludes its upper bound, so the + 1 makes the level limit
        // inclusive: a limit of 3 gives 1, 2 or 3. LevelSelect is 1-based.
        RecipeOrdered = Random.Range(1, StaticVariables.LimitRecipeInLevels[StaticVariables.LevelSelect - 1] + 1);
        StaticVariables.CustomerRecipes[CustomerNo - 1] = StaticVariables.RecipeCode[RecipeOrdered - 1];
        StaticVariables.RecipesNo[CustomerNo - 1] = RecipeOrdered;
        // Child 6 must carry an Image; its sprite is loaded from Resources/Recipes/ plus the
        // recipe number.
        transform.GetChild(6).GetComponent<Image>().sprite = Resources.Load<Sprite>("Recipes/" + RecipeOrdered);
        gameObject.transform.localPosition = points;
        StartCoroutine("HeartDecrease");
        
    }

    public void MoveStartSecondTime()
    {
        RecipeOrdered = Random.Range(1, StaticVariables.LimitRecipeInLevels[StaticVariables.LevelSelect - 1] + 1);
        StaticVariables.CustomerRecipes[CustomerNo - 1] = StaticVariables.RecipeCode[RecipeOrdered - 1];
        StaticVariables.RecipesNo[CustomerNo - 1] = RecipeOrdered;
        transform.GetChild(6).GetComponent<Image>().sprite = Resources.Load<Sprite>("Recipes/" + RecipeOrdered);
        // Same order setup as MoveStart, but the move to points waits 8 s in Moveagain.
        StartCoroutine("Moveagain");
    }

    IEnumerator Moveagain()
    {
        // WaitForSeconds uses scaled time, so this and the later waits halt while Time.timeScale
        // is 0.
        yield return new WaitForSeconds(8f);
        gameObject.transform.localPosition = points;
        StartCoroutine("HeartDecrease");
    }

    IEnumerator HeartDecrease()
    {
        yield return new WaitForSeconds(10);
        StartCoroutine("MoveForward");

    }

    IEnumerator MoveForward()
    {
        yield return new WaitForSeconds(10);        
        // Reached 20 s after arrival (10 s in HeartDecrease plus 10 s here) if nothing has stopped
        // the chain.
        StaticVariables.customerIn--;
        gameObject.transform.localPosition = StaticVariables.point4;
        // Only the first matching point is released; a value equal to none of them leaves every
        // flag unchanged.
        if (StaticVariables.point1 == points)
        {
            StaticVariables.point1occupy = false;
        }
        else if (StaticVariables.point2 == points)
        {
           StaticVariables.point2occupy = false;
        }
        else if (StaticVariables.point3 == points)
        {
            StaticVariables.point3occupy = false;
        }

        if (CustomerNo == 1)
        {
            StaticVariables.customer1Move = false;
            // Both the recipe code and number are cleared here, while AnimForwardFinished clears
            // only the code.
            StaticVariables.CustomerRecipes[CustomerNo - 1] = string.Empty;
            StaticVariables.RecipesNo[CustomerNo - 1] = 0;
        }
        else if (CustomerNo == 2)
        {
            StaticVariables.customer2Move = false;
            StaticVariables.CustomerRecipes[CustomerNo - 1] = string.Empty;
            StaticVariables.RecipesNo[CustomerNo - 1] = 0;
        }
        else if (CustomerNo == 3)
        {
            StaticVariables.customer3Move = false;
            StaticVariables.CustomerRecipes[CustomerNo - 1] = string.Empty;
            StaticVariables.RecipesNo[CustomerNo - 1] = 0;
        }
    }

    void AnimForwardFinished()
    {
        StaticVariables.customerIn--;
        StaticVariables.LastCustomerOut();
        // Resets the topping count before the slot is reused.
        ToppingAdded = 0;
        if (StaticVariables.point1 == points)
        {
            StaticVariables.point1occupy = false;
        }
        else if (StaticVariables.point2 == points)
        {
            StaticVariables.point2occupy = false;
        }
        else if (StaticVariables.point3 == points)
        {
            StaticVariables.point3occupy = false;
        }

        if (CustomerNo == 1)
        {
            StaticVariables.customer1Move = false;
            StaticVariables.CustomerRecipes[CustomerNo - 1] = string.Empty;
        }
        else if (CustomerNo == 2)
        {
            StaticVariables.customer2Move = false;
            StaticVariables.CustomerRecipes[CustomerNo - 1] = string.Empty;
        }
        else if (CustomerNo == 3)
        {
            StaticVariables.customer3Move = false;
            StaticVariables.CustomerRecipes[CustomerNo - 1] = string.Empty;
        }
    } 
}
