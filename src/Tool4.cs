/*
 * Pointer down stores the event in the inherited pointerEventData and passes this component to
 * OnClick. For a Free tool, drag begin, drag and drag end only store the latest event. The tool is
 * never moved.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Tool4 : Tool, IBeginDragHandler, IDragHandler, IEndDragHandler, IPointerDownHandler
{
    Tool4 instance;
    Transform PreviousParent;
    Vector3 pos;

    void Start( )
    {
        instance = GetComponent<Tool4>();
        ToolImage = this.GetComponent<Image>();
    }

    public void OnPointerDown(PointerEventData eventData)
    {

        pointerEventData = eventData;
        OnClick(instance);

    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        // Tools of any other purchase type ignore dragging entirely.
        if (toolPurchaseType == ToolPurchaseType.Free)
        {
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
