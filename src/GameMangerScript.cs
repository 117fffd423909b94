/*
 * Runs one level of an ice-cream serving game. It builds the shelves from per-level limits and
 * stock counts, spawns up to three customers with random recipes, and checks the player's tray
 * against those recipes. Ingredient taps fill an eight-slot tray and add provisional coins. The
 * serve button compares the tray with each waiting customer's recipe string; a match plays an
 * eating sequence and spawns a coin to tap, and only that tap pays out and frees the customer's
 * spot. Repeating invokes drive a level timer bar and one patience bar per customer, all halted by
 * the shared pause flag in StaticVariables, and reaching the coin target or emptying the timer bar
 * slides in a result popup that reports to the ads controller when it finishes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// State shared with other screens (customer flags, spot occupancy, recipes, stock, tray count,
/// pause flag) is read and written through StaticVariables; the fields here hold this level's
/// counters and scene references.
/// </summary>
public class GameMangerScript : MonoBehaviour {

	/// <summary>
	/// Object moved by Drag after BeginDrag picks it; for the cone icon and the vanilla bucket it
	/// is a separate scene object, not the tapped icon.
	/// </summary>
	private GameObject imageToMove; 

	/// <summary>
	/// Seconds since this level's Start, advanced every frame in Update even while paused; the
	/// spawn cooldown compares it with StaticVariables.lastCustomerTimeIn.
	/// </summary>
	public static float runningTime;

	private float myTimer =300;

	/// <summary>
	/// Character slot 1 to 3 rolled on each spawn attempt; a roll whose character is already
	/// present spawns nobody that frame.
	/// </summary>
	private int randomCustomer;

	private int totalFlavours;
	/// <summary>
	/// Particle system moved to each tapped coin and played there.
	/// </summary>
	public GameObject coinsParticle;
	/// <summary>
	/// One shared smoke effect, moved 50 units above a character whenever it arrives or leaves.
	/// </summary>
	public GameObject SmokeParticle;

	public GameObject FlavourList1;
	public GameObject FlavourList2;
	public GameObject ToppingList1;
	public GameObject ToppingList2;
	public GameObject ToppingList3;

	/// <summary>
	/// Coins for every ingredient placed since the last payout, including a served tray whose coin
	/// has not been tapped yet; CoinsAdded subtracts the paid part and RecycleButton rolls the rest
	/// back.
	/// </summary>
	private int CoinsEarned;
	/// <summary>
	/// Amount fixed at the moment of a successful serve and held until the coin tap's CoinsAdded
	/// pays it out and zeroes it.
	/// </summary>
	private int CoinsServed;
	/// <summary>
	/// Per-level counts of unlocked items on each shelf, read in Start and used again by
	/// FlavourList and ToppingList to refuse empty pages.
	/// </summary>
	private int NoOfFlavours;
	private int NoOfLiquidTopping;
	private int NoOfSprinklesTopping;
	private int NoOfFruitsTopping;

	/// <summary>
	/// Renderers whose texture switches between the normal and the angry look for customers 1, 2
	/// and 3.
	/// </summary>
	public GameObject AngryTextureChar1;
	public GameObject AngryTextureChar2;
	public GameObject AngryTextureChar3;

	/// <summary>
	/// Coins paid out during this level only; Update compares it with the level target every frame.
	/// </summary>
	private int CoinsEarnedInLevel;
	/// <summary>
	/// Served and timed-out customer counts, shown in the GreenText and RedText labels.
	/// </summary>
	private int customerHandle;
	private int customerNotHandle;
	/// <summary>
	/// Next child index on the second flavour page; Start advances it once per flavour beyond the
	/// sixth, so page two fills from child 0.
	/// </summary>
	private int FlavourListOrder2;

	/// <summary>
	/// Level-start popup with the target and level number; TaskOKButton hides it and starts play.
	/// </summary>
	public GameObject TaskPopup;

	private SoundEffectPlay soundEffects;

	/// <summary>
	/// 1-based recipe number of the most recently spawned customer; minus one it indexes
	/// RecipeCode, and as text it names the sprite under Recipes/.
	/// </summary>
	public int RecipeOrdered;

	/// <summary>
	/// Scratch values for RandomPoints: the rolled spot number and the spot position it returns.
	/// </summary>
	private Vector3 NewCustomerPoint;
	private int NewCustomer;

	/// <summary>
	/// StopIEnum on this object is called before every scene load from this screen.
	/// </summary>
	public Exit exit;

	private string[] Item = { "", "", "", "", "", "","","" };

	/// <summary>
	/// Builds the level's HUD and shelves from the selected level, then starts the once-per-second
	/// timer bar. Level numbers are 1-based, so every per-level table is read at LevelSelect - 1.
	/// </summary>
	void  Start ()
	{
		// Restarts the static clock for this scene; being static, it would otherwise carry the
		// previous level's time into the spawn cooldown.
		runningTime = Time.deltaTime; 

		soundEffects = GameObject.Find("SoundEffects").GetComponent<SoundEffectPlay> ();



		// The Music preference stores 0 for playing and 1 for paused, the same values musicButton
		// writes; any other value leaves the background track as it is.
		if(PlayerPrefs.GetInt("Music") == 0)
		{	
			GameObject.Find("GamePlayBackground").GetComponent<AudioSource>().Play();
		}
		else if(PlayerPrefs.GetInt("Music")== 1)
		{
			GameObject.Find("GamePlayBackground").GetComponent<AudioSource>().Pause();
		}

		// Past level 1 the tutorial overlay is hidden and the task popup with its dimmed backdrop
		// shows at once; on level 1 the hint pages handled in PointerDown lead to the same popup.
		if (StaticVariables.LevelSelect>1) 
		{
			TaskPopup.SetActive (true);
			GameObject.Find("TransBg").GetComponent<Image>().enabled = true ;
			GameObject.Find("TransBgTuts").SetActive(false) ;
		}
		// The {0:00} format pads to at least two digits, so 7 shows as 07 while 125 stays 125.
		GameObject.Find("AccCoins").GetComponent<Text>().text = string.Format("{0:00}",PlayerPrefs.GetInt("TotalCoins"));
		GameObject.Find("levelCoins").GetComponent<Text>().text = string.Format("{0:00}",CoinsEarnedInLevel) ;
		GameObject.Find("TotallevelTarget").GetComponent<Text>().text = string.Format("{0:00}",StaticVariables.LevelTarget[StaticVariables.LevelSelect-1]) ;
		// TaskPopup children 0 and 3 are the target and level labels.
		TaskPopup.transform.GetChild(0).GetComponent<Text>().text = string.Format("{0:00}",StaticVariables.LevelTarget[StaticVariables.LevelSelect-1]);
		TaskPopup.transform.GetChild (3).GetComponent<Text> ().text = string.Format ("Level {0:00}", StaticVariables.LevelSelect);
		
		NoOfFlavours = StaticVariables.LimitFlavoursInLevels [StaticVariables.LevelSelect - 1];

		// ItemsQuantity is one flat stock array: indices 0 to 2 cones, 3 to 14 the twelve
		// flavours, 15 to 20 liquid toppings, 21 to 26 sprinkles and 27 to 32 fruits; each shelf
		// loop below adds its base offset.
		GameObject.Find ("ConeIcon1").transform.GetChild(0).GetComponent<Text>().text = string.Format("{0:00}",StaticVariables.ItemsQuantity[0]);

		// The second cone type appears from level 12 and the third from level 35; below those
		// levels their icons and counts stay hidden.
		if (StaticVariables.LevelSelect > 11) 
		{
			GameObject.Find ("ConeIcon2").GetComponent<Image>().enabled = true;
			GameObject.Find ("ConeIcon2").transform.GetChild(0).GetComponent<Text>().enabled = true;
			GameObject.Find ("ConeIcon2").transform.GetChild(0).GetComponent<Text>().text = string.Format("{0:00}",StaticVariables.ItemsQuantity[1]);
		} 
		if (StaticVariables.LevelSelect > 34) 
		{
			GameObject.Find ("ConeIcon3").GetComponent<Image>().enabled = true;
			GameObject.Find ("ConeIcon3").transform.GetChild(0).GetComponent<Text>().enabled = true;
			GameObject.Find ("ConeIcon3").transform.GetChild(0).GetComponent<Text>().text = string.Format("{0:00}",StaticVariables.ItemsQuantity[2]);
		}

		// The second flavour page tab is greyed when the level has six or fewer flavours, and
		// FlavourList refuses it by the same test.
		if (NoOfFlavours > 6) 
		{
			GameObject.Find ("Flavour2Button").GetComponent<Image> ().color = Color.white;
		} 
		else 
		{
			GameObject.Find ("Flavour2Button").GetComponent<Image> ().color = Color.grey;
		}

		// Flavours fill page one's six children first and then page two from child 0. Example: 8
		// flavours shows page-one children 0 to 5 with stock indices 3 to 8, and page-two children
		// 0 and 1 with stock indices 9 and 10.
		for (int i = 0; i < NoOfFlavours; i++) 
		{

			if (i < 6)
			{
				FlavourList1.transform.GetChild (i).GetComponent<Image> ().enabled = true;
				FlavourList1.transform.GetChild (i).transform.GetChild(0).GetComponent<Text> ().enabled = true;
				FlavourList1.transform.GetChild (i).transform.GetChild(0).GetComponent<Text> ().text = string.Format("{0:00}",StaticVariables.ItemsQuantity[i + 3]);
			}
			else
			{
				FlavourList2.transform.GetChild (FlavourListOrder2).GetComponent<Image> ().enabled = true;
				FlavourList2.transform.GetChild (FlavourListOrder2).transform.GetChild(0).GetComponent<Text> ().enabled = true;
				FlavourList2.transform.GetChild (FlavourListOrder2).transform.GetChild(0).GetComponent<Text> ().text = string.Format("{0:00}",StaticVariables.ItemsQuantity[i + 3]);
				FlavourListOrder2 += 1;
			}
		}

		// Each topping loop reveals the first N children of its shelf, N coming from the level
		// table; a count of zero leaves that shelf blank.
		NoOfLiquidTopping = StaticVariables.LimitLiquidToppingsInLevels [StaticVariables.LevelSelect - 1];

		for (int j = 0; j < NoOfLiquidTopping; j++) 
		{
			ToppingList1.transform.GetChild (j).GetComponent<Image> ().enabled = true;
			ToppingList1.transform.GetChild (j).transform.GetChild(0).GetComponent<Text> ().enabled = true;
			ToppingList1.transform.GetChild (j).transform.GetChild(0).GetComponent<Text> ().text = string.Format("{0:00}",StaticVariables.ItemsQuantity[j + 15]);
		}

		NoOfSprinklesTopping = StaticVariables.LimitSprinklesToppingsInLevels [StaticVariables.LevelSelect - 1];

		for (int j = 0; j < NoOfSprinklesTopping; j++)
		{
			ToppingList2.transform.GetChild (j).GetComponent<Image> ().enabled = true;
			ToppingList2.transform.GetChild (j).transform.GetChild(0).GetComponent<Text> ().enabled = true;
			ToppingList2.transform.GetChild (j).transform.GetChild(0).GetComponent<Text> ().text = string.Format("{0:00}",StaticVariables.ItemsQuantity[j + 21]);
		}

		NoOfFruitsTopping = StaticVariables.LimitFruitToppingsInLevels [StaticVariables.LevelSelect - 1];

		for (int j = 0; j < NoOfFruitsTopping; j++) 
		{
			ToppingList3.transform.GetChild (j).GetComponent<Image> ().enabled = true;
			ToppingList3.transform.GetChild (j).transform.GetChild(0).GetComponent<Text> ().enabled = true;
			ToppingList3.transform.GetChild (j).transform.GetChild(0).GetComponent<Text> ().text = string.Format("{0:00}",StaticVariables.ItemsQuantity[j + 27]);
		}

		// Empty sprinkle or fruit shelves get a grey tab; ToppingList also refuses to open any
		// shelf whose count is zero.
		if (NoOfSprinklesTopping < 1) 
		{
			GameObject.Find ("Topping2Button").GetComponent<Image> ().color = Color.grey;
		}

		if (NoOfFruitsTopping < 1)
		{
			GameObject.Find ("Topping3Button").GetComponent<Image> ().color = Color.grey;
		}

		// The timer bar ticks once per second, the first tick after 0.1 s; each tick does nothing
		// while the pause flag is set.
		InvokeRepeating ("LodingBarRunning", 0.1f, 1.0f);
	}

	/// <summary>
	/// Tries to bring in one customer per call; Update calls it on each unpaused frame while fewer
	/// than three customers are in. A spawn places the rolled character on a free spot, rolls its
	/// recipe, stores the recipe code and number in that character's slot and starts its patience
	/// bar.
	/// </summary>
	void CharacterGeneration()
	{


		// The cooldown compares whole seconds: with the last arrival at 5.7 s, (int) gives 5, so a
		// new customer needs (int)runningTime > 7, that is runningTime of 8.0 or more.
		if (StaticVariables.customerIn < 3 && (int)runningTime > (int)StaticVariables.lastCustomerTimeIn + 2) 
		{
			// Range with integer bounds excludes the upper bound, giving 1, 2 or 3; if that
			// character is already in, nothing spawns and Update retries on the next frame.
			randomCustomer = UnityEngine.Random.Range (1, 4);

			if (!StaticVariables.customer1Move && randomCustomer == 1)
			{
				// RandomPoints marks the returned spot occupied; the timeout and coin-tap paths
				// free it again by matching positions against the three points.
				GameObject.Find ("Maincharacter1").transform.localPosition = RandomPoints ();
				SmokeParticle.transform.localPosition = GameObject.Find ("Maincharacter1").transform.localPosition + new Vector3 (0, 50, 0);						
				SmokeParticle.GetComponent<ParticleSystem> ().Play ();
				StaticVariables.customer1Move = true;
				StaticVariables.customerIn = StaticVariables.customerIn + 1;
				StaticVariables.lastCustomerTimeIn = runningTime;
				GameObject.Find ("Maincharacter1").transform.GetChild (0).GetComponent<Animation> ().Play("Normal");
				// Recipe numbers are drawn from the level's initial limit up to and including its
				// recipe limit, the +1 offsetting the exclusive upper bound; RecipeCode is
				// 0-based, hence the - 1 below.
				RecipeOrdered = UnityEngine.Random.Range (StaticVariables.initialLimitArray[StaticVariables.LevelSelect - 1], StaticVariables.LimitRecipeInLevels[StaticVariables.LevelSelect - 1] + 1);
				// Slot 0 of CustomerRecipes and RecipesNo belongs to Maincharacter1, slot 1 to
				// Maincharacter2 and slot 2 to Maincharacter3; iceMakingButton and the reset paths
				// use the same mapping.
				StaticVariables.CustomerRecipes [0] = StaticVariables.RecipeCode [RecipeOrdered - 1];
				StaticVariables.RecipesNo[0] = RecipeOrdered;
				GameObject.Find ("Maincharacter1").transform.GetChild (2).GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Recipes/" + RecipeOrdered);

				// Patience ticks start after 1 s and repeat every 0.02 s until the customer is
				// served or times out.
				InvokeRepeating ("Character1Duration", 1, 0.02f);
			}
			else if (!StaticVariables.customer2Move && randomCustomer == 2)
			{
				GameObject.Find ("Maincharacter2").transform.localPosition = RandomPoints ();
				SmokeParticle.transform.localPosition = GameObject.Find ("Maincharacter2").transform.localPosition + new Vector3 (0, 50, 0);						
				SmokeParticle.GetComponent<ParticleSystem> ().Play ();
				StaticVariables.customer2Move = true;
				StaticVariables.customerIn = StaticVariables.customerIn + 1;
				StaticVariables.lastCustomerTimeIn = runningTime;
				RecipeOrdered = UnityEngine.Random.Range (StaticVariables.initialLimitArray [StaticVariables.LevelSelect - 1], StaticVariables.LimitRecipeInLevels [StaticVariables.LevelSelect - 1] + 1);
				GameObject.Find ("Maincharacter2").transform.GetChild (0).GetComponent<Animation> ().Play ("Normal");
				StaticVariables.CustomerRecipes [1] = StaticVariables.RecipeCode [RecipeOrdered - 1];
				StaticVariables.RecipesNo [1] = RecipeOrdered;
				GameObject.Find ("Maincharacter2").transform.GetChild (2).GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Recipes/" + RecipeOrdered);

				InvokeRepeating ("Character2Duration", 1, 0.02f);
			} 
			else if (!StaticVariables.customer3Move && randomCustomer == 3)
			{
				GameObject.Find ("Maincharacter3").transform.localPosition = RandomPoints ();
				SmokeParticle.transform.localPosition = GameObject.Find ("Maincharacter3").transform.localPosition + new Vector3 (0, 50, 0);						
				SmokeParticle.GetComponent<ParticleSystem> ().Play ();
				StaticVariables.customer3Move = true;
				StaticVariables.customerIn = StaticVariables.customerIn + 1;
				StaticVariables.lastCustomerTimeIn = runningTime;
				RecipeOrdered = UnityEngine.Random.Range (StaticVariables.initialLimitArray[StaticVariables.LevelSelect - 1], StaticVariables.LimitRecipeInLevels[StaticVariables.LevelSelect - 1] + 1);
				StaticVariables.CustomerRecipes [2] = StaticVariables.RecipeCode [RecipeOrdered - 1];
				StaticVariables.RecipesNo[2] = RecipeOrdered;
				GameObject.Find ("Maincharacter3").transform.GetChild (2).GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Recipes/" + RecipeOrdered);

				InvokeRepeating ("Character3Duration", 1, 0.02f);
			}
		}

	}

	/// <summary>
	/// Patience tick for customer 1. At 0.001 per tick every 0.02 s, a full bar reaches the 0.01
	/// leave threshold after 990 unpaused ticks, about 19.8 s after the first tick. Mood animations
	/// fire once per visit as the bar passes through bands, each guarded by a char1Anim flag.
	/// </summary>
	void Character1Duration()
	{
		// While paused the tick returns without draining, so patience freezes together with the
		// level timer.
		if (!StaticVariables.PauseCharacterAnimAndTime)
		{

			GameObject.Find ("Maincharacter1").transform.GetChild (3).GetComponent<Image> ().fillAmount -= 0.001f;


			// Bands: Normal in (0.7, 0.9], Smiling in (0.4, 0.7], Angry in (0.1, 0.3]; nothing new
			// plays between 0.3 and 0.4. Each flag keeps its animation from restarting on every
			// tick spent inside its band.
			if (GameObject.Find ("Maincharacter1").transform.GetChild (3).GetComponent<Image> ().fillAmount <= 0.9f
			   && GameObject.Find ("Maincharacter1").transform.GetChild (3).GetComponent<Image> ().fillAmount > 0.7f 
			   && !StaticVariables.char1Anim1Bool)
			{
				print ("Anim1");
				StaticVariables.char1Anim1Bool = true;
				GameObject.Find ("Maincharacter1").transform.GetChild (0).GetComponent<Animation> ().Play ("Normal");
			}
			else if (GameObject.Find ("Maincharacter1").transform.GetChild (3).GetComponent<Image> ().fillAmount <= 0.7f 
			        && GameObject.Find ("Maincharacter1").transform.GetChild (3).GetComponent<Image> ().fillAmount > 0.4f  
			        && !StaticVariables.char1Anim2Bool) 
			{
				print ("Anim2");
				StaticVariables.char1Anim2Bool = true;
				GameObject.Find ("Maincharacter1").transform.GetChild (0).GetComponent<Animation> ().Play ("Smiling");
			} 
			else if (GameObject.Find ("Maincharacter1").transform.GetChild (3).GetComponent<Image> ().fillAmount <= 0.3f 
			        && GameObject.Find ("Maincharacter1").transform.GetChild (3).GetComponent<Image> ().fillAmount > 0.1f  
			        && !StaticVariables.char1Anim3Bool)
			{
				print ("Anim3");
				StaticVariables.char1Anim3Bool = true;
				GameObject.Find ("Maincharacter1").transform.GetChild (0).GetComponent<Animation> ().Play ("Angry");
				// The angry look also swaps the character's texture; both the timeout path and the
				// serve coroutine load the normal texture back.
				AngryTextureChar1.GetComponent<Renderer> ().material.mainTexture = Resources.Load ("3- Gameplay screen/character3/Geek_Tex2_2") as Texture;
			}

			// The bar turns red from 0.3 down and stays red until the leave or serve path sets it
			// green again.
			if (GameObject.Find ("Maincharacter1").transform.GetChild (3).GetComponent<Image> ().fillAmount <= 0.3f) {
				GameObject.Find ("Maincharacter1").transform.GetChild (3).GetComponent<Image> ().color = Color.red;
			}

			// Timeout path: the customer leaves unserved. The spot is freed by matching the
			// character's position with one of the three points, the recipe slot is cleared, the
			// customer count lowered, flags, colour and texture reset, the invoke cancelled and
			// the character parked at point4.
			if (GameObject.Find ("Maincharacter1").transform.GetChild (3).GetComponent<Image> ().fillAmount <= 0.01f) {

				if (StaticVariables.point1 == GameObject.Find ("Maincharacter1").transform.localPosition) {
					StaticVariables.point1occupy = false;
					print ("Char1P1");
				} else if (StaticVariables.point2 == GameObject.Find ("Maincharacter1").transform.localPosition) {
					StaticVariables.point2occupy = false; 
					print ("Char1P2");
				} else if (StaticVariables.point3 == GameObject.Find ("Maincharacter1").transform.localPosition) {
					StaticVariables.point3occupy = false; 
					print ("Char1P3");
				}

				StaticVariables.customer1Move = false;
				StaticVariables.CustomerRecipes [0] = string.Empty;
				StaticVariables.RecipesNo [0] = 0;
				StaticVariables.customerIn = StaticVariables.customerIn - 1;
				GameObject.Find ("Maincharacter1").transform.GetChild (3).GetComponent<Image> ().color = Color.green;

				StaticVariables.char1Anim1Bool = false;
				StaticVariables.char1Anim2Bool = false;
				StaticVariables.char1Anim3Bool = false;

				AngryTextureChar1.GetComponent<Renderer> ().material.mainTexture = Resources.Load ("3- Gameplay screen/character3/Geek_Tex2") as Texture;

				SmokeParticle.transform.localPosition = GameObject.Find ("Maincharacter1").transform.localPosition + new Vector3 (0, 50, 0);						
				SmokeParticle.GetComponent<ParticleSystem> ().Play ();
				// Restarts the spawn cooldown from the moment of departure.
				StaticVariables.lastCustomerTimeIn = runningTime;
				CancelInvoke ("Character1Duration");
				// No further tick runs after CancelInvoke, so the bar stays full for the next
				// visit.
				GameObject.Find ("Maincharacter1").transform.GetChild (3).GetComponent<Image> ().fillAmount = 1f;
				// Timed-out customers are counted here and shown in RedText; served ones are
				// counted in CoinsAdded.
				customerNotHandle += 1;
				GameObject.Find ("RedText").GetComponent<Text> ().text = string.Format ("{0:00}", customerNotHandle);
				GameObject.Find ("Maincharacter1").transform.localPosition = StaticVariables .point4;
				soundEffects.audioClipSound (5, 0);
			}
		}
	}

	/// <summary>
	/// Patience tick for customer 2, with the same timing, bands and thresholds as
	/// Character1Duration but using slot 1, the char2 flags and the second angry texture.
	/// </summary>
	void Character2Duration()
	{
		if (!StaticVariables.PauseCharacterAnimAndTime)
		{
			GameObject.Find ("Maincharacter2").transform.GetChild (3).GetComponent<Image> ().fillAmount -= 0.001f;

			if (GameObject.Find ("Maincharacter2").transform.GetChild (3).GetComponent<Image> ().fillAmount <= 0.9f
			   && GameObject.Find ("Maincharacter2").transform.GetChild (3).GetComponent<Image> ().fillAmount > 0.7f 
			   && !StaticVariables.char2Anim1Bool)
			{
				print ("Anim1");
				StaticVariables.char2Anim1Bool = true;
				GameObject.Find ("Maincharacter2").transform.GetChild (0).GetComponent<Animation> ().Play ("Normal");
			}
			else if (GameObject.Find ("Maincharacter2").transform.GetChild (3).GetComponent<Image> ().fillAmount <= 0.7f 
			        && GameObject.Find ("Maincharacter2").transform.GetChild (3).GetComponent<Image> ().fillAmount > 0.4f  
			        && !StaticVariables.char2Anim2Bool) 
			{
				print ("Anim2");
				StaticVariables.char2Anim2Bool = true;
				GameObject.Find ("Maincharacter2").transform.GetChild (0).GetComponent<Animation> ().Play ("Smiling");
			} 
			else if (GameObject.Find ("Maincharacter2").transform.GetChild (3).GetComponent<Image> ().fillAmount <= 0.3f 
			        && GameObject.Find ("Maincharacter2").transform.GetChild (3).GetComponent<Image> ().fillAmount > 0.1f  
			        && !StaticVariables.char2Anim3Bool)
			{
				print ("Anim3");
				StaticVariables.char2Anim3Bool = true;
				GameObject.Find ("Maincharacter2").transform.GetChild (0).GetComponent<Animation> ().Play ("Angry");
				AngryTextureChar2.GetComponent<Renderer> ().material.mainTexture = Resources.Load ("3- Gameplay screen/character2/Geek_Tex_2b") as Texture;
			}

			if (GameObject.Find ("Maincharacter2").transform.GetChild (3).GetComponent<Image> ().fillAmount <= 0.3f) 
			{
				GameObject.Find ("Maincharacter2").transform.GetChild (3).GetComponent<Image> ().color = Color.red;
			}

			// Timeout path for customer 2: the same steps as customer 1, clearing slot 1.
			if (GameObject.Find ("Maincharacter2").transform.GetChild (3).GetComponent<Image> ().fillAmount <= 0.01f) 
			{
				
				if (StaticVariables.point1 == GameObject.Find ("Maincharacter2").transform.localPosition) {
					StaticVariables.point1occupy = false;
					print ("Char2P1");
				} else if (StaticVariables.point2 == GameObject.Find ("Maincharacter2").transform.localPosition) {
					StaticVariables.point2occupy = false; 
					print ("Char2P2");
				} else if (StaticVariables.point3 == GameObject.Find ("Maincharacter2").transform.localPosition) {
					StaticVariables.point3occupy = false; 
					print ("Char2P3");
				}


				StaticVariables.customer2Move = false;
				StaticVariables.CustomerRecipes [1] = string.Empty;
				StaticVariables.RecipesNo [1] = 0;
				StaticVariables.customerIn = StaticVariables.customerIn - 1;
				GameObject.Find ("Maincharacter2").transform.GetChild (3).GetComponent<Image> ().color = Color.green;
				AngryTextureChar2.GetComponent<Renderer> ().material.mainTexture = Resources.Load ("3- Gameplay screen/character2/Geek_Tex") as Texture;

				StaticVariables.char2Anim1Bool = false;
				StaticVariables.char2Anim2Bool = false;
				StaticVariables.char2Anim3Bool = false;

				SmokeParticle.transform.localPosition = GameObject.Find ("Maincharacter2").transform.localPosition + new Vector3 (0, 50, 0);						
				SmokeParticle.GetComponent<ParticleSystem> ().Play ();
				StaticVariables.lastCustomerTimeIn = runningTime;
				CancelInvoke ("Character2Duration");
				GameObject.Find ("Maincharacter2").transform.GetChild (3).GetComponent<Image> ().fillAmount = 1f;
				customerNotHandle += 1;
				GameObject.Find ("RedText").GetComponent<Text> ().text = string.Format ("{0:00}", customerNotHandle);
				GameObject.Find ("Maincharacter2").transform.localPosition = StaticVariables.point4;
				soundEffects.audioClipSound (5, 0);
			}
		}
	}



	/// <summary>
	/// Patience tick for customer 3, with the same timing, bands and thresholds as
	/// Character1Duration but using slot 2, the char3 flags and the third angry texture.
	/// </summary>
	void Character3Duration()
	{
		if (!StaticVariables.PauseCharacterAnimAndTime)
		{
			GameObject.Find ("Maincharacter3").transform.GetChild (3).GetComponent<Image> ().fillAmount -= 0.001f;

			if (GameObject.Find ("Maincharacter3").transform.GetChild (3).GetComponent<Image> ().fillAmount <= 0.9f
			   && GameObject.Find ("Maincharacter3").transform.GetChild (3).GetComponent<Image> ().fillAmount > 0.7f 
			   && !StaticVariables.char3Anim1Bool)
			{
				print ("Anim1");
				StaticVariables.char3Anim1Bool = true;
				GameObject.Find ("Maincharacter3").transform.GetChild (0).GetComponent<Animation> ().Play ("Normal");
			}
			else if (GameObject.Find ("Maincharacter3").transform.GetChild (3).GetComponent<Image> ().fillAmount <= 0.7f 
			        && GameObject.Find ("Maincharacter3").transform.GetChild (3).GetComponent<Image> ().fillAmount > 0.4f  
			        && !StaticVariables.char3Anim2Bool) 
			{
				print ("Anim2");
				StaticVariables.char3Anim2Bool = true;
				GameObject.Find ("Maincharacter3").transform.GetChild (0).GetComponent<Animation> ().Play ("Smiling");
			} 
			else if (GameObject.Find ("Maincharacter3").transform.GetChild (3).GetComponent<Image> ().fillAmount <= 0.3f 
			        && GameObject.Find ("Maincharacter3").transform.GetChild (3).GetComponent<Image> ().fillAmount > 0.1f  
			        && !StaticVariables.char3Anim3Bool)
			{
				print ("Anim3");
				StaticVariables.char3Anim3Bool = true;
				GameObject.Find ("Maincharacter3").transform.GetChild (0).GetComponent<Animation> ().Play ("Angry");
				AngryTextureChar3.GetComponent<Renderer> ().material.mainTexture =  Resources.Load("man/uv2")as Texture;
			}

			if (GameObject.Find ("Maincharacter3").transform.GetChild (3).GetComponent<Image> ().fillAmount <= 0.3f) 
			{
				GameObject.Find ("Maincharacter3").transform.GetChild (3).GetComponent<Image> ().color = Color.red;
			}

			// Timeout path for customer 3: the same steps as customer 1, clearing slot 2.
			if (GameObject.Find ("Maincharacter3").transform.GetChild (3).GetComponent<Image> ().fillAmount <= 0.01f) 
			{
				if (StaticVariables.point1 == GameObject.Find ("Maincharacter3").transform.localPosition) 
				{
					StaticVariables.point1occupy = false;
					print ("Char3P1");
				} 
				else if (StaticVariables.point2 == GameObject.Find ("Maincharacter3").transform.localPosition) 
				{
					StaticVariables.point2occupy = false; 
					print ("Char3P2");
				} 
				else if (StaticVariables.point3 == GameObject.Find ("Maincharacter3").transform.localPosition) 
				{
					StaticVariables.point3occupy = false; 
					print ("Char3P3");
				}

				StaticVariables.customer3Move = false;
				StaticVariables.CustomerRecipes [2] = string.Empty;
				StaticVariables.RecipesNo [2] = 0;
				StaticVariables.customerIn = StaticVariables.customerIn - 1;
				GameObject.Find ("Maincharacter3").transform.GetChild (3).GetComponent<Image> ().color = Color.green;
				AngryTextureChar3.GetComponent<Renderer> ().material.mainTexture =  Resources.Load("man/uv")as Texture;

				StaticVariables.char3Anim1Bool = false;
				StaticVariables.char3Anim2Bool = false;
				StaticVariables.char3Anim3Bool = false;

				SmokeParticle.transform.localPosition = GameObject.Find ("Maincharacter3").transform.localPosition + new Vector3 (0, 50, 0);						
				SmokeParticle.GetComponent<ParticleSystem> ().Play ();
				StaticVariables.lastCustomerTimeIn = runningTime;
				CancelInvoke ("Character3Duration");
				GameObject.Find ("Maincharacter3").transform.GetChild (3).GetComponent<Image> ().fillAmount = 1f;
				customerNotHandle += 1;
				GameObject.Find ("RedText").GetComponent<Text> ().text = string.Format ("{0:00}", customerNotHandle);
				GameObject.Find ("Maincharacter3").transform.localPosition = StaticVariables.point4;
				soundEffects.audioClipSound (5, 0);
			}
		}
	}

	/// <summary>
	/// Level timer tick, run once per second from Start. The bar drops by 1/timeArray on each
	/// unpaused tick, so a level whose entry is 120 empties after 120 unpaused seconds.
	/// </summary>
	void LodingBarRunning()
	{
		if (GameObject.Find ("loadingbar").GetComponent<Image> ().fillAmount > 0.0f && !StaticVariables.PauseCharacterAnimAndTime) 
		{
			myTimer -= Time.deltaTime;

			GameObject.Find ("loadingbar").GetComponent<Image> ().fillAmount -= 1.0f / (StaticVariables.timeArray[StaticVariables.LevelSelect - 1]);

			// TransBg being off means no other popup or pause overlay is showing; requiring it
			// keeps the fail popup from opening on top of the complete popup or the task popup.
			if (GameObject.Find ("loadingbar").GetComponent<Image> ().fillAmount <= 0.0f && !GameObject.Find ("TransBg").GetComponent<Image> ().enabled)
			{
				GameObject.Find ("LevelFailPopup").transform.GetChild(0).GetComponent<Text> ().text = string.Format("{0:00}",StaticVariables.LevelTarget[StaticVariables.LevelSelect-1]);
				GameObject.Find ("LevelFailPopup").transform.GetChild (1).GetComponent<Text>().text = string.Format("{0:00}",CoinsEarnedInLevel) ;
				GameObject.Find ("LevelFailPopup").transform.GetChild(2).GetComponent<Text> ().text = string.Format("{0:00}",PlayerPrefs.GetInt("TotalCoins"));
				GameObject.Find ("TransBg").GetComponent<Image> ().enabled = true;

				// The popup slides in from x 1095 to 0 over 0.5 s with a bounce, on a
				// TweenPosition added and set up on the spot.
				GameObject.Find ("LevelFailPopup").AddComponent<TweenPosition> ();
				GameObject.Find ("LevelFailPopup").GetComponent<TweenPosition> ().from = new Vector3 (1095, 0, 0);
				GameObject.Find ("LevelFailPopup").GetComponent<TweenPosition> ().to = new Vector3 (0, 0, 0);
				GameObject.Find ("LevelFailPopup").GetComponent<TweenPosition> ().duration = 0.5f;
				GameObject.Find ("LevelFailPopup").GetComponent<TweenPosition> ().method = UITweener.Method.BounceIn;
				GameObject.Find ("LevelFailPopup").GetComponent<TweenPosition> ().enabled = true;
				// Stops further ticks, so the fail branch runs only once.
				CancelInvoke ("LodingBarRunning");

				soundEffects.audioClipSound (5, 0);

				// The pause flag freezes customers and spawning behind the popup.
				StaticVariables.PauseCharacterAnimAndTime = true;
				// When the slide ends, OnFailPopup reports the failure to the ads controller.
				GameObject.Find ("LevelFailPopup").GetComponent<TweenPosition>().AddOnFinished(OnFailPopup);
			}
		}	
	}

	/// <summary>
	/// Advances the clock, drives spawning and checks for level completion on every frame.
	/// </summary>
	void Update () 
	{
		runningTime += Time.deltaTime; 

		// CharacterGeneration repeats the customer-count test and adds the cooldown test.
		if (StaticVariables.customerIn < 3 && !StaticVariables.PauseCharacterAnimAndTime)
		{
				CharacterGeneration ();
		}

		// TransBg off is the once-only guard: this branch turns it on, so later frames skip it,
		// and it also holds completion back while paused or while another popup is open. Example:
		// with a target of 100 and 96 already banked, a 29-coin payout makes 125 and triggers this
		// on the following Update.
		if (CoinsEarnedInLevel >= StaticVariables.LevelTarget [StaticVariables.LevelSelect - 1] && !GameObject.Find ("TransBg").GetComponent<Image> ().enabled)
		{
				print ("Level Complete");
				soundEffects.audioClipSound (4, 0);
				// The count of cleared levels goes up only when a level is cleared for the first
				// time, not on a replay of an earlier level.
				if (StaticVariables.LevelSelect > PlayerPrefs.GetInt ("Level")) {
					PlayerPrefs.SetInt ("Level", PlayerPrefs.GetInt ("Level") + 1);
				}
				GameObject.Find ("LevelCompletePopup").transform.GetChild (0).GetComponent<Text> ().text = string.Format ("{0:00}", StaticVariables.LevelTarget [StaticVariables.LevelSelect - 1]);
				GameObject.Find ("LevelCompletePopup").transform.GetChild (1).GetComponent<Text> ().text = string.Format ("{0:00}", CoinsEarnedInLevel);
				GameObject.Find ("LevelCompletePopup").transform.GetChild (2).GetComponent<Text> ().text = string.Format ("{0:00}", PlayerPrefs.GetInt ("TotalCoins"));
				GameObject.Find ("TransBg").GetComponent<Image> ().enabled = true;

				GameObject.Find ("LevelCompletePopup").AddComponent<TweenPosition> ();
				GameObject.Find ("LevelCompletePopup").GetComponent<TweenPosition> ().from = new Vector3 (1095, 0, 0);
				GameObject.Find ("LevelCompletePopup").GetComponent<TweenPosition> ().to = new Vector3 (0, 0, 0);
				GameObject.Find ("LevelCompletePopup").GetComponent<TweenPosition> ().duration = 0.5f;
				GameObject.Find ("LevelCompletePopup").GetComponent<TweenPosition> ().method = UITweener.Method.BounceIn;
				GameObject.Find ("LevelCompletePopup").GetComponent<TweenPosition> ().enabled = true;
				StaticVariables.PauseCharacterAnimAndTime = true;
				GameObject.Find ("LevelCompletePopup").GetComponent<TweenPosition>().AddOnFinished(OnFinishedPopup);
		}
	}

	/// <summary>
	/// Callback attached to the complete popup's tween; runs when the slide-in ends and reports
	/// success to the ads controller.
	/// </summary>
	public void OnFinishedPopup()
	{
		AdsController._adsController.ON_SUCCESS();

	}

	/// <summary>
	/// Callback attached to the fail popup's tween; runs when the slide-in ends and reports the
	/// failure.
	/// </summary>
	public void OnFailPopup()
	{
		AdsController._adsController.ON_FAIL();
	}

	/// <summary>
	/// Rolls spot 1 to 3 until it lands on a free one, marks that spot occupied and returns its
	/// position; each roll on a taken spot recurses. It is reached only while fewer than three
	/// customers are counted in, which with matching occupancy flags leaves a free spot.
	/// </summary>
	Vector3 RandomPoints () 
	{
		NewCustomer = UnityEngine.Random.Range (1, 4);

		if(NewCustomer == 1 && !StaticVariables.point1occupy)
		{
			NewCustomerPoint = StaticVariables.point1;
			StaticVariables.point1occupy = true;
			return  NewCustomerPoint;
		}
		else if(NewCustomer == 2 && !StaticVariables.point2occupy)
		{
			NewCustomerPoint = StaticVariables.point2;
			StaticVariables.point2occupy = true;
			return  NewCustomerPoint;
		}
		else if(NewCustomer == 3 && !StaticVariables.point3occupy)
		{
			NewCustomerPoint = StaticVariables.point3;
			StaticVariables.point3occupy = true;
			return  NewCustomerPoint;
		}
		else 
		{
			return  RandomPoints ();
		}
        
	}

	/// <summary>
	/// Picks what a drag moves: candies move themselves, while the cone icon and the vanilla bucket
	/// reveal and move the separate Cone and Cream images. Anything tagged NotMove is ignored, and
	/// SetAsLastSibling draws the moved image above its siblings.
	/// </summary>
	public void BeginDrag (RectTransform image)
	{
		if(image.name =="Candy1" &&  image.gameObject.tag != "NotMove")
		{
			imageToMove = image.transform.gameObject;
			imageToMove.transform.SetAsLastSibling ();
		}
   		else if(image.name =="Candy2" &&  image.gameObject.tag != "NotMove")
		{
			imageToMove = image.transform.gameObject;
			imageToMove.transform.SetAsLastSibling ();
		}
		else if(image.name =="Candy3" &&  image.gameObject.tag != "NotMove")
		{
			imageToMove = image.transform.gameObject;
			imageToMove.transform.SetAsLastSibling ();
		}
		else if(image.name =="ConeIcon" &&  image.gameObject.tag != "NotMove")
		{
			imageToMove = GameObject.Find ("Cone");
			imageToMove.GetComponent<Image> ().enabled = true;
			imageToMove.transform.SetAsLastSibling ();
		} 
		else if(image.name =="bucketVanilla" &&  image.gameObject.tag != "NotMove")
		{
			imageToMove = GameObject.Find ("Cream");
			imageToMove.GetComponent<Image> ().enabled = true;
			imageToMove.transform.SetAsLastSibling ();
		}
	}

	/// <summary>
	/// Moves the picked object to the pointer; the z of 10 is the distance in front of the main
	/// camera that ScreenToWorldPoint projects to.
	/// </summary>
	public void Drag (RectTransform image) 
	{
		if (imageToMove && image.gameObject.tag != "NotMove") 
		{
			imageToMove.transform.position = Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 10.0f)) ;
		}
	}

	/// <summary>
	/// Advances the tutorial on a tap of the TransBgTuts overlay: the visible hint N is hidden,
	/// hint N+1 is shown and the overlay sprite changes to that page. On the fifth hint it closes
	/// the overlay and opens the task popup, the same end state as skipButtonClicked.
	/// </summary>
	public void PointerDown (RectTransform image)
	{
		if(image.name == "TransBgTuts" && image.gameObject.tag != "NotMove")
		{
			print ("Inhints") ;
			if (GameObject.Find ("hint1").GetComponent<Image> ().enabled)
			{
				GameObject.Find ("TransBgTuts").GetComponent<Image>().sprite = Resources.Load<Sprite>("hints/222") ;
				GameObject.Find ("hint1").GetComponent<Image> ().enabled = false;
				GameObject.Find ("hint2").GetComponent<Image> ().enabled = true; 
				GameObject.Find ("hint3").GetComponent<Image> ().enabled = false;
				GameObject.Find ("hint4").GetComponent<Image> ().enabled = false;
				GameObject.Find ("hint5").GetComponent<Image> ().enabled = false;
			}
			else if (GameObject.Find ("hint2").GetComponent<Image> ().enabled)
			{
				GameObject.Find ("TransBgTuts").GetComponent<Image>().sprite = Resources.Load<Sprite>("hints/333") ;
				GameObject.Find ("hint2").GetComponent<Image> ().enabled = false;
				GameObject.Find ("hint1").GetComponent<Image> ().enabled = false; 
				GameObject.Find ("hint3").GetComponent<Image> ().enabled = true;
				GameObject.Find ("hint4").GetComponent<Image> ().enabled = false;
				GameObject.Find ("hint5").GetComponent<Image> ().enabled = false;
			}
			else if (GameObject.Find ("hint3").GetComponent<Image> ().enabled)
			{
				GameObject.Find ("TransBgTuts").GetComponent<Image>().sprite = Resources.Load<Sprite>("hints/444") ;
				GameObject.Find ("hint3").GetComponent<Image> ().enabled = false;
				GameObject.Find ("hint1").GetComponent<Image> ().enabled = false; 
				GameObject.Find ("hint2").GetComponent<Image> ().enabled = false;
				GameObject.Find ("hint4").GetComponent<Image> ().enabled = true;
				GameObject.Find ("hint5").GetComponent<Image> ().enabled = false;
			}
			else if (GameObject.Find ("hint4").GetComponent<Image> ().enabled)
			{
				GameObject.Find ("TransBgTuts").GetComponent<Image>().sprite = Resources.Load<Sprite>("hints/555") ;
				GameObject.Find ("hint4").GetComponent<Image> ().enabled = false;
				GameObject.Find ("hint1").GetComponent<Image> ().enabled = false; 
				GameObject.Find ("hint2").GetComponent<Image> ().enabled = false;
				GameObject.Find ("hint3").GetComponent<Image> ().enabled = false;
				GameObject.Find ("hint5").GetComponent<Image> ().enabled = true;
			}
			else if (GameObject.Find ("hint5").GetComponent<Image> ().enabled)
			{
				GameObject.Find ("hint5").GetComponent<Image> ().enabled = false;
				GameObject.Find ("hint1").GetComponent<Image> ().enabled = false; 
				GameObject.Find ("hint2").GetComponent<Image> ().enabled = false;
				GameObject.Find ("hint3").GetComponent<Image> ().enabled = false;
				GameObject.Find ("hint4").GetComponent<Image> ().enabled = false;
				// Closing the tutorial leads straight into the task popup, whose OK starts play.
				TaskPopup.SetActive(true) ;
				GameObject.Find("TransBg").GetComponent<Image>().enabled = true ;
				GameObject.Find("TransBgTuts").SetActive(false) ;

			}		
		}
	}
	/// <summary>
	/// Skips the remaining hints and shows the task popup with its backdrop.
	/// </summary>
	public void skipButtonClicked()
	{
		GameObject.Find ("TransBgTuts").SetActive(false) ;
		GameObject.Find("TransBg").GetComponent<Image>().enabled = true;
		TaskPopup.SetActive(true) ;
	}

	public void ConeCrag (RectTransform image) 
	{	
	}

	/// <summary>
	/// Snaps each candy back to its home position in its parent: Candy1 at (0, 0), Candy2 at (60,
	/// 2) and Candy3 at (120, 3). Cone and Cream are not moved back here.
	/// </summary>
	public void EndDrag (RectTransform image) 
	{
		if(image.name == "Candy1" && image.gameObject.tag != "NotMove")
		{
			image.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (0, 0);
		}
		else if (image.name == "Candy2" && image.gameObject.tag != "NotMove") 
		{
			image.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (60.0f, 2.0f);
		}
		else if (image.name == "Candy3" && image.gameObject.tag != "NotMove") 
		{
			image.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (120.0f, 3.0f);
		}
	}

	/// <summary>
	/// Replaces the tutorial arrow's bounce with a ping-pong at x -263 between y 30 and 20. It runs
	/// 0.1 s after the old tween is destroyed because Destroy takes effect at the end of the frame,
	/// and GetComponent would otherwise still find the old tween.
	/// </summary>
	void addArrowTween(){
		GameObject.Find ("ArrowHint").AddComponent<TweenPosition> ();
		GameObject.Find ("ArrowHint").GetComponent<TweenPosition> ().from = new Vector2 (-263f, 30f);
		GameObject.Find ("ArrowHint").GetComponent<TweenPosition> ().to = new Vector2 (-263f, 20f);
		GameObject.Find ("ArrowHint").GetComponent<TweenPosition> ().style = UITweener.Style.PingPong;
		GameObject.Find ("ArrowHint").GetComponent<TweenPosition> ().duration = 0.3f;
		GameObject.Find ("ArrowHint").GetComponent<TweenPosition> ().enabled = true;
	}

	/// <summary>
	/// Puts a cone on the tray when a slot is free and that cone is in stock, paying 5 for the
	/// first two cone types and 10 for the third.
	/// </summary>
	public void ConeUse (RectTransform image) 
	{
		if (StaticVariables.NoOfItemInTray < Item.Length) {
			// Cone 1 also steps the tutorial counter isFirstTimeCount: at 1 it moves to 2 and
			// re-aims the arrow; the second branch accepts 1 or less and 4 or more, so at 2 or 3
			// the tap does nothing.
			if (image.name == "ConeIcon1" && StaticVariables.ItemsQuantity [0] > 0) {
				if (PlayerPrefs.GetInt ("isFirstTimeCount") == 1) {
					PlayerPrefs.SetInt ("isFirstTimeCount", 2);
					Destroy (GameObject.Find ("ArrowHint").GetComponent<TweenPosition> ());
					Invoke ("addArrowTween", 0.1f);
					StaticVariables.ItemsQuantity [0] = StaticVariables.ItemsQuantity [0] - 1;
					// The code goes into the slot at NoOfItemInTray, the same index as the
					// TrayItem child that shows it; the counter is advanced last so that both use
					// the same slot.
					Item [StaticVariables.NoOfItemInTray] = "C1";
					image.transform.GetChild (0).GetComponent<Text> ().text = string.Format ("{0:00}", StaticVariables.ItemsQuantity [0]);
					GameObject.Find ("TrayItem").transform.GetChild (StaticVariables.NoOfItemInTray).GetComponent<Image> ().sprite = Resources.Load<Sprite> ("3- Gameplay Newscreen/Tray items/Cones/cone");
					GameObject.Find ("TrayItem").transform.GetChild (StaticVariables.NoOfItemInTray).GetComponent<Image> ().enabled = true;
					StaticVariables.NoOfItemInTray = StaticVariables.NoOfItemInTray + 1;
					// Coins count per ingredient placed and stay provisional until the tray is
					// served and its coin tapped.
					CoinsEarned = CoinsEarned + 5;
				} else if (PlayerPrefs.GetInt ("isFirstTimeCount") <= 1 || PlayerPrefs.GetInt ("isFirstTimeCount") >= 4) {
					Destroy (GameObject.Find ("ArrowHint").GetComponent<TweenPosition> ());
					Invoke ("addArrowTween", 0.1f);
					StaticVariables.ItemsQuantity [0] = StaticVariables.ItemsQuantity [0] - 1;
					Item [StaticVariables.NoOfItemInTray] = "C1";
					image.transform.GetChild (0).GetComponent<Text> ().text = string.Format ("{0:00}", StaticVariables.ItemsQuantity [0]);
					GameObject.Find ("TrayItem").transform.GetChild (StaticVariables.NoOfItemInTray).GetComponent<Image> ().sprite = Resources.Load<Sprite> ("3- Gameplay Newscreen/Tray items/Cones/cone");
					GameObject.Find ("TrayItem").transform.GetChild (StaticVariables.NoOfItemInTray).GetComponent<Image> ().enabled = true;
					StaticVariables.NoOfItemInTray = StaticVariables.NoOfItemInTray + 1;
					CoinsEarned = CoinsEarned + 5;
				}
				} else if (image.name == "ConeIcon2" && StaticVariables.ItemsQuantity [1] > 0) 
				{
					// Cones 2 and 3 have no tutorial gate.
					StaticVariables.ItemsQuantity [1] = StaticVariables.ItemsQuantity [1] - 1;
					Item [StaticVariables.NoOfItemInTray] = "C2";
					image.transform.GetChild (0).GetComponent<Text> ().text = string.Format ("{0:00}", StaticVariables.ItemsQuantity [1]);
					GameObject.Find ("TrayItem").transform.GetChild (StaticVariables.NoOfItemInTray).GetComponent<Image> ().sprite = Resources.Load<Sprite> ("3- Gameplay Newscreen/Tray items/Cones/cup");
					GameObject.Find ("TrayItem").transform.GetChild (StaticVariables.NoOfItemInTray).GetComponent<Image> ().enabled = true;
					StaticVariables.NoOfItemInTray = StaticVariables.NoOfItemInTray + 1;
					CoinsEarned = CoinsEarned + 5;
				} else if (image.name == "ConeIcon3" && StaticVariables.ItemsQuantity [2] > 0) {
					StaticVariables.ItemsQuantity [2] = StaticVariables.ItemsQuantity [2] - 1;
					Item [StaticVariables.NoOfItemInTray] = "C3";
					image.transform.GetChild (0).GetComponent<Text> ().text = string.Format ("{0:00}", StaticVariables.ItemsQuantity [2]);
					GameObject.Find ("TrayItem").transform.GetChild (StaticVariables.NoOfItemInTray).GetComponent<Image> ().sprite = Resources.Load<Sprite> ("3- Gameplay Newscreen/Tray items/Cones/waffle");
					GameObject.Find ("TrayItem").transform.GetChild (StaticVariables.NoOfItemInTray).GetComponent<Image> ().enabled = true;
					StaticVariables.NoOfItemInTray = StaticVariables.NoOfItemInTray + 1;
					CoinsEarned = CoinsEarned + 10;
				}
			}
	}

	/// <summary>
	/// Second tutorial aim: the arrow bobs at x 5 between y -100 and -90, started 0.1 s after the
	/// old tween's deferred destroy, as in addArrowTween.
	/// </summary>
	void addArrowTween2()
	{

		GameObject.Find ("ArrowHint").AddComponent<TweenPosition> () ;
		GameObject.Find ("ArrowHint").GetComponent <TweenPosition>().from = new Vector2 (5f, -100f) ;
		GameObject.Find ("ArrowHint").GetComponent <TweenPosition>().to = new Vector2 (5f, -90f) ;
		GameObject.Find ("ArrowHint").GetComponent <TweenPosition>().style  = UITweener.Style.PingPong ;
		GameObject.Find ("ArrowHint").GetComponent <TweenPosition>().duration = 0.3f;
		GameObject.Find ("ArrowHint").GetComponent <TweenPosition>().enabled = true;

	}

	/// <summary>
	/// Adds a flavour scoop to the tray. Flavour N uses stock index N + 2 and code IN; it pays 5
	/// for Flavour1 and 2, 16 for 3 to 8, 20 for 9 and 10, and 24 for 11 and 12.
	/// </summary>
	public void FlavourNeed (RectTransform image) 
	{
		if (StaticVariables.LevelSelect == 1) 
		{
		}
		if (StaticVariables.NoOfItemInTray < Item.Length) {
			if (image.name == "Flavour1") {
				// Flavour1 is gated by the tutorial counter: it is accepted only at 2 or at 4 and
				// up. At 2 it moves the counter to 3 and re-aims the arrow with addArrowTween2.
				if (StaticVariables.ItemsQuantity [3] > 0 && PlayerPrefs.GetInt("isFirstTimeCount") >= 2) {
					if (PlayerPrefs.GetInt ("isFirstTimeCount") <= 2 || PlayerPrefs.GetInt ("isFirstTimeCount") >= 4) {
						if (PlayerPrefs.GetInt ("isFirstTimeCount") == 2) {
							PlayerPrefs.SetInt ("isFirstTimeCount", 3);
							Destroy (GameObject.Find ("ArrowHint").GetComponent<TweenPosition> ());
							Invoke ("addArrowTween2", 0.1f);
						}
						Item [StaticVariables.NoOfItemInTray] = "I1";
						StaticVariables.ItemsQuantity [3] = StaticVariables.ItemsQuantity [3] - 1;
						image.transform.GetChild (0).GetComponent<Text> ().text = string.Format ("{0:00}", StaticVariables.ItemsQuantity [3]);
						GameObject.Find ("TrayItem").transform.GetChild (StaticVariables.NoOfItemInTray).GetComponent<Image> ().sprite = Resources.Load<Sprite> ("3- Gameplay Newscreen/Tray items/flavours/icecream_1");
						GameObject.Find ("TrayItem").transform.GetChild (StaticVariables.NoOfItemInTray).GetComponent<Image> ().enabled = true;
						StaticVariables.NoOfItemInTray = StaticVariables.NoOfItemInTray + 1;
							
						CoinsEarned = CoinsEarned + 5;
						
						print ("CoinsEarned" + CoinsEarned);
					}
				}
			} else if (image.name == "Flavour2" && StaticVariables.ItemsQuantity [4] > 0) {
				Item [StaticVariables.NoOfItemInTray] = "I2";
				StaticVariables.ItemsQuantity [4] = StaticVariables.ItemsQuantity [4] - 1;
				image.transform.GetChild (0).GetComponent<Text> ().text = string.Format ("{0:00}", StaticVariables.ItemsQuantity [4]);
				GameObject.Find ("TrayItem").transform.GetChild (StaticVariables.NoOfItemInTray).GetComponent<Image> ().sprite = Resources.Load<Sprite> ("3- Gameplay Newscreen/Tray items/flavours/icecream_2");
				GameObject.Find ("TrayItem").transform.GetChild (StaticVariables.NoOfItemInTray).GetComponent<Image> ().enabled = true;
				StaticVariables.NoOfItemInTray = StaticVariables.NoOfItemInTray + 1;
					
				CoinsEarned = CoinsEarned + 5;
				print ("CoinsEarned" + CoinsEarned);
				
			} else if (image.name == "Flavour3" && StaticVariables.ItemsQuantity [5] > 0) {
				Item [StaticVariables.NoOfItemInTray] = "I3";
				StaticVariables.ItemsQuantity [5] = StaticVariables.ItemsQuantity [5] - 1;
				image.transform.GetChild (0).GetComponent<Text> ().text = string.Format ("{0:00}", StaticVariables.ItemsQuantity [5]);
				GameObject.Find ("TrayItem").transform.GetChild (StaticVariables.NoOfItemInTray).GetComponent<Image> ().sprite = Resources.Load<Sprite> ("3- Gameplay Newscreen/Tray items/flavours/icecream_3");
				GameObject.Find ("TrayItem").transform.GetChild (StaticVariables.NoOfItemInTray).GetComponent<Image> ().enabled = true;
				StaticVariables.NoOfItemInTray = StaticVariables.NoOfItemInTray + 1;
					
				CoinsEarned = CoinsEarned + 16;
				
				print ("CoinsEarned" + CoinsEarned);
				
			} else if (image.name == "Flavour4" && StaticVariables.ItemsQuantity [6] > 0) {
				Item [StaticVariables.NoOfItemInTray] = "I4";
				StaticVariables.ItemsQuantity [6] = StaticVariables.ItemsQuantity [6] - 1;
				image.transform.GetChild (0).GetComponent<Text> ().text = string.Format ("{0:00}", StaticVariables.ItemsQuantity [6]);
				GameObject.Find ("TrayItem").transform.GetChild (StaticVariables.NoOfItemInTray).GetComponent<Image> ().sprite = Resources.Load<Sprite> ("3- Gameplay Newscreen/Tray items/flavours/icecream_4");
				GameObject.Find ("TrayItem").transform.GetChild (StaticVariables.NoOfItemInTray).GetComponent<Image> ().enabled = true;
				StaticVariables.NoOfItemInTray = StaticVariables.NoOfItemInTray + 1;
				
				CoinsEarned = CoinsEarned + 16;
				
				print ("CoinsEarned" + CoinsEarned);
				
			} else if (image.name == "Flavour5" && StaticVariables.ItemsQuantity [7] > 0) {
				Item [StaticVariables.NoOfItemInTray] = "I5";
				StaticVariables.ItemsQuantity [7] = StaticVariables.ItemsQuantity [7] - 1;
				image.transform.GetChild (0).GetComponent<Text> ().text = string.Format ("{0:00}", StaticVariables.ItemsQuantity [7]);
				GameObject.Find ("TrayItem").transform.GetChild (StaticVariables.NoOfItemInTray).GetComponent<Image> ().sprite = Resources.Load<Sprite> ("3- Gameplay Newscreen/Tray items/flavours/icecream_5");
				GameObject.Find ("TrayItem").transform.GetChild (StaticVariables.NoOfItemInTray).GetComponent<Image> ().enabled = true;
				StaticVariables.NoOfItemInTray = StaticVariables.NoOfItemInTray + 1;
				
				CoinsEarned = CoinsEarned + 16;
				
				print ("CoinsEarned" + CoinsEarned);
				
			} else if (image.name == "Flavour6" && StaticVariables.ItemsQuantity [8] > 0) {
				Item [StaticVariables.NoOfItemInTray] = "I6";
				StaticVariables.ItemsQuantity [8] = StaticVariables.ItemsQuantity [8] - 1;
				image.transform.GetChild (0).GetComponent<Text> ().text = string.Format ("{0:00}", StaticVariables.ItemsQuantity [8]);
				GameObject.Find ("TrayItem").transform.GetChild (StaticVariables.NoOfItemInTray).GetComponent<Image> ().sprite = Resources.Load<Sprite> ("3- Gameplay Newscreen/Tray items/flavours/icecream_6");
				GameObject.Find ("TrayItem").transform.GetChild (StaticVariables.NoOfItemInTray).GetComponent<Image> ().enabled = true;
				StaticVariables.NoOfItemInTray = StaticVariables.NoOfItemInTray + 1;
				
				CoinsEarned = CoinsEarned + 16;
				
				print ("CoinsEarned" + CoinsEarned);
				
			} else if (image.name == "Flavour7" && StaticVariables.ItemsQuantity [9] > 0) {
				Item [StaticVariables.NoOfItemInTray] = "I7";
				StaticVariables.ItemsQuantity [9] = StaticVariables.ItemsQuantity [9] - 1;
				image.transform.GetChild (0).GetComponent<Text> ().text = string.Format ("{0:00}", StaticVariables.ItemsQuantity [9]);
				GameObject.Find ("TrayItem").transform.GetChild (StaticVariables.NoOfItemInTray).GetComponent<Image> ().sprite = Resources.Load<Sprite> ("3- Gameplay Newscreen/Tray items/flavours/icecream_7");
				GameObject.Find ("TrayItem").transform.GetChild (StaticVariables.NoOfItemInTray).GetComponent<Image> ().enabled = true;
				StaticVariables.NoOfItemInTray = StaticVariables.NoOfItemInTray + 1;
				
				CoinsEarned = CoinsEarned + 16;
				
				print ("CoinsEarned" + CoinsEarned);
				
			} else if (image.name == "Flavour8" && StaticVariables.ItemsQuantity [10] > 0) {
				Item [StaticVariables.NoOfItemInTray] = "I8";
				StaticVariables.ItemsQuantity [10] = StaticVariables.ItemsQuantity [10] - 1;
				image.transform.GetChild (0).GetComponent<Text> ().text = string.Format ("{0:00}", StaticVariables.ItemsQuantity [10]);
				GameObject.Find ("TrayItem").transform.GetChild (StaticVariables.NoOfItemInTray).GetComponent<Image> ().sprite = Resources.Load<Sprite> ("3- Gameplay Newscreen/Tray items/flavours/icecream_8");
				GameObject.Find ("TrayItem").transform.GetChild (StaticVariables.NoOfItemInTray).GetComponent<Image> ().enabled = true;
				StaticVariables.NoOfItemInTray = StaticVariables.NoOfItemInTray + 1;
				
				CoinsEarned = CoinsEarned + 16;
				
				print ("CoinsEarned" + CoinsEarned);
				
			} else if (image.name == "Flavour9" && StaticVariables.ItemsQuantity [11] > 0) {
				Item [StaticVariables.NoOfItemInTray] = "I9";
				StaticVariables.ItemsQuantity [11] = StaticVariables.ItemsQuantity [11] - 1;
				image.transform.GetChild (0).GetComponent<Text> ().text = string.Format ("{0:00}", StaticVariables.ItemsQuantity [11]);
				GameObject.Find ("TrayItem").transform.GetChild (StaticVariables.NoOfItemInTray).GetComponent<Image> ().sprite = Resources.Load<Sprite> ("3- Gameplay Newscreen/Tray items/flavours/icecream_9");
				GameObject.Find ("TrayItem").transform.GetChild (StaticVariables.NoOfItemInTray).GetComponent<Image> ().enabled = true;
				StaticVariables.NoOfItemInTray = StaticVariables.NoOfItemInTray + 1;
				
				CoinsEarned = CoinsEarned + 20;
				
				print ("CoinsEarned" + CoinsEarned);
				
			} else if (image.name == "Flavour10" && StaticVariables.ItemsQuantity [12] > 0) {
				Item [StaticVariables.NoOfItemInTray] = "I10";
				StaticVariables.ItemsQuantity [12] = StaticVariables.ItemsQuantity [12] - 1;
				image.transform.GetChild (0).GetComponent<Text> ().text = string.Format ("{0:00}", StaticVariables.ItemsQuantity [12]);
				GameObject.Find ("TrayItem").transform.GetChild (StaticVariables.NoOfItemInTray).GetComponent<Image> ().sprite = Resources.Load<Sprite> ("3- Gameplay Newscreen/Tray items/flavours/icecream_10");
				GameObject.Find ("TrayItem").transform.GetChild (StaticVariables.NoOfItemInTray).GetComponent<Image> ().enabled = true;
				StaticVariables.NoOfItemInTray = StaticVariables.NoOfItemInTray + 1;
				
				CoinsEarned = CoinsEarned + 20;
				
				print ("CoinsEarned" + CoinsEarned);
				
			} else if (image.name == "Flavour11" && StaticVariables.ItemsQuantity [13] > 0) {
				Item [StaticVariables.NoOfItemInTray] = "I11";
				StaticVariables.ItemsQuantity [13] = StaticVariables.ItemsQuantity [13] - 1;
				image.transform.GetChild (0).GetComponent<Text> ().text = string.Format ("{0:00}", StaticVariables.ItemsQuantity [13]);
				GameObject.Find ("TrayItem").transform.GetChild (StaticVariables.NoOfItemInTray).GetComponent<Image> ().sprite = Resources.Load<Sprite> ("3- Gameplay Newscreen/Tray items/flavours/icecream_11");
				GameObject.Find ("TrayItem").transform.GetChild (StaticVariables.NoOfItemInTray).GetComponent<Image> ().enabled = true;
				StaticVariables.NoOfItemInTray = StaticVariables.NoOfItemInTray + 1;
				
				CoinsEarned = CoinsEarned + 24;
				
				print ("CoinsEarned" + CoinsEarned);
				
			} else if (image.name == "Flavour12" && StaticVariables.ItemsQuantity [14] > 0) {
				Item [StaticVariables.NoOfItemInTray] = "I12";
				StaticVariables.ItemsQuantity [14] = StaticVariables.ItemsQuantity [14] - 1;
				image.transform.GetChild (0).GetComponent<Text> ().text = string.Format ("{0:00}", StaticVariables.ItemsQuantity [14]);
				GameObject.Find ("TrayItem").transform.GetChild (StaticVariables.NoOfItemInTray).GetComponent<Image> ().sprite = Resources.Load<Sprite> ("3- Gameplay Newscreen/Tray items/flavours/icecream_12");
				GameObject.Find ("TrayItem").transform.GetChild (StaticVariables.NoOfItemInTray).GetComponent<Image> ().enabled = true;
				StaticVariables.NoOfItemInTray = StaticVariables.NoOfItemInTray + 1;
				
				CoinsEarned = CoinsEarned + 24;
				
				print ("CoinsEarned" + CoinsEarned);
				
			}
		}
	}

	/// <summary>
	/// Adds a syrup to the tray: LiquidTopping N uses stock index N + 14 and code LN, and pays 8.
	/// Only LiquidTopping1 is gated, accepted at tutorial count 2 or at 4 and up, so at 3 it waits
	/// until the serve button moves the counter to 4.
	/// </summary>
	public void LiquidTopping2Need (RectTransform image)
	{
		if (StaticVariables.NoOfItemInTray < Item.Length) {
			if (image.name == "LiquidTopping1") {
				if (StaticVariables.ItemsQuantity [15] > 0 && PlayerPrefs.GetInt("isFirstTimeCount") >= 2) {
					if (PlayerPrefs.GetInt ("isFirstTimeCount") <= 2 || PlayerPrefs.GetInt ("isFirstTimeCount") >= 4) {
						Item [StaticVariables.NoOfItemInTray] = "L1";
						StaticVariables.ItemsQuantity [15] = StaticVariables.ItemsQuantity [15] - 1;
						image.transform.GetChild (0).GetComponent<Text> ().text = string.Format ("{0:00}", StaticVariables.ItemsQuantity [15]);
						GameObject.Find ("TrayItem").transform.GetChild (StaticVariables.NoOfItemInTray).GetComponent<Image> ().sprite = Resources.Load<Sprite> ("3- Gameplay Newscreen/Tray items/syrups/chocolate_syrup");
						GameObject.Find ("TrayItem").transform.GetChild (StaticVariables.NoOfItemInTray).GetComponent<Image> ().enabled = true;
						StaticVariables.NoOfItemInTray = StaticVariables.NoOfItemInTray + 1;

						CoinsEarned = CoinsEarned + 8;
						print ("CoinsEarned" + CoinsEarned);
					}
				}
			} else if (image.name == "LiquidTopping2" && StaticVariables.ItemsQuantity [16] > 0) {
				Item [StaticVariables.NoOfItemInTray] = "L2";
				StaticVariables.ItemsQuantity [16] = StaticVariables.ItemsQuantity [16] - 1;
				image.transform.GetChild (0).GetComponent<Text> ().text = string.Format ("{0:00}", StaticVariables.ItemsQuantity [16]);
				GameObject.Find ("TrayItem").transform.GetChild (StaticVariables.NoOfItemInTray).GetComponent<Image> ().sprite = Resources.Load<Sprite> ("3- Gameplay Newscreen/Tray items/syrups/caramel_syrup");
				GameObject.Find ("TrayItem").transform.GetChild (StaticVariables.NoOfItemInTray).GetComponent<Image> ().enabled = true;
				StaticVariables.NoOfItemInTray = StaticVariables.NoOfItemInTray + 1;
				
				CoinsEarned = CoinsEarned + 8;
				print ("CoinsEarned" + CoinsEarned);
				
			} else if (image.name == "LiquidTopping3" && StaticVariables.ItemsQuantity [17] > 0) {
				Item [StaticVariables.NoOfItemInTray] = "L3";
				StaticVariables.ItemsQuantity [17] = StaticVariables.ItemsQuantity [17] - 1;
				image.transform.GetChild (0).GetComponent<Text> ().text = string.Format ("{0:00}", StaticVariables.ItemsQuantity [17]);
				GameObject.Find ("TrayItem").transform.GetChild (StaticVariables.NoOfItemInTray).GetComponent<Image> ().sprite = Resources.Load<Sprite> ("3- Gameplay Newscreen/Tray items/syrups/strawberry_syrup");
				GameObject.Find ("TrayItem").transform.GetChild (StaticVariables.NoOfItemInTray).GetComponent<Image> ().enabled = true;
				StaticVariables.NoOfItemInTray = StaticVariables.NoOfItemInTray + 1;
				
				CoinsEarned = CoinsEarned + 8;
				print ("CoinsEarned" + CoinsEarned);
				
			} else if (image.name == "LiquidTopping4" && StaticVariables.ItemsQuantity [18] > 0) {
				Item [StaticVariables.NoOfItemInTray] = "L4";
				StaticVariables.ItemsQuantity [18] = StaticVariables.ItemsQuantity [18] - 1;
				image.transform.GetChild (0).GetComponent<Text> ().text = string.Format ("{0:00}", StaticVariables.ItemsQuantity [18]);
				GameObject.Find ("TrayItem").transform.GetChild (StaticVariables.NoOfItemInTray).GetComponent<Image> ().sprite = Resources.Load<Sprite> ("3- Gameplay Newscreen/Tray items/syrups/blueberry_syrup");
				GameObject.Find ("TrayItem").transform.GetChild (StaticVariables.NoOfItemInTray).GetComponent<Image> ().enabled = true;
				StaticVariables.NoOfItemInTray = StaticVariables.NoOfItemInTray + 1;
				
				CoinsEarned = CoinsEarned + 8;
				print ("CoinsEarned" + CoinsEarned);
				
			} else if (image.name == "LiquidTopping5" && StaticVariables.ItemsQuantity [19] > 0) {
				Item [StaticVariables.NoOfItemInTray] = "L5";
				StaticVariables.ItemsQuantity [19] = StaticVariables.ItemsQuantity [19] - 1;
				image.transform.GetChild (0).GetComponent<Text> ().text = string.Format ("{0:00}", StaticVariables.ItemsQuantity [19]);
				GameObject.Find ("TrayItem").transform.GetChild (StaticVariables.NoOfItemInTray).GetComponent<Image> ().sprite = Resources.Load<Sprite> ("3- Gameplay Newscreen/Tray items/syrups/hunny_syrup");
				GameObject.Find ("TrayItem").transform.GetChild (StaticVariables.NoOfItemInTray).GetComponent<Image> ().enabled = true;
				StaticVariables.NoOfItemInTray = StaticVariables.NoOfItemInTray + 1;
				
				CoinsEarned = CoinsEarned + 8;
				print ("CoinsEarned" + CoinsEarned);
				
			} else if (image.name == "LiquidTopping6" && StaticVariables.ItemsQuantity [20] > 0) {
				Item [StaticVariables.NoOfItemInTray] = "L6";
				StaticVariables.ItemsQuantity [20] = StaticVariables.ItemsQuantity [20] - 1;
				image.transform.GetChild (0).GetComponent<Text> ().text = string.Format ("{0:00}", StaticVariables.ItemsQuantity [20]);
				GameObject.Find ("TrayItem").transform.GetChild (StaticVariables.NoOfItemInTray).GetComponent<Image> ().sprite = Resources.Load<Sprite> ("3- Gameplay Newscreen/Tray items/syrups/butter_syrup");
				GameObject.Find ("TrayItem").transform.GetChild (StaticVariables.NoOfItemInTray).GetComponent<Image> ().enabled = true;
				StaticVariables.NoOfItemInTray = StaticVariables.NoOfItemInTray + 1;
				
				CoinsEarned = CoinsEarned + 8;
				print ("CoinsEarned" + CoinsEarned);
				
			}
		}
	}

	/// <summary>
	/// Adds sprinkles to the tray: the shelf item SprinkesTopping N uses stock index N + 20 and
	/// code SN, and pays 8, with no tutorial gate.
	/// </summary>
	public void SprinklesTopping3Need (RectTransform image) 
	{
		if (StaticVariables.NoOfItemInTray < Item.Length) {
			if (image.name == "SprinkesTopping1") {
				if (StaticVariables.ItemsQuantity [21] > 0) {
					Item [StaticVariables.NoOfItemInTray] = "S1";
					StaticVariables.ItemsQuantity [21] = StaticVariables.ItemsQuantity [21] - 1;
					image.transform.GetChild (0).GetComponent<Text> ().text = string.Format ("{0:00}", StaticVariables.ItemsQuantity [21]);
					GameObject.Find ("TrayItem").transform.GetChild (StaticVariables.NoOfItemInTray).GetComponent<Image> ().sprite = Resources.Load<Sprite> ("3- Gameplay Newscreen/Tray items/sprinkles/rainbow_sprinkle");
					GameObject.Find ("TrayItem").transform.GetChild (StaticVariables.NoOfItemInTray).GetComponent<Image> ().enabled = true;
					StaticVariables.NoOfItemInTray = StaticVariables.NoOfItemInTray + 1;
					
					CoinsEarned = CoinsEarned + 8;
					print ("CoinsEarned" + CoinsEarned);
				}
			} else if (image.name == "SprinkesTopping2") {
				if (StaticVariables.ItemsQuantity [22] > 0) {
					Item [StaticVariables.NoOfItemInTray] = "S2";
					StaticVariables.ItemsQuantity [22] = StaticVariables.ItemsQuantity [22] - 1;
					image.transform.GetChild (0).GetComponent<Text> ().text = string.Format ("{0:00}", StaticVariables.ItemsQuantity [22]);
					GameObject.Find ("TrayItem").transform.GetChild (StaticVariables.NoOfItemInTray).GetComponent<Image> ().sprite = Resources.Load<Sprite> ("3- Gameplay Newscreen/Tray items/sprinkles/peanut_sprinkle");
					GameObject.Find ("TrayItem").transform.GetChild (StaticVariables.NoOfItemInTray).GetComponent<Image> ().enabled = true;
					StaticVariables.NoOfItemInTray = StaticVariables.NoOfItemInTray + 1;
				
					CoinsEarned = CoinsEarned + 8;
					print ("CoinsEarned" + CoinsEarned);
					
				}
			} else if (image.name == "SprinkesTopping3" && StaticVariables.ItemsQuantity [23] > 0) {
				Item [StaticVariables.NoOfItemInTray] = "S3";
				StaticVariables.ItemsQuantity [23] = StaticVariables.ItemsQuantity [23] - 1;
				image.transform.GetChild (0).GetComponent<Text> ().text = string.Format ("{0:00}", StaticVariables.ItemsQuantity [23]);
				GameObject.Find ("TrayItem").transform.GetChild (StaticVariables.NoOfItemInTray).GetComponent<Image> ().sprite = Resources.Load<Sprite> ("3- Gameplay Newscreen/Tray items/sprinkles/chocolatechip_sprinkle");
				GameObject.Find ("TrayItem").transform.GetChild (StaticVariables.NoOfItemInTray).GetComponent<Image> ().enabled = true;
				StaticVariables.NoOfItemInTray = StaticVariables.NoOfItemInTray + 1;
				
				CoinsEarned = CoinsEarned + 8;
				print ("CoinsEarned" + CoinsEarned);

			} else if (image.name == "SprinkesTopping4" && StaticVariables.ItemsQuantity [24] > 0) {
				Item [StaticVariables.NoOfItemInTray] = "S4";
				StaticVariables.ItemsQuantity [24] = StaticVariables.ItemsQuantity [24] - 1;
				image.transform.GetChild (0).GetComponent<Text> ().text = string.Format ("{0:00}", StaticVariables.ItemsQuantity [24]);
				GameObject.Find ("TrayItem").transform.GetChild (StaticVariables.NoOfItemInTray).GetComponent<Image> ().sprite = Resources.Load<Sprite> ("3- Gameplay Newscreen/Tray items/sprinkles/whitechocolate_sprinkle");
				GameObject.Find ("TrayItem").transform.GetChild (StaticVariables.NoOfItemInTray).GetComponent<Image> ().enabled = true;
				StaticVariables.NoOfItemInTray = StaticVariables.NoOfItemInTray + 1;
				
				CoinsEarned = CoinsEarned + 8;
				print ("CoinsEarned" + CoinsEarned);
			} else if (image.name == "SprinkesTopping5" && StaticVariables.ItemsQuantity [25] > 0) {
				Item [StaticVariables.NoOfItemInTray] = "S5";
				StaticVariables.ItemsQuantity [25] = StaticVariables.ItemsQuantity [25] - 1;
				image.transform.GetChild (0).GetComponent<Text> ().text = string.Format ("{0:00}", StaticVariables.ItemsQuantity [25]);
				GameObject.Find ("TrayItem").transform.GetChild (StaticVariables.NoOfItemInTray).GetComponent<Image> ().sprite = Resources.Load<Sprite> ("3- Gameplay Newscreen/Tray items/sprinkles/cookies_sprinkle");
				GameObject.Find ("TrayItem").transform.GetChild (StaticVariables.NoOfItemInTray).GetComponent<Image> ().enabled = true;
				StaticVariables.NoOfItemInTray = StaticVariables.NoOfItemInTray + 1;
				
				CoinsEarned = CoinsEarned + 8;
				print ("CoinsEarned" + CoinsEarned);
				
			} else if (image.name == "SprinkesTopping6" && StaticVariables.ItemsQuantity [26] > 0) {
				Item [StaticVariables.NoOfItemInTray] = "S6";
				StaticVariables.ItemsQuantity [26] = StaticVariables.ItemsQuantity [26] - 1;
				image.transform.GetChild (0).GetComponent<Text> ().text = string.Format ("{0:00}", StaticVariables.ItemsQuantity [26]);
				GameObject.Find ("TrayItem").transform.GetChild (StaticVariables.NoOfItemInTray).GetComponent<Image> ().sprite = Resources.Load<Sprite> ("3- Gameplay Newscreen/Tray items/sprinkles/bounty_sprinkle");
				GameObject.Find ("TrayItem").transform.GetChild (StaticVariables.NoOfItemInTray).GetComponent<Image> ().enabled = true;
				StaticVariables.NoOfItemInTray = StaticVariables.NoOfItemInTray + 1;
				
				CoinsEarned = CoinsEarned + 8;
				print ("CoinsEarned" + CoinsEarned);
				
			} 
		}
	}

	/// <summary>
	/// Adds a fruit to the tray: FruitTopping N uses stock index N + 26 and code FN, and pays 16,
	/// with no tutorial gate.
	/// </summary>
	public void FruitTopping1Need (RectTransform image) 
	{
		if (StaticVariables.NoOfItemInTray < Item.Length) {
			if (image.name == "FruitTopping1") {
				if (StaticVariables.ItemsQuantity [27] > 0) {
					Item [StaticVariables.NoOfItemInTray] = "F1";
					StaticVariables.ItemsQuantity [27] = StaticVariables.ItemsQuantity [27] - 1;
					image.transform.GetChild (0).GetComponent<Text> ().text = string.Format ("{0:00}", StaticVariables.ItemsQuantity [27]);
					GameObject.Find ("TrayItem").transform.GetChild (StaticVariables.NoOfItemInTray).GetComponent<Image> ().sprite = Resources.Load<Sprite> ("3- Gameplay Newscreen/Tray items/fruits/cherry");
					GameObject.Find ("TrayItem").transform.GetChild (StaticVariables.NoOfItemInTray).GetComponent<Image> ().enabled = true;
					StaticVariables.NoOfItemInTray = StaticVariables.NoOfItemInTray + 1;
					
					CoinsEarned = CoinsEarned + 16;
					print ("CoinsEarned" + CoinsEarned);
				}
			} else if (image.name == "FruitTopping2") {
				if (StaticVariables.ItemsQuantity [28] > 0) {
					Item [StaticVariables.NoOfItemInTray] = "F2";
					StaticVariables.ItemsQuantity [28] = StaticVariables.ItemsQuantity [28] - 1;
					image.transform.GetChild (0).GetComponent<Text> ().text = string.Format ("{0:00}", StaticVariables.ItemsQuantity [28]);
					GameObject.Find ("TrayItem").transform.GetChild (StaticVariables.NoOfItemInTray).GetComponent<Image> ().sprite = Resources.Load<Sprite> ("3- Gameplay Newscreen/Tray items/fruits/strawberry");
					GameObject.Find ("TrayItem").transform.GetChild (StaticVariables.NoOfItemInTray).GetComponent<Image> ().enabled = true;
					StaticVariables.NoOfItemInTray = StaticVariables.NoOfItemInTray + 1;
					
					CoinsEarned = CoinsEarned + 16;
					print ("CoinsEarned" + CoinsEarned);
					
				} 
			} else if (image.name == "FruitTopping3") {
				if (StaticVariables.ItemsQuantity [29] > 0) {
					Item [StaticVariables.NoOfItemInTray] = "F3";
					StaticVariables.ItemsQuantity [29] = StaticVariables.ItemsQuantity [29] - 1;
					image.transform.GetChild (0).GetComponent<Text> ().text = string.Format ("{0:00}", StaticVariables.ItemsQuantity [29]);
					GameObject.Find ("TrayItem").transform.GetChild (StaticVariables.NoOfItemInTray).GetComponent<Image> ().sprite = Resources.Load<Sprite> ("3- Gameplay Newscreen/Tray items/fruits/pineapple");
					GameObject.Find ("TrayItem").transform.GetChild (StaticVariables.NoOfItemInTray).GetComponent<Image> ().enabled = true;
					StaticVariables.NoOfItemInTray = StaticVariables.NoOfItemInTray + 1;
					
					CoinsEarned = CoinsEarned + 16;
					print ("CoinsEarned" + CoinsEarned);
				} 
			} else if (image.name == "FruitTopping4") {
				if (StaticVariables.ItemsQuantity [30] > 0) {
					Item [StaticVariables.NoOfItemInTray] = "F4";
					StaticVariables.ItemsQuantity [30] = StaticVariables.ItemsQuantity [30] - 1;
					image.transform.GetChild (0).GetComponent<Text> ().text = string.Format ("{0:00}", StaticVariables.ItemsQuantity [30]);
					GameObject.Find ("TrayItem").transform.GetChild (StaticVariables.NoOfItemInTray).GetComponent<Image> ().sprite = Resources.Load<Sprite> ("3- Gameplay Newscreen/Tray items/fruits/blueberry");
					GameObject.Find ("TrayItem").transform.GetChild (StaticVariables.NoOfItemInTray).GetComponent<Image> ().enabled = true;
					StaticVariables.NoOfItemInTray = StaticVariables.NoOfItemInTray + 1;
					
					CoinsEarned = CoinsEarned + 16;
					print ("CoinsEarned" + CoinsEarned);
					
				} 
			} else if (image.name == "FruitTopping5") {
				if (StaticVariables.ItemsQuantity [31] > 0) {
					Item [StaticVariables.NoOfItemInTray] = "F5";
					StaticVariables.ItemsQuantity [31] = StaticVariables.ItemsQuantity [31] - 1;
					image.transform.GetChild (0).GetComponent<Text> ().text = string.Format ("{0:00}", StaticVariables.ItemsQuantity [31]);
					GameObject.Find ("TrayItem").transform.GetChild (StaticVariables.NoOfItemInTray).GetComponent<Image> ().sprite = Resources.Load<Sprite> ("3- Gameplay Newscreen/Tray items/fruits/raspberry");
					GameObject.Find ("TrayItem").transform.GetChild (StaticVariables.NoOfItemInTray).GetComponent<Image> ().enabled = true;
					StaticVariables.NoOfItemInTray = StaticVariables.NoOfItemInTray + 1;
					
					CoinsEarned = CoinsEarned + 16;
					print ("CoinsEarned" + CoinsEarned);
					
				} 
			} else if (image.name == "FruitTopping6" && StaticVariables.ItemsQuantity [32] > 0) {
				Item [StaticVariables.NoOfItemInTray] = "F6";
				StaticVariables.ItemsQuantity [32] = StaticVariables.ItemsQuantity [32] - 1;
				image.transform.GetChild (0).GetComponent<Text> ().text = string.Format ("{0:00}", StaticVariables.ItemsQuantity [32]);
				GameObject.Find ("TrayItem").transform.GetChild (StaticVariables.NoOfItemInTray).GetComponent<Image> ().sprite = Resources.Load<Sprite> ("3- Gameplay Newscreen/Tray items/fruits/coconut");
				GameObject.Find ("TrayItem").transform.GetChild (StaticVariables.NoOfItemInTray).GetComponent<Image> ().enabled = true;
				StaticVariables.NoOfItemInTray = StaticVariables.NoOfItemInTray + 1;
				
				CoinsEarned = CoinsEarned + 16;
				print ("CoinsEarned" + CoinsEarned);
				
			} 
		}
	}

	/// <summary>
	/// True while the settings row is closed; each click flips it and chooses the opening or the
	/// closing animation.
	/// </summary>
	private bool settingClick = true ;

	/// <summary>
	/// Slides the home, music and sound buttons out from x 495 or back to it. The settings button
	/// stays disabled until settigAnimFinish, which hangs on whichever tween ends last: opening
	/// staggers delays 0, 0.2 and 0.4 so the sound button finishes at 0.6 s, and closing reverses
	/// the stagger so the home button finishes last.
	/// </summary>
	public void settingBtnClick(){
		GameObject.Find("SettingButton").GetComponent<Button> ().interactable = false;

		soundEffects.audioClipSound (0,0);

		if (settingClick) 
		{
			settingClick = false ;
			// A fresh TweenPosition is added on each click; settigAnimFinish destroys all three,
			// so the next click's GetComponent reaches the new one.
			GameObject.Find ("HomeButtonN").AddComponent<TweenPosition> ();
			GameObject.Find ("HomeButtonN").GetComponent<TweenPosition> ().from = new Vector2 (495, 6);
			GameObject.Find ("HomeButtonN").GetComponent<TweenPosition> ().to = new Vector2 (320, 6);
			GameObject.Find ("HomeButtonN").GetComponent<TweenPosition> ().duration = 0.2f;
			GameObject.Find ("HomeButtonN").GetComponent<TweenPosition> ().enabled = true;



			GameObject.Find ("MusicButton").AddComponent<TweenPosition> ();
			GameObject.Find ("MusicButton").GetComponent<TweenPosition> ().from = new Vector2 (495, 6);
			GameObject.Find ("MusicButton").GetComponent<TweenPosition> ().to = new Vector2 (380, 6);
			GameObject.Find ("MusicButton").GetComponent<TweenPosition> ().duration = 0.2f;
			GameObject.Find ("MusicButton").GetComponent<TweenPosition> ().delay = 0.2f;
			GameObject.Find ("MusicButton").GetComponent<TweenPosition> ().enabled = true;

			GameObject.Find ("SoundButton").AddComponent<TweenPosition> ();
			GameObject.Find ("SoundButton").GetComponent<TweenPosition> ().from = new Vector2 (495, 6);
			GameObject.Find ("SoundButton").GetComponent<TweenPosition> ().to = new Vector2 (440, 6);
			GameObject.Find ("SoundButton").GetComponent<TweenPosition> ().duration = 0.2f;
			GameObject.Find ("SoundButton").GetComponent<TweenPosition> ().delay = 0.4f;
			GameObject.Find ("SoundButton").GetComponent<TweenPosition> ().AddOnFinished (settigAnimFinish);
			GameObject.Find ("SoundButton").GetComponent<TweenPosition> ().enabled = true;
		} 
		else 
		{
			settingClick = true ;
			GameObject.Find ("HomeButtonN").AddComponent<TweenPosition> ();
			GameObject.Find ("HomeButtonN").GetComponent<TweenPosition> ().from = new Vector2 (320, 6);
			GameObject.Find ("HomeButtonN").GetComponent<TweenPosition> ().to = new Vector2 (495, 6);
			GameObject.Find ("HomeButtonN").GetComponent<TweenPosition> ().AddOnFinished (settigAnimFinish);
			GameObject.Find ("HomeButtonN").GetComponent<TweenPosition> ().duration = 0.2f;
			GameObject.Find ("HomeButtonN").GetComponent<TweenPosition> ().delay = 0.4f;
			GameObject.Find ("HomeButtonN").GetComponent<TweenPosition> ().enabled = true;


			GameObject.Find ("MusicButton").AddComponent<TweenPosition> ();
			GameObject.Find ("MusicButton").GetComponent<TweenPosition> ().from = new Vector2 (380, 6);
			GameObject.Find ("MusicButton").GetComponent<TweenPosition> ().to = new Vector2 (495, 6);
			GameObject.Find ("MusicButton").GetComponent<TweenPosition> ().duration = 0.2f;
			GameObject.Find ("MusicButton").GetComponent<TweenPosition> ().delay = 0.2f;
			GameObject.Find ("MusicButton").GetComponent<TweenPosition> ().enabled = true;
			

			GameObject.Find ("SoundButton").AddComponent<TweenPosition> ();
			GameObject.Find ("SoundButton").GetComponent<TweenPosition> ().from = new Vector2 (440, 6);
			GameObject.Find ("SoundButton").GetComponent<TweenPosition> ().to = new Vector2 (495, 6);
			GameObject.Find ("SoundButton").GetComponent<TweenPosition> ().duration = 0.2f;
			GameObject.Find ("SoundButton").GetComponent<TweenPosition> ().enabled = true;
		}
	}

	/// <summary>
	/// Re-enables the settings button and removes the three finished tweens.
	/// </summary>
	public void  settigAnimFinish()
	{
		GameObject.Find("SettingButton").GetComponent<Button> ().interactable = true;
		Destroy (GameObject.Find ("HomeButtonN").GetComponent<TweenPosition>());
		Destroy (GameObject.Find ("MusicButton").GetComponent<TweenPosition>());
		Destroy (GameObject.Find ("SoundButton").GetComponent<TweenPosition>());
	}


	/// <summary>
	/// Toggles the Music preference between 0 (playing) and 1 (paused) and swaps the icon; Start
	/// reads the same value on the next level.
	/// </summary>
	public void  musicButton(RectTransform image)
	{
		soundEffects.audioClipSound (0,0);
		if (PlayerPrefs.GetInt ("Music") == 0) 
		{
			GameObject.Find ("GamePlayBackground").GetComponent<AudioSource>().Pause();
			image.gameObject.GetComponent<Image> ().sprite = Resources.Load<Sprite>("Bar/music-off");
			PlayerPrefs.SetInt ("Music", 1);
		} 
		else 
		{
			GameObject.Find ("GamePlayBackground").GetComponent<AudioSource>().Play();
			image.gameObject.GetComponent<Image> ().sprite = Resources.Load<Sprite>("Bar/music");
			PlayerPrefs.SetInt ("Music", 0);
		}
	}
	
	/// <summary>
	/// Toggles the Sound preference between 0 and 1 and swaps the icon; only the stored value and
	/// the sprite change here.
	/// </summary>
	public void  SoundButton(RectTransform image)
	{
		soundEffects.audioClipSound (0,0);
		if(PlayerPrefs.GetInt("Sound") == 0)
		{
			PlayerPrefs.SetInt ("Sound", 1);
			image.GetComponent<Image>().sprite = Resources.Load<Sprite>("Bar/sound-off");
		}
		else
		{
			PlayerPrefs.SetInt ("Sound", 0);
			image.GetComponent<Image>().sprite = Resources.Load<Sprite>("Bar/sound-on");
		}
	}

	/// <summary>
	/// Switches between the two flavour pages; page two opens only when the level has more than six
	/// flavours.
	/// </summary>
	public void FlavourList(RectTransform image)
	{
		if (image.name == "Flavour1Button")
		{
			soundEffects.audioClipSound (1,0);
			FlavourList1.SetActive (true);
			FlavourList2.SetActive (false);
		} 
		else if (image.name == "Flavour2Button" && NoOfFlavours > 6)
		{
			soundEffects.audioClipSound (1,0);
			FlavourList2.SetActive (true);
			FlavourList1.SetActive (false);
		}
	}

	/// <summary>
	/// Shows one topping shelf and hides the other two, refusing any shelf the level has no items
	/// for.
	/// </summary>
	public void ToppingList(RectTransform image)
	{
		if (image.name == "Topping1Button" && NoOfLiquidTopping > 0)
		{
			soundEffects.audioClipSound (1,0);
			ToppingList1.SetActive (true);
			ToppingList2.SetActive (false);
			ToppingList3.SetActive (false);
		}
		else if (image.name == "Topping2Button" && NoOfSprinklesTopping > 0)
		{
			soundEffects.audioClipSound (1,0);
			ToppingList2.SetActive (true);
			ToppingList1.SetActive (false);
			ToppingList3.SetActive (false);
		}
		else if (image.name == "Topping3Button" && NoOfFruitsTopping > 0) 
		{
			soundEffects.audioClipSound (1,0);
			ToppingList3.SetActive (true);
			ToppingList1.SetActive (false);
			ToppingList2.SetActive (false);
		}
	}

	/// <summary>
	/// Serves the tray. It first ends the tutorial if the arrow is still up; then, with at least
	/// two items on the tray and a customer counted in, it tests slots 0, 1 and 2 in order and
	/// serves only the first customer whose recipe the tray fills exactly. With no match the tray
	/// is kept and the recycle button spins for 0.5 s.
	/// </summary>
	public void iceMakingButton(RectTransform image)
	{
		// A press while the arrow shows and the counter is below 4 sets it to 4, which unlocks
		// every tutorial-gated item.
		if (GameObject.Find ("ArrowHint").GetComponent<Image> ().enabled && PlayerPrefs.GetInt ("isFirstTimeCount") < 4) {
			Destroy (GameObject.Find ("ArrowHint").GetComponent<TweenPosition> ());
			GameObject.Find ("ArrowHint").GetComponent<Image> ().enabled = false;
			PlayerPrefs.SetInt ("isFirstTimeCount", 4);
		}

		// customerIn still counts a served customer until its coin is tapped, so the loop can run
		// with that customer's slot already emptied; an empty recipe never contains a filled
		// tray's first code, so it fails the check.
		if (StaticVariables.NoOfItemInTray >= 2 && StaticVariables.customerIn > 0) {

			for (int i = 0; i < 3; i++)
			{
				// The count passed is always Item.Length, so all eight slots are walked, empty
				// ones included.
				bool done = CheckString (StaticVariables.CustomerRecipes [i], Item.Length, 0);

				print ("STRING PROCESS =======  " + done);

				if (done) 
				{
					print ("Item Match");
					// The served-recipe sprite appears briefly: it pulses between scales 0.4 and
					// 0.5 and is destroyed after 1 s.
					GameObject Ice = Instantiate (Resources.Load ("Prefabs/IceMade")) as GameObject;

					print ("Recipe Match With Customer No =" + (i + 1));

					Ice.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Recipes/" + StaticVariables.RecipesNo [i]);
					// Parenting keeps the world position; the position that counts is set below
					// for each customer, at (10, 25) from that character's local position.
					Ice.transform.SetParent (GameObject.Find ("IceCream").transform, true);
					Ice.transform.localScale = new Vector3 (0.5f, 0.5f, 0.5f);
					Ice.AddComponent<TweenScale>();
					Ice.GetComponent<TweenScale>().from = new Vector2 (0.4f, 0.4f) ;
					Ice.GetComponent<TweenScale>().to = new Vector2 (0.5f, 0.5f) ;
					Ice.GetComponent<TweenScale>().duration = 0.5f;
					Ice.GetComponent<TweenScale>().style = UITweener.Style.PingPong;
					Ice.GetComponent<TweenScale> ().method = UITweener.Method.BounceIn;
					Destroy (Ice, 1.0f);

					// Fixes the tray's coins for the coming payout and clears the customer's
					// recipe at once, so the eating customer cannot be matched again while the
					// coroutine runs.
					StaticVariables.NoOfItemInTray = 0;
					CoinsServed = CoinsEarned;
					StaticVariables.RecipesNo [i] = 0;
					StaticVariables.CustomerRecipes [i] = string.Empty;

					if (i == 0) {
						Ice.transform.localPosition = GameObject.Find ("Maincharacter1").transform.localPosition + new Vector3 (10, 25, 0);
						// Cancelling the patience ticks keeps the customer from timing out while
						// eating; the coroutine resets the bar afterwards.
						CancelInvoke ("Character1Duration");
						StaticVariables.char1Anim1Bool = false;
						StaticVariables.char1Anim2Bool = false;
						StaticVariables.char1Anim3Bool = false;
						StartCoroutine (CharacterPostionSet (GameObject.Find ("Maincharacter1")));
					} else if (i == 1) {
						Ice.transform.localPosition = GameObject.Find ("Maincharacter2").transform.localPosition + new Vector3 (10, 25, 0);
						CancelInvoke ("Character2Duration");
						StaticVariables.char2Anim1Bool = false;
						StaticVariables.char2Anim2Bool = false;
						StaticVariables.char2Anim3Bool = false;
						StartCoroutine (CharacterPostionSet (GameObject.Find ("Maincharacter2")));
					} else if (i == 2) {
						Ice.transform.localPosition = GameObject.Find ("Maincharacter3").transform.localPosition + new Vector3 (10, 25, 0);
						CancelInvoke ("Character3Duration");
						StaticVariables.char3Anim1Bool = false;
						StaticVariables.char3Anim2Bool = false;
						StaticVariables.char3Anim3Bool = false;
						StartCoroutine (CharacterPostionSet (GameObject.Find ("Maincharacter3")));
					}

					// Clears the tray display and its codes; the stock used stays spent.
					for (int j = 0; j < GameObject.Find ("TrayItem").transform.childCount; j++) {
						GameObject.Find ("TrayItem").transform.GetChild (j).GetComponent<Image> ().enabled = false;
					}

					for (int j = 0; j < Item.Length; j++) {
						Item [j] = string.Empty;
					}

					// Returning after one serve gives a tray to one customer only.
					return;
				} 
				else 
				{
					print ("Failing Match" + i);
				}
			}

			// Reached only when no customer matched: the spin marks a wrong tray, and
			// RecycleAnimStop resets the button after 0.5 s.
			GameObject.Find ("RecycleButton").GetComponent<TweenRotation> ().enabled = true;
			Invoke ("RecycleAnimStop",0.5f);
		}
		
	}

	/// <summary>
	/// Eating and payout sequence for a served customer: a 1 s wait, the Eating animation and
	/// sound, 3 s more, then a tappable coin appears where the customer stood and the customer is
	/// reset and parked at point4. The spot stays occupied and customerIn unchanged until the coin
	/// is tapped, so no new customer can take that spot before the payout.
	/// </summary>
	IEnumerator CharacterPostionSet (GameObject character)
	{
		yield return new WaitForSeconds (1f);

		// Stopping first clears whatever mood clip was running; the Play below starts Eating
		// whether or not something was playing.
		if (character.transform.GetChild (0).GetComponent<Animation> ().isPlaying) {
			character.transform.GetChild (0).GetComponent<Animation> ().Stop ();
			character.transform.GetChild (0).GetComponent<Animation> ().Play ("Eating");
		}
		character.transform.GetChild (0).GetComponent<Animation> ().Play ("Eating");
		soundEffects.audioClipSound(4,0);

		yield return new WaitForSeconds (3f);
		GameObject Coins = Instantiate (Resources.Load ("Prefabs/CoinsPref")) as GameObject;
		Coins.transform.SetParent (GameObject.Find ("IceCream").transform, true);
		Coins.AddComponent<TweenScale>();
		Coins.GetComponent<TweenScale>().from = new Vector2 (0.8f, 0.8f) ;
		Coins.GetComponent<TweenScale>().to = new Vector2 (1f, 1f) ;
		Coins.GetComponent<TweenScale>().duration = 0.5f;
		Coins.GetComponent<TweenScale>().style = UITweener.Style.PingPong;
		Coins.GetComponent<TweenScale>().method = UITweener.Method.BounceIn;

		Coins.transform.localScale = new Vector3 (1f, 1f, 1f);
		// The coin takes the character's local position, which CoinsClickFunction compares with
		// the three spots to free the right one.
		Coins.transform.localPosition = character.transform.localPosition ;

		Button CoinsButton = Coins.AddComponent<Button>();
		// The lambda captures this coin, so each coin frees its own spot when tapped.
		CoinsButton.onClick.AddListener(()=>CoinsClickFunction(Coins.gameObject));

		// Resets by name because the same coroutine serves all three characters; each branch
		// mirrors the timeout reset except for the customer count and the spot, which wait for the
		// coin.
		if (character.name == "Maincharacter1")
		{
			GameObject.Find ("Maincharacter1").transform.GetChild (3).GetComponent<Image> ().fillAmount = 1f;
			StaticVariables.customer1Move = false;
			StaticVariables.CustomerRecipes [0] = string.Empty;
			StaticVariables.RecipesNo[0] = 0;
			GameObject.Find ("Maincharacter1").transform.GetChild (3).GetComponent<Image> ().color = Color.green;
			AngryTextureChar1.GetComponent<Renderer> ().material.mainTexture = Resources.Load ("3- Gameplay screen/character3/Geek_Tex2") as Texture;
		} 
		else if (character.name == "Maincharacter2") 
		{
			GameObject.Find ("Maincharacter2").transform.GetChild (3).GetComponent<Image> ().fillAmount = 1f;
			StaticVariables.customer2Move = false;
			StaticVariables.CustomerRecipes [1] = string.Empty;
			StaticVariables.RecipesNo[1] = 0;
			GameObject.Find ("Maincharacter2").transform.GetChild (3).GetComponent<Image> ().color = Color.green;
			AngryTextureChar2.GetComponent<Renderer> ().material.mainTexture = Resources.Load ("3- Gameplay screen/character2/Geek_Tex") as Texture;
		} 
		else if (character.name == "Maincharacter3")
		{
			GameObject.Find ("Maincharacter3").transform.GetChild (3).GetComponent<Image> ().fillAmount = 1f;
			StaticVariables.customer3Move = false;
			StaticVariables.CustomerRecipes [2] = string.Empty;
			StaticVariables.RecipesNo[2] = 0;
			GameObject.Find ("Maincharacter3").transform.GetChild (3).GetComponent<Image> ().color = Color.green;
			AngryTextureChar3.GetComponent<Renderer> ().material.mainTexture = Resources.Load ("man/uv") as Texture;
		}

		SmokeParticle.transform.localPosition = character.transform.localPosition + new Vector3 (0, 50, 0);						
		SmokeParticle.GetComponent<ParticleSystem> ().Play ();

		// The character leaves as soon as its coin appears; the coin keeps the spot taken until it
		// is tapped.
		character.transform.localPosition = StaticVariables.point4;
		character.transform.GetChild(0).GetComponent<Animation>().Play("Normal");
	}

	/// <summary>
	/// Collects a customer's coin: plays the particles and sound, schedules CoinsAdded for 1 s
	/// later, frees the spot the coin sits on and lowers the customer count.
	/// </summary>
	public void CoinsClickFunction(GameObject Coin)
	{
		coinsParticle.transform.localPosition = Coin.transform.localPosition;
		soundEffects.audioClipSound (2,0);
		coinsParticle.GetComponent<ParticleSystem>().Play();
		Invoke ("CoinsAdded", 1f);
		// Destroy takes effect at the end of the frame, so the coin's position can still be read
		// below.
		Destroy (Coin);

		Vector3 pos = Coin.transform.localPosition;
		print ("Pos" + pos);

		// Unity's Vector3 == allows a tiny tolerance; a coin matching none of the three spots
		// frees nothing.
		if (StaticVariables.point1 == pos) {
			StaticVariables.point1occupy = false;
			print ("P1");
		} else if (StaticVariables.point2 == pos) {
			StaticVariables.point2occupy = false;
			print ("P2");
		} else if (StaticVariables.point3 == pos) {
			StaticVariables.point3occupy = false;
			print ("P3");
		}

		StaticVariables.customerIn = StaticVariables.customerIn - 1;
		// The +1 pushes the spawn cooldown one second further. Example: a tap at 10.4 s stores
		// 11.4, so the next arrival needs runningTime of 14.0 or more.
		StaticVariables.lastCustomerTimeIn = runningTime + 1f;
	}

	/// <summary>
	/// Moves what the served trays earned into the saved total and the level total; what the tray
	/// now holds stays in CoinsEarned for its own serve. CoinsEarned accumulates per ingredient
	/// placed, not per recipe. Example: cone 5 plus Flavour3 16 plus a syrup 8 pays 29.
	/// </summary>
	void CoinsAdded()
	{
		PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + CoinsServed);
		CoinsEarnedInLevel += CoinsServed;
		// Served customers are counted only when their coin is collected.
		customerHandle += 1;
		GameObject.Find("GreenText").GetComponent<Text>().text = string.Format("{0:00}",customerHandle);
		GameObject.Find("AccCoins").GetComponent<Text>().text = string.Format("{0:00}",PlayerPrefs.GetInt("TotalCoins"));
		GameObject.Find("levelCoins").GetComponent<Text>().text = string.Format("{0:00}",CoinsEarnedInLevel) ;
		// Subtracting instead of zeroing keeps the coins for items already placed on the next
		// tray: 42 earned with 29 served leaves 13.
		CoinsEarned -= CoinsServed;
		CoinsServed = 0;
	}

	/// <summary>
	/// Tests whether the tray codes make up the recipe string exactly. Slots are walked from index
	/// 0; each code must occur in what is left of the recipe, and its first occurrence is cut out.
	/// Empty slots occur in any string and cutting them changes nothing, so they pass. Example:
	/// recipe C1I3L2 with tray C1, L2, I3 leaves I3L2, then I3, then empty, and returns true at
	/// index 8 with count 0.
	/// </summary>
	private bool CheckString(string recipe, int count, int index)
	{
		// count falls to 0 exactly when index reaches Item.Length, since both move by one per step
		// starting from 8 and 0.
		if (recipe == string.Empty && count <= 0)
		{
			return true;
		}
		else if(index < Item.Length && recipe.Contains(Item[index]))
		{
			// Regex.Escape makes the code match as literal text, and Replace with a count of 1
			// removes only its first occurrence.
			var regex = new Regex(Regex.Escape(Item[index]));

			recipe = regex.Replace (recipe, string.Empty, 1);

			return CheckString(recipe,count - 1, index + 1);
		}

		// Reached when a code is missing from the rest of the recipe, or when every slot has been
		// walked but recipe text remains.
		return false;
	}

	/// <summary>
	/// Ends the serve button's wrong-tray spin and turns the recycle button upright again.
	/// </summary>
	void RecycleAnimStop()
	{
		GameObject.Find ("RecycleButton").GetComponent<TweenRotation> ().enabled = false;
		GameObject.Find ("RecycleButton").transform.localRotation = Quaternion.Euler (0,0,0);
	}

	/// <summary>
	/// Empties the tray without serving. Stock is left as it is; CoinsEarned goes back to what the
	/// served trays earned, so the discarded items pay nothing.
	/// </summary>
	public void RecycleButton(RectTransform image)
	{
		soundEffects.audioClipSound (6,0);
		CoinsEarned = CoinsServed;
		// Resetting the counter sends the next item to slot 0 again.
		StaticVariables.NoOfItemInTray = 0;
		for (int i = 0; i < GameObject.Find ("TrayItem").transform.childCount; i++) {
			GameObject.Find ("TrayItem").transform.GetChild (i).GetComponent<Image> ().enabled = false;
		}
		for (int i = 0; i < Item.Length; i++) {
			Item [i] = string.Empty;
		}
	}

	/// <summary>
	/// Resets the shared static state and leaves for the selection scene. The first time, while
	/// RatePopupCheck is 0, it shows the rate popup instead, and rateOptNo then does the scene
	/// change.
	/// </summary>
	public void HomeButtonClick()
	{
		soundEffects.audioClipSound (0,0);
		StaticVariables.ResetVariables ();
		StaticVariables.tvPopupReset ();

		if (PlayerPrefs.GetInt ("RatePopupCheck") == 0) 
		{
			PlayerPrefs.SetInt ("RatePopupCheck", PlayerPrefs.GetInt("RatePopupCheck") + 1);
			GameObject.Find ("TransBg").GetComponent<Image> ().enabled = true;

			GameObject.Find ("RateUsPopup").AddComponent<TweenPosition> ();
			GameObject.Find ("RateUsPopup").GetComponent<TweenPosition> ().from = new Vector3 (1095, 0, 0);
			GameObject.Find ("RateUsPopup").GetComponent<TweenPosition> ().to = new Vector3 (0, 0, 0);
			GameObject.Find ("RateUsPopup").GetComponent<TweenPosition> ().duration = 0.5f;
			GameObject.Find ("RateUsPopup").GetComponent<TweenPosition> ().method = UITweener.Method.BounceIn;
			GameObject.Find ("RateUsPopup").GetComponent<TweenPosition> ().enabled = true;
		}
		else 
		{
			exit.StopIEnum();
			Application.LoadLevel("SelectionScene");
		}
	}

	/// <summary>
	/// Restarts the same level: StaticVariables.ReloadLevel is used here instead of ResetVariables,
	/// then the current scene loads again and Start runs afresh.
	/// </summary>
	public void ReplayButtonClick()
	{
		exit.StopIEnum();
		soundEffects.audioClipSound (1,0);
		StaticVariables.ReloadLevel ();
		StaticVariables.tvPopupReset ();
		Application.LoadLevel(Application.loadedLevel);
	}

	/// <summary>
	/// LevelSelect is advanced before the reset and reload, so Start reads the next level's tables.
	/// </summary>
	public void NextLevel()
	{
		exit.StopIEnum();
		soundEffects.audioClipSound (1,0);
		StaticVariables.LevelSelect += 1;
		StaticVariables.ResetVariables ();
		StaticVariables.tvPopupReset ();
		Application.LoadLevel(Application.loadedLevel);
	}

	/// <summary>
	/// Starts play. The spawn cooldown is set from now, so the first customer arrives a few seconds
	/// after OK is pressed. On level 1, until the tutorial is done, it starts (again) at step 1.
	/// </summary>
	public void TaskOKButton()
	{
		soundEffects.audioClipSound (1,0);
		GameObject.Find("TransBg").GetComponent<Image>().enabled = false ;
		StaticVariables.PauseCharacterAnimAndTime = false;
		StaticVariables.lastCustomerTimeIn = runningTime;
		TaskPopup.SetActive(false) ;
		if(StaticVariables.LevelSelect == 1 && PlayerPrefs.GetInt("isFirstTimeCount") < 4)
		{	
			print ("FirstCount"+PlayerPrefs.GetInt("isFirstTimeCount"));
			// Counter steps: 1 advances on cone 1, 2 advances on flavour 1, and any value below 4
			// jumps to 4 on the serve button while the arrow shows.
			PlayerPrefs.SetInt ("isFirstTimeCount", 1);
			GameObject.Find ("ArrowHint").GetComponent<Image> ().enabled = true;
			GameObject.Find ("ArrowHint").GetComponent<TweenPosition> ().enabled = true;
		}
	}

	// for rate our app
	public void rateAppPopup()
	{
		
		
	}

	// yes of ratepopup
	public void rateOptYes()
	{
		// Opens the rating link and stays on this screen.
		print ("Yes");
		Application.OpenURL(MyConstants.RATE_URL);
	}

	// No of ratepop
	public void rateOptNo()
	{
		// Slides the rate popup back out and loads the selection scene.
		print ("No");
		exit.StopIEnum();
		GameObject.Find ("RateUsPopup").GetComponent<TweenPosition> ().PlayReverse();
		Application.LoadLevel("SelectionScene");
		
	}

	/// <summary>
	/// Sets the shared flag that halts patience bars, the level timer and spawning; runningTime
	/// keeps advancing in Update, so a spawn cooldown can run out during the pause. The backdrop is
	/// enabled at alpha 0.2 at once, which also holds back the completion check.
	/// </summary>
	public void pauseButtonClick(RectTransform image)
	{
		StaticVariables.PauseCharacterAnimAndTime = true;
		image.GetComponent<Image> ().enabled = false;
		GameObject.Find ("PlayButton").GetComponent<Image> ().enabled = true;
		GameObject.Find ("TransBg").GetComponent<Image> ().enabled = true;
		GameObject.Find ("TransBg").GetComponent<Image> ().CrossFadeAlpha(0.2f, 0f, true);
	}

	/// <summary>
	/// Undoes pauseButtonClick and sets the backdrop alpha back to 1 for the next popup that
	/// enables it.
	/// </summary>
	public void PlayButtonClick(RectTransform image)
	{
		StaticVariables.PauseCharacterAnimAndTime = false;
		image.GetComponent<Image> ().enabled = false;
		GameObject.Find ("PauseButton").GetComponent<Image> ().enabled = true;
		GameObject.Find ("TransBg").GetComponent<Image> ().enabled = false;
		GameObject.Find ("TransBg").GetComponent<Image> ().CrossFadeAlpha(1f, 0f, true);
	}
}
