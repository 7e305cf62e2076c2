/*
 * Fills five static sprite lists from Resources folders so any script can read them without a
 * scene reference. LoadHairSprites reloads hair and then calls the four other loaders, so one call
 * refreshes every list; each other loader refreshes only its own. All loaders share the spriteSave
 * array.
 */
using System.Collections.Generic;
using UnityEngine;

public class ResourcesLoader : MonoBehaviour {

	public static List<Sprite> hairSprites = new List<Sprite>();
	public static List<Sprite> clothesSprites = new List<Sprite>();
	public static List<Sprite> dressesSprites = new List<Sprite>();
	public static List<Sprite> bodySprites = new List<Sprite>();
	public static List<Sprite> propSprites = new List<Sprite>();
	/// <summary>
	/// Shared array reused by every loader; after LoadHairSprites it holds the props sprites, since
	/// that folder loads last.
	/// </summary>
	private static Sprite[] spriteSave;

	public static void LoadHairSprites()
	{
		// Clearing first means a repeated call replaces the list rather than appending duplicates.
		hairSprites.Clear();
		spriteSave = null;
		spriteSave = Resources.LoadAll<Sprite>("BigHair");
		for (int i = 0; i < spriteSave.Length; i++) 
		{
			hairSprites.Add (spriteSave [i]);
		}

		LoadClothesSprites ();
		LoadDressesSprites ();
		LoadBodySprites ();
		LoadPropSprites ();
	}

	public static void LoadClothesSprites()
	{
		clothesSprites.Clear();
		spriteSave = null;
		spriteSave = Resources.LoadAll<Sprite>("Clothes");
		for (int i = 0; i < spriteSave.Length; i++) 
		{
			clothesSprites.Add (spriteSave [i]);
		}
	}

	public static void LoadDressesSprites()
	{
		dressesSprites.Clear();
		spriteSave = null;
		spriteSave = Resources.LoadAll<Sprite>("Dresses");
		for (int i = 0; i < spriteSave.Length; i++) 
		{
			dressesSprites.Add (spriteSave [i]);
		}
	}

	public static void LoadBodySprites()
	{
		bodySprites.Clear();
		spriteSave = null;
		spriteSave = Resources.LoadAll<Sprite>("Body");
		for (int i = 0; i < spriteSave.Length; i++) 
		{
			bodySprites.Add (spriteSave [i]);
		}
	}

	public static void LoadPropSprites()
	{
		propSprites.Clear();
		spriteSave = null;
		spriteSave = Resources.LoadAll<Sprite>("Props");
		for (int i = 0; i < spriteSave.Length; i++) 
		{
			propSprites.Add (spriteSave [i]);
		}
	}
}
