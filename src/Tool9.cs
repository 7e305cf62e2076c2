/*
 * A press stores the event in the inherited pointerEventData and passes this component to OnClick.
 * For a Free tool, drag and drag end keep only the newest event, and drag begin does nothing. The
 * tool itself is never moved.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Tool9 : Tool, IBeginDragHandler, IDragHandler, IEndDragHandler, IPointerDownHandler
{
    Tool9 instance;
    Transform PreviousParent;
    Vector3 pos;

    void Start( )
    {
        instance = GetComponent<Tool9>();
        ToolImage = this.GetComponent<Image>();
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
