/// <summary>
/// Power codes carried by the prop bullets: the PWER_* are GameCube's power types, as
/// GetPowerType reports them and ChangeToPowerCube takes them; POWER_OUTPUT raises the target's
/// output instead.
/// </summary>
public class GameCubeEnum
{
	public const int PWER_SPECIAL = 1;
	public const int PWER_NORMAL = 2;
	public const int PWER_HYBRID = 3;
	// ChangeToPowerCube's second code for the row power, so the 50/50 in Props3PowerScript2 is row or column.
	public const int PWER_HYBRID_PLUS = 11;
	public const int PWER_GOLD = 6;
	public const int PWER_BUTTERFLY = 8;
	public const int POWER_OUTPUT = 100;
}
