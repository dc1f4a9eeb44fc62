/*
 * Callback that GameEvent.Raise invokes, with no arguments, on each registered listener.
 */
namespace Core.Events
{
    public interface IGameEventListener
    {
        void OnEventRaised();
    }
}
