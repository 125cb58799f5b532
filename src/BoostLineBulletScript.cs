using UnityEngine;

/// <summary>
/// Boosters 2 and 4: starts on the first cell of a row (or column) and sweeps along it, clearing
/// every cube it passes.
/// </summary>
public class BoostLineBulletScript : MonoBehaviour
{
	// Set on the prefab: booster 4 sweeps its column upwards, booster 2 its row to the right.
	public bool colum;

	private const float SPEED = 1200f;

	void Start()
	{
		// Counted as a flying power piece so the board waits for the sweep.
		GameEngine.GetInstance().PowerBirth();
	}

	void Update()
	{
		GameEngine e = GameEngine.GetInstance();
		Vector3 p = transform.localPosition;
		int x = (int)(p.y / e.tileHeight);
		int y = (int)(p.x / e.tileWidth);
		if (x >= Mathf.Min(e.row, e.CurrentWindowStartRow + 9) || y >= e.colum)
		{
			Destroy(gameObject);
			e.PowerDestroy();
			return;
		}
		e.DestroyCubeByBooster(x, y);
		float step = SPEED * Time.deltaTime;
		transform.localPosition = colum ? new Vector3(p.x, p.y + step, p.z) : new Vector3(p.x + step, p.y, p.z);
	}
}
