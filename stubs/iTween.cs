// Stand-in for the iTween asset: not iTween. MoveTo and ScaleTo add a running tween to the object
// that moves or scales it linearly over "time" seconds (on real time with "ignoreTimeScale") and
// removes itself at the end; Count tells how many are still running.
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear }

    bool scale, real, done;
    Vector3 start, end;
    float length, elapsed;

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args) => Launch(target, args, false);

    public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, args, true);

    public static int Count(GameObject target) => target.components.OfType<iTween>().Count(t => !t.done);

    static void Launch(GameObject target, Hashtable args, bool scale)
    {
        var tween = target.AddComponent<iTween>();
        tween.scale = scale;
        tween.start = scale ? target.transform.localScale : target.transform.position;
        tween.end = (Vector3)args[scale ? "scale" : "position"];
        tween.length = args["time"] is float time ? time : 1f;
        tween.real = args["ignoreTimeScale"] is bool real && real;
    }

    void Update()
    {
        if (done) return;
        elapsed += real ? Time.unscaledDeltaTime : Time.deltaTime;
        float t = length > 0 && elapsed < length - 1e-4f ? elapsed / length : 1f;
        var value = Vector3.Lerp(start, end, t);
        if (scale) transform.localScale = value; else transform.position = value;
        if (t < 1f) return;
        done = true;
        Destroy(this);
    }
}
