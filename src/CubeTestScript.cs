using UnityEngine;

/// <summary>
/// Test overlay on a board cell: its label shows the cell's row and column.
/// </summary>
public class CubeTestScript : MonoBehaviour {
	public void SetCoordinates(int x, int y) {
		UILabel label = GetComponent(typeof(UILabel)) as UILabel;
		label.text = x + "," + y;
	}
}
