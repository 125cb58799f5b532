/*
 * Handles presses on a board background cell while GameEngine's ChuiMode is on. The first press on
 * a cell moves the ChuiScript marker there. A second press on the same cell charges the cost,
 * notifies GameEngine and ends the mode.
 */
using UnityEngine;

public class GameCubeBackground : MonoBehaviour {
	private int _xCo;
	private int _yCo;

	public GameCubeBackground() {
	}

	void Start () {
	}

	void Update () {
	}

	void OnPress(bool press) {
		// Cells are 80 units and the axes are swapped: local position (160, 240) gives _xCo 3 and
		// _yCo 2.
		_xCo = (int) (transform.localPosition.y / 80f);
		_yCo = (int) (transform.localPosition.x / 80f);
		if (StageManager.GetInstance().BackgroundBlockWall(_xCo, _yCo)) {
			return;
		}
		if (GameEngine.GetInstance().ChuiMode) {
			if (press) {
				// Releases (press false) are ignored; only a press on the cell already stored in
				// ChuiX and ChuiY confirms.
				if (GameEngine.GetInstance().ChuiX == _xCo && GameEngine.GetInstance().ChuiY == _yCo) {
					DestroyByChui();
					GameEngine.GetInstance().ChuiMode = false;
				} else {
					// The marker is placed 40 units right and up from the cell's local position.
					ChuiScript.GetInstance().transform.localPosition = 
						new Vector3(transform.localPosition.x + 40f, transform.localPosition.y + 40f, -2);
					GameEngine.GetInstance().ChuiX = _xCo;
					GameEngine.GetInstance().ChuiY = _yCo;
				}
			}
			return;
		}
	}
	
	private void DestroyByChui() {
		// The cost in corns is charged before the destroy is reported.
		UserManager.GetInstance().UseCorns(UserManager.GetInstance().CHUI_COST_CORNS);
		MusicManager.GetInstance().PlaySE(3, 100, 1);
		GameEngine.GetInstance().NotifyCubeDestroyed(
			_xCo,
			_yCo,
			this.gameObject,
			_xCo,
			_yCo,
			true
		);
		// As every other caller of NotifyCubeDestroyed, the cube object goes too.
		Destroy(gameObject);
	}
	
}
