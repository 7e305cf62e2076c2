/*
 * Drives a draggable brush tool. Enabling it sets the masking brush size and plays a short
 * up-and-down bob. A press tilts it and hides `image`, and a release undoes both. While the tool
 * is Free, a drag makes it follow the pointer and tilt toward the pointer's side of midPoint. Each
 * move is reported through onDrag, and the tool returns to its start when the drag ends.
 */
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

public class Tool12 : Tool, IBeginDragHandler, IDragHandler, IEndDragHandler, IPointerDownHandler, IPointerUpHandler
{
    Tool12 instance;
    Transform PreviousParent;

    Vector3 pos;

    public int BrushSize;


    public Vector2 offset;

    public Image image;

    public Transform midPoint;
    public Transform Point;
    
    // Use this for initialization
    void Start()
    {
        // GetComponent returns the first Tool12 on this GameObject, which is this one when only
        // one is attached; the field stays null until Start runs.
        instance = GetComponent<Tool12>();
        ToolImage = GetComponent<Image>();
    }

    private void OnEnable()
    {
        Masking.instance.SetBrushSize(BrushSize);
        // The second move is built inside the completion callback, so it reads the raised
        // position: starting at y 2.0 the tool goes to 2.7 and back to 2.0, taking 1.6 s in all.
        LeanTween.move(gameObject, new Vector3(transform.position.x, transform.position.y +0.7f ,transform.position.z), 0.8f).setOnComplete(() =>
        {
            LeanTween.move(gameObject, new Vector3(transform.position.x, transform.position.y-0.7f, transform.position.z), 0.8f);
        });
    }

    public void ChangeImage(Texture tex)
    {
        GetComponent<RawImage>().texture = tex;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        pointerEventData = eventData;
        LeanTween.rotate(gameObject, new Vector3(0,0 ,45), 0.1f);
        image.enabled = false;
        OnClick(instance);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        image.enabled = true;
        // Stops this tool's running tilts; it must come before the reset rotate, or that
        // rotate would be cancelled too.
        CancelTilts();

        LeanTween.rotate(gameObject, Vector3.zero, 0.1f);
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        if (toolPurchaseType == ToolPurchaseType.Free)
        {
            pos = transform.position;
            transform.position = new Vector3(Camera.main.ScreenToWorldPoint(eventData.position).x, Camera.main.ScreenToWorldPoint(eventData.position).y, 0);
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (toolPurchaseType == ToolPurchaseType.Free)
        {
            // A pointer right of midPoint gives a -50 degree tilt and offset (10, 10); left of it
            // or level, +50 and (-10, 10).
            if (midPoint.position.x < Camera.main.ScreenToWorldPoint(eventData.position).x)
            {
                LeanTween.rotate(gameObject, new Vector3(0, 0, -50), 0.5f);
                offset = new Vector2(10, 10);
            }
            else
            {
                LeanTween.rotate(gameObject, new Vector3(0, 0, 50), 0.5f);
                offset = new Vector2(-10, 10);
            }
            transform.position = new Vector3(Camera.main.ScreenToWorldPoint(eventData.position).x, Camera.main.ScreenToWorldPoint(eventData.position).y, 0);
            this.pointerEventData = eventData;

            // pointerEventData is the same object Unity passed in, so onDrag listeners see where
            // Point lies on screen, not where the finger is.
            pointerEventData.position = Camera.main.WorldToScreenPoint(Point.position);
            onDrag.Invoke(instance);
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (toolPurchaseType == ToolPurchaseType.Free)
        {
            pointerEventData = eventData;

            // Restores the position saved in OnBeginDrag.
            transform.position = pos;
        }
    }

}
