/*
 * Empty MonoBehaviour; its Start does nothing, so attaching it changes nothing.
 */
using JetBrains.Annotations;
using UnityEngine;

[UsedImplicitly]
public class AdjustBackgroundForIPad : MonoBehaviour
{
  private void Start()
  {
  }
}
