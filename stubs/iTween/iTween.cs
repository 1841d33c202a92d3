// Stand-in for the iTween plug-in (it can't be had here): a tween lands on its end value at once.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        easeOutBounce,
    }

    public enum LoopType
    {
        none,
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        if (args.ContainsKey("scale"))
            target.transform.localScale = (Vector3)args["scale"];
    }
}
