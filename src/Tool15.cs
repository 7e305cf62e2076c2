/*
 * Reports presses through the base tool's OnClick. While the purchase type is Free, it keeps
 * pointerEventData set to the latest drag event. Unlike the brush tools, it never moves, tilts or
 * changes the masking setup.
 */
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

public class Tool15 : Tool, IBeginDragHandler, IDragHandler, IEndDragHandler, IPointerDownHandler
{
    Tool15 instance;
    Transform PreviousParent;

    Vector3 pos;

    // Use this for initialization
    void Start()
    {
        instance = GetComponent<Tool15>();
        ToolImage = GetComponent<Image>();
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        pointerEventData = eventData;
        // Presses reach OnClick whatever the purchase type; only the drag handlers check for Free.
        OnClick(instance);
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        if (toolPurchaseType == ToolPurchaseType.Free)
        {
            // The begin, drag and end handlers all do the same thing, so pointerEventData ends up
            // holding the last drag event.
            pointerEventData = eventData;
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
