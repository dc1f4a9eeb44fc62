using UnityEngine;
using UnityEngine.Events;

namespace Core.UI
{
    public class AeroButton : MonoBehaviour
    {
        public UnityEvent ButtonClickedEvent = new UnityEvent();

        /// <summary>
        /// Called when the player taps the button.
        /// </summary>
        public void Press()
        {
            ButtonClickedEvent.Invoke();
        }
    }
}
