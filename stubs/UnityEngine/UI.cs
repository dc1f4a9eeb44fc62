// Stand-in for the Unity engine (UnityEngine.UI, UnityEngine.Events): UI Text, Image and AspectRatioFitter
// (no rendering) and UnityEvent.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : MonoBehaviour
    {
        public Color color = Color.white;

        public RectTransform rectTransform => (RectTransform)transform;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1f;
    }

    [RequireComponent(typeof(RectTransform))]
    public class AspectRatioFitter : MonoBehaviour
    {
        /// <summary>
        /// This enum is empty here, whereas Unity's AspectMode has members such as FitInParent. The
        /// fitter also does no layout in this stub.
        /// </summary>
        public enum AspectMode
        {
        }

        public AspectMode aspectMode;
        public float aspectRatio = 1f;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private readonly List<UnityAction> _listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => _listeners.Add(call);

        public void Invoke()
        {
            foreach (var listener in _listeners.ToArray()) listener();
        }
    }
}
