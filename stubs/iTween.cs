// Stand-in for iTween: not iTween; the object is not eased along, it arrives when the time is up.
using UnityEngine;

public class iTween {
	public static void MoveTo(GameObject target, Vector3 position, float time) =>
		Engine.After(time, () => { target.transform.position = position; Engine.Log(target, "moved"); });
}
