// Stand-in for iTween: MoveTo moves an object to the given y over the given time, at an even pace
// (the ease type is taken and not drawn), as a component on that object.
using System;
using System.Collections;
using StandIn;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeInOutBack }

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		target.AddComponent<iTween>().StartCoroutine(Move(target.transform, Convert.ToSingle(args["y"]), Convert.ToSingle(args["time"])));
	}

	static IEnumerator Move(Transform target, float y, float time)
	{
		float fromY = target.position.y;
		double start = Engine.time;
		double done = 0;
		while (done < 1)
		{
			yield return null;
			done = Math.Min(1, (Engine.time - start) / time);
			Vector3 p = target.position;
			p.y = (float)(fromY + (y - fromY) * done);
			target.position = p;
		}
	}
}
