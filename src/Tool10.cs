/*
 * Mascara brush tool that follows the finger while dragging. A press swaps its own RawImage for
 * image showing the picked brush; release swaps back and straightens it. During a drag it tilts
 * toward the pointer's side of midPoint and reports Point's position, not the finger's, to onDrag.
 * Drags act only while the tool is Free.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Tool10 : Tool ,IBeginDragHandler, IDragHandler, IEndDragHandler,IPointerDownHandler,IPointerUpHandler
{
	private Tool10 instance;
	private Transform PreviousParent;
	private Vector3 pos;
	public Vector2 offset;
	public RawImage image;
	public int BrushSize;
	public Transform midPoint;
	public Transform Point;
	int id;
	// Use this for initialization
	void Start () 
	{
		instance = GetComponent<Tool10> ();
		ToolImage = GetComponent<Image> ();
	}

	void OnEnable()
	{
		Masking.instance.SetBrushSize (BrushSize);

		// Bobs the tool up 0.7 units over 0.8 s, then down 0.7 from wherever it ended.
		LeanTween.move (this.gameObject, new Vector3 (this.transform.position.x, this.transform.position.y+0.7f, this.transform.position.z), 0.8f).setOnComplete(()=>
			{
				LeanTween.move (this.gameObject, new Vector3 (this.transform.position.x,this.transform.position.y-0.7f, this.transform.position.z), 0.8f);
			});
	}

	public void ChangeImage(Texture tex)
	{
		GetComponent<RawImage> ().texture = tex;
	}

	public void OnPointerDown (PointerEventData eventData)
	{
		pointerEventData = eventData;

		image.texture = Resources.Load<Texture2D> ("LashesMaskara/Brushes/Picked/"+SessionManager.EyeLashSelectedBrush);
		Debug.Log ("LashesMaskara/Brushes/Picked/" + SessionManager.EyeLashSelectedBrush);
		image.enabled = true;
		GetComponent<RawImage> ().enabled = false; 

		OnClick (instance);
	}

	public void OnPointerUp (PointerEventData eventData)
	{
		image.enabled = false; 
		GetComponent<RawImage> ().enabled = true; 
		// Only this tool's tilts stop before the rotation resets.
		CancelTilts ();
		LeanTween.rotate (this.gameObject, new Vector3 (0, 0, 0), 0.1f);
	}

	public void OnBeginDrag (PointerEventData eventData)
	{
		if (toolPurchaseType == ToolPurchaseType.Free) 
		{
			pos = this.transform.position;
			// Saves the rest position for OnEndDrag, then snaps to the pointer's world point with
			// z forced to 0.
			this.transform.position = new Vector3 (Camera.main.ScreenToWorldPoint (eventData.position).x,Camera.main.ScreenToWorldPoint (eventData.position).y,0f);
		}
	}

	public void OnDrag (PointerEventData eventData)
	{
		if (toolPurchaseType == ToolPurchaseType.Free) 
		{
			// A pointer right of midPoint tilts the brush to -140 degrees with offset (60, 0);
			// otherwise it rotates back to 0 with offset (-60, 0). Every drag event starts a new
			// rotate tween.
			if (midPoint.position.x < Camera.main.ScreenToWorldPoint (eventData.position).x) {
				id = LeanTween.rotate (this.gameObject, new Vector3 (0, 0, -140f), 0.5f).id;
				offset = new Vector2 (60, 0);
			} else {
				id = LeanTween.rotate (this.gameObject, new Vector3 (0, 0, 0), 0.5f).id;
				offset = new Vector2 (-60, 0);
			}

			this.transform.position = new Vector3 (Camera.main.ScreenToWorldPoint (eventData.position).x,Camera.main.ScreenToWorldPoint (eventData.position).y,0f);
			pointerEventData = eventData;
			// pointerEventData refers to the same event object, so this overwrites the event's
			// position with Point's screen position before onDrag reads it.
			pointerEventData.position = Camera.main.WorldToScreenPoint(Point.position);
			onDrag (instance);
		}
	}

	public void OnEndDrag (PointerEventData eventData)
	{
		if (toolPurchaseType == ToolPurchaseType.Free) 
		{
			pointerEventData = eventData;
			this.transform.position = pos;

			GetComponent<RawImage> ().enabled = true;
			image.enabled = false; 
		}	
	}
}
