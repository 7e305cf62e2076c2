/*
 * Fans the extra buttons out to placeholder spots or tucks them back onto the first button,
 * playing the popup sound either way.
 */
using UnityEngine;

public class SettingsScript : MonoBehaviour {

	public GameObject[] Placeholders;
	public GameObject[] Buttons;

	void Start () {
		
	}
	
	public void onClick(bool value)
	{
		MusicManager.instance.PlayMusic (MusicManager.instance.popup);
		if (value) 
		{
			// Buttons[0] never moves; button i goes to Placeholders[i-1].
			for (int i = 1; i < Buttons.Length; i++) 
			{
				LeanTween.move(Buttons[i], Placeholders[i-1].transform.position, 0.2f).setEaseOutBounce();
			}
		} 
		else 
		{
			for (int i = 1; i < Buttons.Length; i++) 
			{
				LeanTween.move(Buttons[i], Buttons[0].transform.position, 0.3f).setEaseInBounce();
			}
		}
	}
}
