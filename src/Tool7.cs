/*
 * An eyeliner brush tool that bobs on enable and sets the Masking brush size. On each press it
 * loads the picked brush texture into image, hides its own RawImage and calls OnClick. While a
 * Free tool is dragged, it follows the pointer, tilts by side of midPoint and raises onDrag at
 * Point's screen position. Release or drag end swaps the images back, and drag end also returns
 * the tool to its start.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Tool7 : Tool, IBeginDragHandler, IDragHandler, IEndDragHandler, IPointerDownHandler, IPointerUpHandler
{
    Tool7 instance;
    Transform PreviousParent;
    Vector3 pos;

   

    public Vector2 offset;
    public RawImage image;
    public int BrushSize;
    public Transform midPoint;
    public Transform Point;

    void Start( )
    {
        instance = GetComponent<Tool7>();
        ToolImage = this.GetComponent<Image>();
    }

    void OnEnable()
    {
        Masking.instance.SetBrushSize(BrushSize);
        // Each leg takes 0.8 s. The second target is read after the rise, so y ends where it
        // began, e.g. 1.0 to 1.7 and back to 1.0.
        LeanTween.move(gameObject, new Vector3(transform.position.x, transform.position.y + .7f, transform.position.z), 0.8f).setOnComplete(() =>
        {
            LeanTween.move(gameObject, new Vector3(transform.position.x, transform.position.y - .7f, transform.position.z), 0.8f);
        });
    }

    public void ChangeImage(Texture tex)
    {
        GetComponent<RawImage>().texture = tex;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        pointerEventData = eventData;
        // Reloaded on every press, so a change to LinerSelectedBrush shows up on the next press.
        image.texture = Resources.Load<Texture2D>("EyeLiner/Brushes/Picked/" + SessionManager.LinerSelectedBrush);
        image.enabled = true;
        GetComponent<RawImage>().enabled = false;
        OnClick(instance);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
       
        image.enabled = false;
        GetComponent<RawImage>().enabled = true;
        // Stops this tool's tilts, then eases the rotation back to 0 over 0.1 s.
        CancelTilts();
        LeanTween.rotate(gameObject, new Vector3(0, 0, 0), 0.1f);
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        if (toolPurchaseType == ToolPurchaseType.Free)
        {
            // Stored for OnEndDrag to move the tool back.
            pos = transform.position;
            transform.position = new Vector3(Camera.main.ScreenToWorldPoint(eventData.position).x, Camera.main.ScreenToWorldPoint(eventData.position).y, 0);
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (toolPurchaseType == ToolPurchaseType.Free)
        {
            // Pointer right of midPoint: tilt to -60 degrees with offset (71.5,130). Otherwise:
            // upright with offset (-71,130).
            if (midPoint.position.x < Camera.main.ScreenToWorldPoint(eventData.position).x)
            {
                LeanTween.rotate(gameObject, new Vector3(0, 0, -60), 0.5f);
                offset = new Vector2(71.5f, 130);
            }
            else
            {
                LeanTween.rotate(gameObject, new Vector3(0, 0, 0), 0.5f);
                offset = new Vector2(-71f, 130);
            }
            transform.position = new Vector3(Camera.main.ScreenToWorldPoint(eventData.position).x, Camera.main.ScreenToWorldPoint(eventData.position).y, 0);
            pointerEventData = eventData;
            // This also overwrites eventData.position, since both names refer to the same object.
            pointerEventData.position = Camera.main.WorldToScreenPoint(Point.position);

            onDrag.Invoke(instance);
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if(toolPurchaseType == ToolPurchaseType.Free)
        {
            pointerEventData = eventData;
            transform.position = pos;
            GetComponent<RawImage>().enabled = true;
            image.enabled = false;
        }
    }
}
