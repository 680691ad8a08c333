/*
 * Lets a UI element be dragged across its canvas unless locked is set. While it is dragged, it
 * turns semi-transparent and stops blocking raycasts, so a drop target underneath receives the
 * drop.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DragDrop : MonoBehaviour, IPointerDownHandler, IBeginDragHandler, IEndDragHandler, IDragHandler
{
    [SerializeField] private Canvas canvas;
    public GameObject textGameObject;
    private RectTransform rectTransform;
    private CanvasGroup canvasGroup;
    private Text text;
    public bool locked;

    private void Awake()
    {
        rectTransform = GetComponent<RectTransform>();
        canvasGroup = GetComponent<CanvasGroup>();
        text = textGameObject.GetComponent<Text>();
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        if(!locked)
        {
            canvasGroup.alpha = .6f;
            canvasGroup.blocksRaycasts = false;
        }
        else
        {
            // Clearing pointerDrag cancels this drag, so OnDrag and OnEndDrag are not sent for it.
            eventData.pointerDrag = null;
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        // Pointer delta is in screen pixels; dividing by the canvas scale factor keeps the element
        // under the pointer on a scaled canvas.
        rectTransform.anchoredPosition += eventData.delta / canvas.scaleFactor;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        canvasGroup.alpha = 1f;
        canvasGroup.blocksRaycasts = true;
    }

    public void OnPointerDown(PointerEventData eventData)
    {

    }
}
