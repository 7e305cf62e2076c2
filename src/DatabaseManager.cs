using UnityEngine;

/// <summary>
/// Keeps the tools' purchase types in PlayerPrefs, by tool ID.
/// </summary>
public class DatabaseManager : MonoBehaviour {

	public static DatabaseManager instance;

	void Awake ()
	{
		instance = this;
	}

	/// <summary>
	/// The stored value, or 0 when nothing is stored under the key.
	/// </summary>
	public int GetValue (string key)
	{
		return PlayerPrefs.GetInt (key, 0);
	}

	public void SaveValue (string key, ToolPurchaseType value)
	{
		PlayerPrefs.SetInt (key, (int)value);
	}
}
