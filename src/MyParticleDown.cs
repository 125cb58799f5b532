using UnityEngine;

/// <summary>
/// Added to a fading king piece's particle objects: shrinks them away, 10% each frame.
/// </summary>
public class MyParticleDown : MonoBehaviour {
	private const float DOWN_SCALE = 0.9f;

	void Update () {
		transform.localScale = transform.localScale * DOWN_SCALE;
	}
}
