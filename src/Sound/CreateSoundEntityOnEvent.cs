/*
 * Listens to a game event only while enabled. Each raise creates a fresh audio-context entity
 * carrying a sound component for the configured filename.
 */
using Core.Events;
using Core.Variables;
using Entitas;
using UnityEngine;

namespace Sound
{
    public class CreateSoundEntityOnEvent : MonoBehaviour, IGameEventListener
    {
        public GameEvent Event;
        public StringReference SoundFilename;
        private readonly AudioContext _audioCtx = Contexts.sharedInstance.audio;

        private void OnEnable()
        {
            Event.RegisterListener(this);
        }

        private void OnDisable()
        {
            Event.UnregisterListener(this);
        }

        void IGameEventListener.OnEventRaised()
        {
            // A new entity per raise, so overlapping raises give separate sound entities.
            _audioCtx.CreateEntity().AddSound(SoundFilename, false, 1f, 1f);
        }
    }
}
