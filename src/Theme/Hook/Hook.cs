/*
 * Keeps a lazily built list of every scene instance of T; each closed type has its own static
 * list, and destroying any instance clears it so the next read rescans.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Theme.Hook {
    public abstract class Hook<T> : MonoBehaviour where T : Component {
        private static List<T> _instances;

        public static List<T> Instances {
            get {
                if (_instances == null) {
                    _instances = FindObjectsOfType<T>().ToList();
                }
                return _instances;
            }
        }

        private void OnDestroy() {
            _instances = null;
        }
    }
}
