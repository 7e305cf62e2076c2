/*
 * Base component for a makeup tool. Subclasses turn pointer events into OnClick, DragBegin, Drag
 * and DragEnd calls, which forward to the assigned ToolEvent handlers. Init reconciles the
 * purchase state stored in DatabaseManager under ID and refreshes the lock icon; UnlockTool marks
 * the tool free and saves it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Tool : MonoBehaviour {

	public delegate void ToolEvent(Tool tool);
	public string ID; 
	public string CategoryTag; 

	public ToolPurchaseType toolPurchaseType = ToolPurchaseType.Free;

	public int spriteIndex;
	public string ImageIconLoaction;

	[Header ("Impact Should Be Based On")]
	public ImpactBaseOn impactBaseOn;

	[HideInInspector]
	public PointerEventData pointerEventData;
	[HideInInspector]
	public Image ToolImage;
	public Image LockImage;

	public ToolEvent onClick;
	public ToolEvent onDragBegin;
	public ToolEvent onDrag;
	public ToolEvent onDragEnd;

	/// <summary>
	/// Each forwarder checks its delegate for null, so an unassigned handler makes the call a
	/// no-op; OnClick also plays the click sound first.
	/// </summary>
	public void OnClick(Tool tool)
	{
		MusicManager.instance.PlayMusic (MusicManager.instance.clickButton);
		if (onClick != null) 
		{
			onClick(tool);
		}
	}

	public void Drag(Tool tool)
	{
		if (onDrag != null) 
		{
			onDrag(tool);
		}		
	}

	/// <summary>
	/// Stops this tool's rotate tweens; its other tweens and other objects' keep running.
	/// </summary>
	protected void CancelTilts()
	{
		foreach (LTDescr tween in LeanTween.descriptions (gameObject))
			if (tween.type == TweenAction.ROTATE)
				LeanTween.cancel (tween.id);
	}

	public void DragEnd(Tool tool)
	{
		if (onDragEnd != null) 
		{
			onDragEnd(tool);
		}
	}

	public void DragBegin(Tool tool)
	{
		if (onDragBegin != null) 
		{
			onDragBegin(tool);
		}
	}

	public virtual void Init()
	{
		// A stored zero writes the inspector value to the database; any nonzero stored value
		// overrides the inspector value.
		if ((ToolPurchaseType)DatabaseManager.instance.GetValue (ID) == 0) {
			DatabaseManager.instance.SaveValue (ID, toolPurchaseType);
		} else {
			toolPurchaseType = (ToolPurchaseType)DatabaseManager.instance.GetValue (ID);
		}

		LockStatusUpdate();
	}

	public void LockStatusUpdate()
	{
		LockImage.enabled = toolPurchaseType != ToolPurchaseType.Free ? true : false;

		if (!ImageIconLoaction.Equals (string.Empty)) {
			// The path is the location plus the index: location "Icons/" with spriteIndex 3 loads
			// "Icons/3".
			GetComponent<RawImage> ().texture = Resources.Load<Texture>(ImageIconLoaction+spriteIndex);
		}
	}

	public void UnlockTool()
	{
		toolPurchaseType = ToolPurchaseType.Free;
		DatabaseManager.instance.SaveValue (ID, toolPurchaseType);
		LockImage.enabled = false;
		ConsoliGSSUtills.logScreen ("Unlocking Tool : " + ID);
	}
}
