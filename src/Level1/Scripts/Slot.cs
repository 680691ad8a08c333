/*
 * Drop target that snaps a dragged element onto its own anchored position and compares the
 * element's child text with its own label. On a match it locks the element, colours it green and
 * raises the static increment read by Manager; otherwise it colours the element grey.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Slot : MonoBehaviour, IDropHandler
{
    /// <summary>
    /// Static, so every slot adds to one count that outlives a scene load.
    /// </summary>
    public static int increment = 0;
    public int goal = 2;
    public static int nextScene = 1;
    public GameObject textGameObject;
    private Text text;
    public DragDrop dd;

    private void Awake()
    {
        text = textGameObject.GetComponent<Text>();
    }

    public void OnDrop(PointerEventData eventData)
    {
        if (eventData.pointerDrag != null)
        {
            eventData.pointerDrag.GetComponent<RectTransform>().anchoredPosition = GetComponent<RectTransform>().anchoredPosition;

            if (eventData.pointerDrag.GetComponentInChildren<Text>().text == text.text)
            {
                dd = eventData.pointerDrag.GetComponent<DragDrop>();
                dd.locked = true;
                eventData.pointerDrag.GetComponent<Image>().color = new Color32(0, 255, 0, 255);
                increment += 1;
                Debug.Log(increment);
                if (increment >= goal)
                {
                    return;
                }
            }
            else
            {
                eventData.pointerDrag.GetComponent<Image>().color = new Color32(144, 149, 144, 255);
                if(increment < 0)
                {
                    increment = 0;
                }
            }
        }
    }
}
