/*
 * Press handling only: a pointer down stores the event in the inherited pointerEventData and
 * passes this component to the inherited OnClick. Start caches this component and its Image before
 * any press arrives. The drag methods test for a Free tool but act on nothing.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Tool2 : Tool, IPointerDownHandler
{
    Tool2 instance;
    Transform PreviousParent;

    void Start( )
    {
        instance = GetComponent<Tool2>();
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

        }

    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (toolPurchaseType == ToolPurchaseType.Free)
        {


        }

    }

}
