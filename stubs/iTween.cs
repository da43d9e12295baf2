// Stands in for iTween, the tweening library. Plain form: MoveTo and ScaleTo set the x, y and z that
// the hash names and MoveBy adds them, at once; "oncomplete" is then sent to the object. A punch or
// a fade leaves the object as it was. Other keys (time, speed, delay, looptype, easetype, ...) are
// accepted and left.
using System;
using System.Collections;
using UnityEngine;

public class iTween
{
	public enum EaseType { linear }

	public enum LoopType { pingPong }

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		target.transform.position = Apply(target.transform.position, args, false);
		Complete(target, args);
	}

	public static void MoveBy(GameObject target, Hashtable args)
	{
		target.transform.position = Apply(target.transform.position, args, true);
		Complete(target, args);
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		target.transform.localScale = Apply(target.transform.localScale, args, false);
		Complete(target, args);
	}

	public static void PunchScale(GameObject target, Hashtable args) { Complete(target, args); }

	public static void FadeTo(GameObject target, Hashtable args) { Complete(target, args); }

	public static void CameraFadeAdd() { }

	public static void CameraFadeFrom(float amount, float time) { }

	static Vector3 Apply(Vector3 v, Hashtable args, bool add)
	{
		if (args.ContainsKey("x")) v.x = (add ? v.x : 0) + Convert.ToSingle(args["x"]);
		if (args.ContainsKey("y")) v.y = (add ? v.y : 0) + Convert.ToSingle(args["y"]);
		if (args.ContainsKey("z")) v.z = (add ? v.z : 0) + Convert.ToSingle(args["z"]);
		return v;
	}

	static void Complete(GameObject target, Hashtable args)
	{
		if (args.ContainsKey("oncomplete")) target.SendMessage((string)args["oncomplete"]);
	}
}
