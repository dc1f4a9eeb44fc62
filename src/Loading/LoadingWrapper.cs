/*
 * Marks game loading as finished by setting the shared state context's state when an animation
 * reports completion.
 */
using UnityEngine;

namespace Loading
{
    public class LoadingWrapper : MonoBehaviour
    {
        private StateContext _stateCtx = Contexts.sharedInstance.state;

        public void OnAnimationCompleted()
        {
            _stateCtx.ReplaceState(StateComponent.State.GameLoadingCompleted);
        }
    }
}
