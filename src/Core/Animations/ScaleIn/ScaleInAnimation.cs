using System.Collections;
using UnityEngine;

namespace Core.Animations.ScaleIn
{
    public class ScaleInAnimation : MonoBehaviour
    {
        private const float Duration = 0.5f;

        /// <summary>
        /// Grows the object from zero back to its current local scale.
        /// </summary>
        public void Execute()
        {
            var scale = transform.localScale;
            transform.localScale = Vector3.zero;

            var args = new Hashtable();
            args.Add("scale", scale);
            args.Add("time", Duration);
            args.Add("easetype", iTween.EaseType.easeOutQuart);
            iTween.ScaleTo(gameObject, args);
        }
    }
}
