/*
 * Hooks bgImage and maskImage into the shared Masking singleton 0.4 s after the tool is enabled,
 * passing Default for both texture arguments. Presses go to the base tool's OnClick, and the drag
 * methods only record the event while the tool is Free.
 */
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

public class Tool13 : Tool, IPointerDownHandler
{
    Tool13 instance;
    Transform PreviousParent;

    Vector3 pos;

    public RawImage bgImage;
    public RawImage maskImage;
    public Texture2D Default;

    // Use this for initialization
    void Start()
    {
        instance = GetComponent<Tool13>();
        ToolImage = GetComponent<Image>();
    }

    private void OnEnable()
    {
        // Each enable schedules one more delayed SetUpTool call, so Masking.instance must exist by
        // the time it fires.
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
