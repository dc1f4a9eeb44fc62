/*
 * Stores one pending confirm callback and raises InitializedEvent; OnConfirmPressed runs the
 * latest callback, as each Init replaces the previous one.
 */
using Core.Events;
using UnityEngine;

namespace Store {
    public class StoreConfirmationWrapper : MonoBehaviour {
        public GameEvent InitializedEvent;

        private System.Action _onConfirm;

        public void Init(System.Action onConfirm) {
            _onConfirm = onConfirm;
            InitializedEvent.Raise();
        }

        public void OnConfirmPressed() {
            _onConfirm.Invoke();
        }
    }
}
