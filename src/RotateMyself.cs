using UnityEngine;

/// <summary>
/// Turns its object about z at speed degrees a second.
/// </summary>
public class RotateMyself : MonoBehaviour {
	public int speed;

	void Update () {
		transform.Rotate(new Vector3(0, 0, 1), speed * Time.deltaTime);
	}
}
