// Stand-in for SmoothFollow, the camera script of Unity's Standard Assets: a small working
// replacement that keeps its object height above the target and distance behind it.
using UnityEngine;

public class SmoothFollow : MonoBehaviour {
	public Transform target;
	public float distance = 10;
	public float height = 5;

	void LateUpdate () {
		if(target == null)
			return;
		transform.position = target.position + new Vector3(0, height, -distance);
	}
}
