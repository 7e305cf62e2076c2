/*
 * Blush tool. Shortly after it is enabled, it loads the current character's blush mask and hands
 * it to Masking as both mask textures. Presses and free drags only record the pointer event for
 * the tool handlers.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Tool11 : Tool,IPointerDownHandler {

	private Tool11 instance;
	private Transform PreviousParent;
	private Vector3 pos;
	public RawImage bgImage;
	public RawImage maskImage;
	public Texture2D Default;
	// Use this for initialization
	void Start () 
	{
		instance = GetComponent<Tool11> ();
		ToolImage = GetComponent<Image> ();
	}

	void OnEnable()
	{
		// Setup waits 0.4 s, and each enable reloads Default from the selected character.
		LeanTween.delayedCall (0.4f, SetUpTool);
	}

	public void SetUpTool()
	{
		Default = Resources.Load<Texture2D> ("Masks/BlushonMasks/" + SessionManager.SelectedCharacter);
		Masking.instance.SetMasking (bgImage, maskImage, Default,Default);
	}

	public void OnPointerDown (PointerEventData eventData)
	{
		pointerEventData = eventData;
		OnClick (instance);
	}

	public void OnBeginDrag (PointerEventData eventData)
	{
		if (toolPurchaseType == ToolPurchaseType.Free) 
		{
			
		}
	}

	public void OnDrag (PointerEventData eventData)
	{
		if (toolPurchaseType == ToolPurchaseType.Free) 
		{
			pointerEventData = eventData;
		}
	}

	public void OnEndDrag (PointerEventData eventData)
	{
		if (toolPurchaseType == ToolPurchaseType.Free) 
		{
			pointerEventData = eventData;
		}	
	}
}
