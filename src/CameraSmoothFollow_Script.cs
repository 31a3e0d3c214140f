using UnityEngine;

/// <summary>
/// Moves the camera smoothly to distance behind and height above the target, facing it. The
/// camera button in PlayerCar_Script sets distance and height.
/// </summary>
public class CameraSmoothFollow_Script : MonoBehaviour {

	public Transform target;
	public static float distance = 25;
	public static float height = 8;
	public float damping = 3.0f;

	public void LateUpdate () {
		Vector3 wantedPosition = target.position - target.forward * distance + new Vector3 (0, height, 0);
		transform.position = Vector3.Lerp (transform.position, wantedPosition, damping * Time.deltaTime);
		transform.LookAt (target);
	}
}
