// A stand-in for Unity's UI, events, scenes and TextMeshPro: only the members that the scripts and the example call.
using UnityEngine;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        public Color32 color;
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public GameObject pointerDrag;
        public Vector2 delta;
    }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IBeginDragHandler
    {
        void OnBeginDrag(PointerEventData eventData);
    }

    public interface IDragHandler
    {
        void OnDrag(PointerEventData eventData);
    }

    public interface IEndDragHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }

    public interface IDropHandler
    {
        void OnDrop(PointerEventData eventData);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        static Scene active;
        public static Scene GetActiveScene() => active;

        // A single load: the scene asked for becomes the active one, and the current scene's objects end.
        public static void LoadScene(int sceneBuildIndex)
        {
            // The load takes effect at once here, unlike Unity, where it completes in the next
            // frame.
            active.buildIndex = sceneBuildIndex;
            GameObject.scene.Clear();
        }
    }
}

namespace TMPro
{
    public class TMP_Text : Component
    {
    }
}
