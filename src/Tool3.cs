/*
 * A draggable brush tool that prepares masking and then drives drawing from the pointer. On each
 * enable it sets the Masking brush size, bobs up and down, and 0.4 s later hands its images and
 * textures to Masking. A press swaps the tool's RawImage for pickedImage and calls OnClick. While
 * a Free tool is dragged, it follows the pointer, tilts by which side of midPoint the pointer is
 * on, and raises onDrag with the event moved to the point tip. Release or drag end restores the
 * images.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Tool3 : Tool, IBeginDragHandler, IDragHandler, IEndDragHandler, IPointerDownHandler, IPointerUpHandler
{
    Tool3 instance;
    Transform PreviousParent;
    Vector3 pos;
    public Texture2D bgTexture;
    Texture2D TopTexture;
    public RawImage bgImage;
    public RawImage maskImage;
    public Vector2 offset;
    public int BrushSize;
    public RawImage pickedImage;
    public Transform midPoint;
    public Transform point;

	void Start( )
    {
        instance = GetComponent<Tool3>();
        ToolImage = this.GetComponent<Image>();
        // The path ends in the selected character's name; if no asset is there, Resources.Load
        // returns null and that null goes on to SetMasking.
        TopTexture = Resources.Load<Texture2D>("Masks/EyeShadeMasks/" + SessionManager.SelectedCharacter);
    }

    void OnEnable()
    {
        // Start runs after the first OnEnable, so this 0.4 s delay is what lets TopTexture be
        // loaded before SetUpTool reads it.
        LeanTween.delayedCall(0.4f, SetUpTool);
       Masking.instance.SetBrushSize(BrushSize);
        // The downward target is read only when the rise ends, so y goes e.g. 2.0 to 2.7 and back
        // to 2.0, each leg taking 0.8 s.
        LeanTween.move(gameObject, new Vector3(transform.position.x, transform.position.y + .7f, transform.position.z), 0.8f).setOnComplete(() =>
        {
            LeanTween.move(gameObject, new Vector3(transform.position.x, transform.position.y - .7f, transform.position.z), 0.8f);
        });
    }

    public void SetUpTool()
    {
        Masking.instance.SetMasking(bgImage,maskImage,bgTexture,TopTexture);
    }
    public void OnPointerDown(PointerEventData eventData)
    {
        pointerEventData = eventData;
        pickedImage.enabled = true;
        GetComponent<RawImage>().enabled = false;
        OnClick(instance);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        pickedImage.enabled = false;
        GetComponent<RawImage>().enabled = true;
        // Stops this tool's tilts only; a bob or delayed SetUpTool still pending goes on.
        CancelTilts();
        LeanTween.rotate(gameObject, new Vector3(0, 0, 0), 0.1f);
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        if (toolPurchaseType == ToolPurchaseType.Free)
        {
            pointerEventData = eventData;
            // Saved so OnEndDrag can snap the tool back to where the drag began.
            pos = transform.position;
            transform.position = new Vector3(Camera.main.ScreenToWorldPoint(eventData.position).x, Camera.main.ScreenToWorldPoint(eventData.position).y, 0);
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (toolPurchaseType == ToolPurchaseType.Free)
        {
            
            
            // Pointer right of midPoint: tilt to -45 degrees with offset (0,90). Otherwise:
            // upright with offset (-50,90).
            if (midPoint.position.x < Camera.main.ScreenToWorldPoint(eventData.position).x)
            {
                LeanTween.rotate(gameObject, new Vector3(0, 0, -45), .5f);
                offset = new Vector2(0, 90);
            }
            else
            {
                LeanTween.rotate(gameObject, new Vector3(0, 0, 0), .5f);
                offset = new Vector2(-50, 90);
            }
                transform.position = new Vector3(Camera.main.ScreenToWorldPoint(eventData.position).x, Camera.main.ScreenToWorldPoint(eventData.position).y, 0);
            pointerEventData = eventData;
            Debug.Log(pointerEventData.position + "  " + Camera.main.WorldToScreenPoint(point.position));
            // PointerEventData is a class, so this also rewrites eventData.position; onDrag
            // listeners see the tip's screen position, not the finger's.
            pointerEventData.position = Camera.main.WorldToScreenPoint(point.position);
            onDrag.Invoke(instance);
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (toolPurchaseType == ToolPurchaseType.Free)
        {
            pointerEventData = eventData;
            // Returns the tool to the spot saved in OnBeginDrag.
            transform.position = pos;
            pickedImage.enabled = false;
            GetComponent<RawImage>().enabled = true;
        }
    }

}
