using UnityEngine;
using UnityEngine.UI;

public class Masking : MonoBehaviour {

	public static Masking instance;
	public int brushSize;

	void Awake ()
	{
		instance = this;
	}

	public void SetBrushSize (int size)
	{
		brushSize = size;
	}

	/// <summary>
	/// bgTexture goes on bgImage, and topTexture on maskImage above it.
	/// </summary>
	public void SetMasking (RawImage bgImage, RawImage maskImage, Texture2D bgTexture, Texture2D topTexture)
	{
		bgImage.texture = bgTexture;
		maskImage.texture = topTexture;
	}
}
