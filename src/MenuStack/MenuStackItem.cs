/*
 * Keeps its game object in a shared menu stack set while enabled; on disable it removes itself and
 * raises an exit event.
 */
using Core.Events;
using Core.Sets;
using UnityEngine;

namespace MenuStack
{
    public class MenuStackItem : MonoBehaviour
    {
        public GameObjectRuntimeSet MenuStack;
        public GameEvent OnExitEvent;

        private void OnEnable()
        {
            MenuStack.Add(gameObject);
        }

        private void OnDisable()
        {
            MenuStack.Remove(gameObject);
            OnExitEvent.Raise();
        }
    }
}
