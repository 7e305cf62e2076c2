/*
 * Turns a completed click on the tool into a call to the base tool's OnClick, with the click
 * stored in pointerEventData beforehand. While the tool is Free, the drag handlers only refresh
 * that stored event, and the tool has no movement or animation.
 */
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

public class Tool18 : Tool, IPointerClickHandler
{
    Tool18 instance;
    Transform PreviousParent;

    Vector3 pos;

    // Use this for initialization
    void Start()
    {
        instance = GetComponent<Tool18>();
        ToolImage = GetComponent<Image>();
    }

    private void OnEnable()
    {

    }

    public void OnPointerClick(PointerEventData eventData)
    {
        // The event is saved first so it is in place while OnClick runs.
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
            // The Free check means a tool of any other purchase type keeps its previous stored
            // event.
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
