/*
 * Lets the player cycle through cosmetic items (hat and sunglasses slots) for two characters in a
 * menu. Each choice is saved to PlayerPrefs under a key made of a prefix plus the slot index.
 * Start first sets unlock flags from achievement prefs, then restores the saved choices into the
 * labels and the cur arrays. The Up/Down methods wrap around, skip locked entries, save the new
 * choice and refresh the preview. The preview methods read the choice back from PlayerPrefs, not
 * from the cur arrays, so the save has to happen before the refresh.
 */
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class Items
{

	/// <summary>
	/// Describes one customization slot. names and unlocked are indexed by the same item number, so
	/// the two arrays must be at least equally long.
	/// </summary>
	public string type;

	public Text textHolder;

	public string[] names;

	public bool[] unlocked;

}

[System.Serializable]
public class CharacterCustomizer : MonoBehaviour
{

	/// <summary>
	/// Current item index per slot. It must have at least as many entries as daddyItems.
	/// </summary>
	public int[] curDaddyItems;

	public Color[] curDaddyColors;

	public int[] curBabyItems;

	public Color[] curBabyColors;

	public Items[] daddyItems;

	public Items[] babyItems;

	public GameObject menuBabyHatHolder;

	public GameObject menuDaddyHatHolder;

	public GameObject menuBabySunglassesHolder;

	public GameObject menuDaddySunglassesHolder;

	public virtual void Start()
	{
		CheckUnlocks();
		for (int i = 0; i < babyItems.Length; i++)
		{
			// The key is built from the prefix and i, for example "BabyCustomizationItem0" for
			// slot 0. An unsaved key gives item 0. A saved index beyond names.Length - 1 throws.
			babyItems[i].textHolder.text = babyItems[i].names[PlayerPrefs.GetInt(RuntimeServices.op_Addition("BabyCustomizationItem", i), 0)];
			curBabyItems[i] = PlayerPrefs.GetInt(RuntimeServices.op_Addition("BabyCustomizationItem", i), 0);
		}
		for (int i = 0; i < daddyItems.Length; i++)
		{
			daddyItems[i].textHolder.text = daddyItems[i].names[PlayerPrefs.GetInt(RuntimeServices.op_Addition("DaddyCustomizationItem", i), 0)];
			curDaddyItems[i] = PlayerPrefs.GetInt(RuntimeServices.op_Addition("DaddyCustomizationItem", i), 0);
		}

		UpdateBaby();
		UpdateDaddy();
	}

	public virtual void UpDaddyItem(int input)
	{
		// Wraps forward: with 16 names, index 15 goes to 0 and index 3 goes to 4.
		if (curDaddyItems[input] < (daddyItems[input].names.Length - 1))
		{
			curDaddyItems[input] = curDaddyItems[input] + 1;
		}
		else
		{
			curDaddyItems[input] = 0;
		}
		daddyItems[input].textHolder.text = daddyItems[input].names[curDaddyItems[input]];
		// Saved before the lock check, so a locked entry is written for a moment and then
		// overwritten by the recursive call that moves past it.
		PlayerPrefs.SetInt(RuntimeServices.op_Addition("DaddyCustomizationItem", input), curDaddyItems[input]);
		if (daddyItems[input].unlocked[curDaddyItems[input]])
		{
			UpdateDaddy();
		}
		else
		{
			// Recursing moves one more step in the same direction, repeating until an unlocked
			// entry is reached.
			UpDaddyItem(input);
		}
	}

	public virtual void DownDaddyItem(int input)
	{
		if (curDaddyItems[input] > 0)
		{
			curDaddyItems[input] = curDaddyItems[input] - 1;
		}
		else
		{
			// Wraps backward: from 0 to the last index, for example 15 when there are 16 names.
			curDaddyItems[input] = daddyItems[input].names.Length - 1;
		}
		daddyItems[input].textHolder.text = daddyItems[input].names[curDaddyItems[input]];
		PlayerPrefs.SetInt(RuntimeServices.op_Addition("DaddyCustomizationItem", input), curDaddyItems[input]);
		if (daddyItems[input].unlocked[curDaddyItems[input]])
		{
			UpdateDaddy();
		}
		else
		{
			// Like UpDaddyItem, steps past locked entries by calling itself again.
			DownDaddyItem(input);
		}
	}

	/// <summary>
	/// The baby counterparts mirror the daddy methods, using babyItems, curBabyItems and the
	/// "BabyCustomizationItem" prefix.
	/// </summary>
	public virtual void UpBabyItem(int input)
	{
		if (curBabyItems[input] < (babyItems[input].names.Length - 1))
		{
			curBabyItems[input] = curBabyItems[input] + 1;
		}
		else
		{
			curBabyItems[input] = 0;
		}
		babyItems[input].textHolder.text = babyItems[input].names[curBabyItems[input]];
		PlayerPrefs.SetInt(RuntimeServices.op_Addition("BabyCustomizationItem", input), curBabyItems[input]);
		if (babyItems[input].unlocked[curBabyItems[input]])
		{
			UpdateBaby();
		}
		else
		{
			UpBabyItem(input);
		}
	}

	public virtual void DownBabyItem(int input)
	{
		if (curBabyItems[input] > 0)
		{
			curBabyItems[input] = curBabyItems[input] - 1;
		}
		else
		{
			curBabyItems[input] = babyItems[input].names.Length - 1;
		}
		babyItems[input].textHolder.text = babyItems[input].names[curBabyItems[input]];
		PlayerPrefs.SetInt(RuntimeServices.op_Addition("BabyCustomizationItem", input), curBabyItems[input]);
		if (babyItems[input].unlocked[curBabyItems[input]])
		{
			UpdateBaby();
		}
		else
		{
			DownBabyItem(input);
		}
	}

	/// <summary>
	/// Only stores the colour. Nothing shown here applies curDaddyColors to a model.
	/// </summary>
	public virtual void ChangeDaddyColor(int input, Color newCol)
	{
		curDaddyColors[input] = newCol;
	}

	public virtual void UpdateBaby()
	{
		// Slot 0 is tied to the hat holder and slot 1 to the sunglasses holder. Each holder needs
		// at least as many children as its slot has names, with child i showing item i.
		for (int i = 0; i < babyItems[0].names.Length; i++)
		{
			menuBabyHatHolder.transform.GetChild(i).gameObject.SetActive(false);
		}
		for (int i = 0; i < babyItems[1].names.Length; i++)
		{
			menuBabySunglassesHolder.transform.GetChild(i).gameObject.SetActive(false);
		}
		// Turns off every preview, then turns on the one at the saved index, so exactly one hat
		// and one pair of sunglasses stay visible.
		menuBabyHatHolder.transform.GetChild(PlayerPrefs.GetInt("BabyCustomizationItem0", 0)).gameObject.SetActive(true);
		menuBabySunglassesHolder.transform.GetChild(PlayerPrefs.GetInt("BabyCustomizationItem1", 0)).gameObject.SetActive(true);
	}

	public virtual void UpdateDaddy()
	{
		for (int i = 0; i < daddyItems[0].names.Length; i++)
		{
			menuDaddyHatHolder.transform.GetChild(i).gameObject.SetActive(false);
		}
		for (int i = 0; i < daddyItems[1].names.Length; i++)
		{
			menuDaddySunglassesHolder.transform.GetChild(i).gameObject.SetActive(false);
		}
		menuDaddyHatHolder.transform.GetChild(PlayerPrefs.GetInt("DaddyCustomizationItem0", 0)).gameObject.SetActive(true);
		menuDaddySunglassesHolder.transform.GetChild(PlayerPrefs.GetInt("DaddyCustomizationItem1", 0)).gameObject.SetActive(true);
	}

	public virtual void CheckUnlocks()
	{
		// Hard-coded item indexes are tied to achievement keys. A pref value of 1 unlocks the
		// item, and anything else, including a missing key, locks it. The same mapping is used for
		// both characters.
		daddyItems[0].unlocked[6] = PlayerPrefs.GetInt("ACHIEVEMENT_001", 0) == 1;
		daddyItems[0].unlocked[7] = PlayerPrefs.GetInt("ACHIEVEMENT_003", 0) == 1;
		daddyItems[0].unlocked[8] = PlayerPrefs.GetInt("ACHIEVEMENT_006", 0) == 1;
		daddyItems[0].unlocked[9] = PlayerPrefs.GetInt("ACHIEVEMENT_014", 0) == 1;
		daddyItems[0].unlocked[10] = PlayerPrefs.GetInt("ACHIEVEMENT_019", 0) == 1;
		daddyItems[0].unlocked[11] = PlayerPrefs.GetInt("ACHIEVEMENT_015", 0) == 1;
		daddyItems[0].unlocked[12] = PlayerPrefs.GetInt("ACHIEVEMENT_021", 0) == 1;

		// In the sunglasses slot, indexes 2 to 5 come from achievements, so this slot needs at
		// least 7 entries once the seasonal index 6 below is counted.
		daddyItems[1].unlocked[2] = PlayerPrefs.GetInt("ACHIEVEMENT_004", 0) == 1;
		daddyItems[1].unlocked[3] = PlayerPrefs.GetInt("ACHIEVEMENT_013", 0) == 1;
		daddyItems[1].unlocked[4] = PlayerPrefs.GetInt("ACHIEVEMENT_022", 0) == 1;
		daddyItems[1].unlocked[5] = PlayerPrefs.GetInt("ACHIEVEMENT_009", 0) == 1;


		babyItems[0].unlocked[6] = PlayerPrefs.GetInt("ACHIEVEMENT_001", 0) == 1;
		babyItems[0].unlocked[7] = PlayerPrefs.GetInt("ACHIEVEMENT_003", 0) == 1;
		babyItems[0].unlocked[8] = PlayerPrefs.GetInt("ACHIEVEMENT_006", 0) == 1;
		babyItems[0].unlocked[9] = PlayerPrefs.GetInt("ACHIEVEMENT_014", 0) == 1;
		babyItems[0].unlocked[10] = PlayerPrefs.GetInt("ACHIEVEMENT_019", 0) == 1;
		babyItems[0].unlocked[11] = PlayerPrefs.GetInt("ACHIEVEMENT_015", 0) == 1;
		babyItems[0].unlocked[12] = PlayerPrefs.GetInt("ACHIEVEMENT_021", 0) == 1;

		babyItems[1].unlocked[2] = PlayerPrefs.GetInt("ACHIEVEMENT_004", 0) == 1;
		babyItems[1].unlocked[3] = PlayerPrefs.GetInt("ACHIEVEMENT_013", 0) == 1;
		babyItems[1].unlocked[4] = PlayerPrefs.GetInt("ACHIEVEMENT_022", 0) == 1;
		babyItems[1].unlocked[5] = PlayerPrefs.GetInt("ACHIEVEMENT_009", 0) == 1;

		//Halloween Unlocks
		daddyItems[0].unlocked[13] = PlayerPrefs.GetInt("PlayedDuringHalloweenUpdate", 0) == 1;
		daddyItems[0].unlocked[14] = PlayerPrefs.GetInt("PlayedDuringHalloweenUpdate", 0) == 1;
		daddyItems[1].unlocked[6] = PlayerPrefs.GetInt("PlayedDuringHalloweenUpdate", 0) == 1;

		babyItems[0].unlocked[13] = PlayerPrefs.GetInt("PlayedDuringHalloweenUpdate", 0) == 1;
		babyItems[0].unlocked[14] = PlayerPrefs.GetInt("PlayedDuringHalloweenUpdate", 0) == 1;
		babyItems[1].unlocked[6] = PlayerPrefs.GetInt("PlayedDuringHalloweenUpdate", 0) == 1;

		//Easter Egg/Honorary Developer Unlock
		daddyItems[0].unlocked[15] = PlayerPrefs.GetInt("ACHIEVEMENT_023", 0) == 1;
		babyItems[0].unlocked[15] = PlayerPrefs.GetInt("ACHIEVEMENT_023", 0) == 1;
	}

	public virtual void Main()
	{
	}

	public CharacterCustomizer()
	{
	}

}
