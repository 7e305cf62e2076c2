/*
 * Pointer down stores the event in the inherited pointerEventData and hands this component to
 * OnClick. For a Free tool, drag and drag end store the newest event, while drag begin does
 * nothing. No movement happens.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Tool6 : Tool, IBeginDragHandler, IDragHandler, IEndDragHandler, IPointerDownHandler
{
    Tool6 instance;
    Transform PreviousParent;
    Vector3 pos;

    void Start( )
    {
        instance = GetComponent<Tool6>();
        ToolImage = this.GetComponent<Image>();
    }

    public void OnPointerDown(PointerEventData eventData)
    {

        pointerEventData = eventData;
        OnClick(instance);

    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        // The Free branch is empty.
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
