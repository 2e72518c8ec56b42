// Replacement for the iTween animation library: MoveBy (once, or back and forth with looptype
// "pingPong") and Stop. As in iTween, each tween is a component on the object it moves.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    Vector3 from, by;
    float time = 1f, elapsed;
    string loopType = "none";
    bool stopped;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
            hash[args[i]] = args[i + 1];
        return hash;
    }

    /// <summary>Moves the object by x and y over "time" seconds, from where it stands when the tween starts.</summary>
    public static void MoveBy(GameObject target, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.by = new Vector3(Read(args, "x"), Read(args, "y"));
        tween.time = args.ContainsKey("time") ? Read(args, "time") : 1f;
        tween.loopType = args["looptype"] as string ?? "none";
    }

    static float Read(Hashtable args, string key) => args.ContainsKey(key) ? System.Convert.ToSingle(args[key]) : 0f;

    /// <summary>Ends every iTween on the object.</summary>
    public static void Stop(GameObject target)
    {
        foreach (iTween tween in target.GetComponents<iTween>())
        {
            tween.stopped = true;
            Destroy(tween);
        }
    }

    void Start()
    {
        from = transform.position;
    }

    void Update()
    {
        if (stopped) return;
        elapsed += Engine.DeltaTime;
        float progress = elapsed / time;
        if (loopType == "pingPong")
        {
            progress %= 2f;
            if (progress > 1f) progress = 2f - progress;
        }
        else if (progress >= 1f)
        {
            progress = 1f;
            stopped = true;
            Destroy(this);
        }
        transform.position = from + by * progress;
    }
}
