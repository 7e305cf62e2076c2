/*
 * Runs a draggable brush tool that sets the masking brush size on enable and bobs up 0.7 units and
 * back over 1.6 s. A press tilts it 25 degrees and passes it to OnClick, and a release levels it
 * again. While the tool is Free, a drag makes it follow the pointer and report each move through
 * onDrag, with the event position set to Point's screen position. The tool snaps back when the
 * drag ends.
 */
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

public class Tool14 : Tool, IBeginDragHandler, IDragHandler, IEndDragHandler, IPointerDownHandler, IPointerUpHandler
{
    Tool14 instance;
    Transform PreviousParent;

    Vector3 pos;

    public int BrushSize;
    public Vector2 offset;

    public Transform Point;
    // Use this for initialization
    void Start()
    {
        instance = GetComponent<Tool14>();
        ToolImage = GetComponent<Image>();
    }

    private void OnEnable()
    {
        Masking.instance.SetBrushSize(BrushSize);
        LeanTween.move(gameObject, new Vector3(transform.position.x, transform.position.y + 0.7f, transform.position.z), 0.8f).setOnComplete(() =>
        {
            LeanTween.move(gameObject, new Vector3(transform.position.x, transform.position.y - 0.7f, transform.position.z), 0.8f);
        });
    }


    public void ChangeImage(Texture tex)
    {
        // Sets the texture on this GameObject's RawImage, which is a separate component from the
        // Image kept in ToolImage.
        GetComponent<RawImage>().texture = tex;
    }


    public void OnPointerUp(PointerEventData eventData)
    {
        // The press tilt may outlast the reset, so it is stopped first.
        CancelTilts();
        LeanTween.rotate(gameObject, new Vector3(0, 0, 0), 0.1f);
    }


    public void OnPointerDown(PointerEventData eventData)
    {
        pointerEventData = eventData;
        // There is no Free check here, so paid and free tools alike tilt and report presses.
        LeanTween.rotate(gameObject, new Vector3(0, 0, 25), 0.2f);
        OnClick(instance);
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        if (toolPurchaseType == ToolPurchaseType.Free)
        {
            pos = transform.position;
            // Saves the resting position before moving, because OnEndDrag restores it; z is set to
            // 0 whatever the camera depth.
            transform.position = new Vector3(Camera.main.ScreenToWorldPoint(eventData.position).x, Camera.main.ScreenToWorldPoint(eventData.position).y, 0);
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (toolPurchaseType == ToolPurchaseType.Free)
        {
            transform.position = new Vector3(Camera.main.ScreenToWorldPoint(eventData.position).x, Camera.main.ScreenToWorldPoint(eventData.position).y, 0);
            this.pointerEventData = eventData;
            
            // This writes to the shared event object, so onDrag listeners get Point's screen
            // position rather than the finger's.
            pointerEventData.position = Camera.main.WorldToScreenPoint(Point.position);
            onDrag.Invoke(instance);
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (toolPurchaseType == ToolPurchaseType.Free)
        {
            pointerEventData = eventData;

            transform.position = pos;
        }
    }

}
