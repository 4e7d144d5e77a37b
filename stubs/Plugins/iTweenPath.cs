// Stand-in for the iTweenPath plugin: a named list of world points that iTween's "path" can follow.
using System;
using System.Collections.Generic;
using UnityEngine;

public class iTweenPath : MonoBehaviour
{
	public string pathName = "";
	public List<Vector3> nodes = new List<Vector3> ();

	static Dictionary<string, iTweenPath> paths = new Dictionary<string, iTweenPath> (StringComparer.OrdinalIgnoreCase);

	void OnEnable ()
	{
		paths [pathName] = this;
	}

	// The nodes of the active path with that name, or null when there is none.
	public static Vector3[] GetPath (string requestedName)
	{
		iTweenPath path;
		if (paths.TryGetValue (requestedName, out path) && path)
			return path.nodes.ToArray ();
		Debug.Log ("No path with that name (" + requestedName + ") exists!");
		return null;
	}
}
