using System.Collections.Generic;
using UnityEngine;

namespace Core.Events
{
    /// <summary>
    /// Shared event asset: Raise calls every listener registered at that moment, skipping any that
    /// an earlier listener unregistered.
    /// </summary>
    public class GameEvent : ScriptableObject
    {
        private readonly List<IGameEventListener> _listeners = new List<IGameEventListener>();

        public void Raise()
        {
            foreach (var listener in _listeners.ToArray())
            {
                if (_listeners.Contains(listener))
                {
                    listener.OnEventRaised();
                }
            }
        }

        public void RegisterListener(IGameEventListener listener)
        {
            if (!_listeners.Contains(listener))
            {
                _listeners.Add(listener);
            }
        }

        public void UnregisterListener(IGameEventListener listener)
        {
            _listeners.Remove(listener);
        }
    }
}
