using UnityEngine;

public class GameManager : MonoBehaviour {

	public static GameManager instance;

	void Awake ()
	{
		instance = this;
	}

	/// <summary>
	/// Nothing else calls Tool.Init, so every tool of the scene, active or not, loads its lock here.
	/// </summary>
	void Start ()
	{
		foreach (Tool tool in FindObjectsOfType<Tool> (true)) {
			tool.Init ();
		}
	}

	public void UnlockAll ()
	{
		foreach (Tool tool in FindObjectsOfType<Tool> (true)) {
			tool.UnlockTool ();
		}
	}
}
