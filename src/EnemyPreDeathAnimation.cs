/*
 * Animate starts two iTween tweens at once on this object: a 0.2-second linear shrink that scales
 * x and y by 0.7, and an endless local z spin of one full turn every 2 seconds.
 */
using System.Collections;
using UnityEngine;

public class EnemyPreDeathAnimation : MonoBehaviour
{
    public void Animate()
    {
        Scale();
        Rotate();
    }

    private void Scale()
    {
        Hashtable args = new Hashtable();
        args.Add("x", 0.7f);
        args.Add("y", 0.7f);
        args.Add("time", 0.2f);
        args.Add("easetype", iTween.EaseType.linear);
        iTween.ScaleBy(gameObject, args);
    }
    
    private void Rotate()
    {
        Hashtable args = new Hashtable();
        args.Add("z", 1f);
        args.Add("time", 2f);
        args.Add("islocal", true);
        args.Add("easetype", iTween.EaseType.linear);
        args.Add("looptype", iTween.LoopType.loop);
        iTween.RotateBy(gameObject, args);
    }
}
