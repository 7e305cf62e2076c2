/*
 * About 0.4 s after each enable, Masking.SetMasking receives bgImage and maskImage with Default
 * for both textures. A press stores the event in pointerEventData and calls OnClick with this
 * component. For a Free tool the drag and drag-end methods only store the latest event.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Tool8 : Tool, IPointerDownHandler
{
    Tool8 instance;
    Transform PreviousParent;
    Vector3 pos;
    public RawImage bgImage;
    public RawImage maskImage;
    public Texture2D Default;

	void Start( )
    {
        instance = GetComponent<Tool8>();
        ToolImage = this.GetComponent<Image>();
    }

    void OnEnable()
    {

        // Start runs after the first OnEnable, so the delay lets it finish before masking is set
        // up.
        LeanTween.delayedCall(0.4f, SetUpTool);
    }

    public void SetUpTool()
    {
        Masking.instance.SetMasking(bgImage, maskImage, Default, Default);
    }
    public void OnPointerDown(PointerEventData eventData)
    {

        pointerEventData = eventData;
        OnClick(instance);

    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        if (toolPurchaseType == ToolPurchaseType.Free)
        {
          
        }

    }

    public void OnDrag(PointerEventData eventData)
    {
        if (toolPurchaseType == ToolPurchaseType.Free)
        {
            pointerEventData = eventData;
        }

    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (toolPurchaseType == ToolPurchaseType.Free)
        {
            pointerEventData = eventData;
          

        }

    }

}
