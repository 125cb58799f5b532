/// <summary>
/// Board codes that mark a cell's state rather than a piece.
/// </summary>
public enum EaterDefine
{
	// Negative like the -1 of a cube being destroyed, so a cell mid-swap is neither dragged nor matched.
	CUBE_TYPE_SWITCHING = -2
}
