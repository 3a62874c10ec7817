// Stand-in for the iTween animation library: MoveTo with the keys Anim_Levitate gives, moving the
// object's y from where it stands to y and back for ever, time seconds each way on the
// ease-in-out-sine curve.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        easeInOutSine
    }

    public enum LoopType
    {
        pingPong
    }

    float fromY, toY, time, elapsed;

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            hash[args[i]] = args[i + 1];
        }
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        var tween = target.AddComponent<iTween>();
        tween.fromY = target.transform.position.y;
        tween.toY = (float)args["y"];
        tween.time = (float)args["time"];
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float leg = elapsed / time % 2;
        float t = leg <= 1 ? leg : 2 - leg;
        var position = transform.position;
        position.y = fromY + (toY - fromY) * (1 - MathF.Cos(MathF.PI * t)) / 2;
        transform.position = position;
    }
}
