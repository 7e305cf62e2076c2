/*
 * About 0.4 s after each enable, this tool passes its two RawImages to Masking.SetMasking, using
 * Default for both textures. A press stores the event and calls OnClick with this component. For a
 * Free tool the drag methods only store the latest event.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Tool5 : Tool, IPointerDownHandler
{
    Tool5 instance;
    Transform PreviousParent;
    Vector3 pos;
    public RawImage bgImage;
    public RawImage maskImage;
    public Texture2D Default;

	void Start( )
    {
        instance = GetComponent<Tool5>();
        ToolImage = this.GetComponent<Image>();
    }

    void OnEnable()
    {
       
        // The delay also gives Start time to run after the first OnEnable.
        LeanTween.delayedCall(0.4f, SetUpTool);
    }

    public void SetUpTool()
    {
        Masking.instance.SetMasking(bgImage, maskImage, Default,Default);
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
