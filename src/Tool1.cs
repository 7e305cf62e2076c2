/*
 * Tap-only tool: a pointer press stores the event, plays the particle effect and raises OnClick
 * with this component.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Tool1 : Tool ,IPointerDownHandler{

	private Tool1 instance;
	private Transform PreviousParent;
	public ParticleSystem particles;
	// Use this for initialization
	void Start () 
	{
		// instance is this component, passed as the tool argument to the forwarded events.
		instance = GetComponent<Tool1> ();
		ToolImage = GetComponent<Image> ();
	}

	public void OnPointerDown (PointerEventData eventData)
	{
		pointerEventData = eventData;
		particles.Play ();
		OnClick (instance);
	}

	/// <summary>
	/// Only IPointerDownHandler is implemented, so the event system does not call these drag
	/// methods.
	/// </summary>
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
		}
	}

	public void OnEndDrag (PointerEventData eventData)
	{
		if (toolPurchaseType == ToolPurchaseType.Free) 
		{
		}	
	}
}
