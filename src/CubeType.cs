/// <summary>
/// Piece type codes, the same numbers as StageData's BACKGROUND_* codes and GameCube's types. The
/// Cube* names are the codes of the gather targets (GetGatherType); a *Bullet name is the type the
/// bullet turns its target into on arrival.
/// </summary>
public class CubeType
{
	public const int FLOWER_36 = 36;
	public const int FLOWER_37 = 37;
	public const int FLOWER_38 = 38;
	public const int HONEY_POT_87 = 87;
	public const int HONEY_POT_88 = 88;
	public const int HONEY_POT_89 = 89;
	public const int CLOUD_96 = 96;
	public const int CLOUD_97 = 97;
	public const int MASK_FIX_NORMAL_702 = 702;
	public const int MASK_FIX_NORMAL_703 = 703;
	public const int MASK_FIX_NORMAL_704 = 704;
	public const int MASK_FIX_NORMAL_705 = 705;
	public const int CANDY_BOX_717 = 717;
	public const int CANDY_BOX_718 = 718;
	public const int CANDY_BOX_719 = 719;
	public const int CANDY_BOX_720 = 720;

	public const int CubeFoam = StageData.BACKGROUND_FOAMBLOCK_1_1;
	public const int CubeFoamFix = StageData.BACKGROUND_FOAMBLOCK_FIX_1;
	public const int CubeCandy = StageData.BACKGROUND_CANDY;
	public const int CubePiggy = StageData.BACKGROUND_PIGGY_1;
	public const int CubeHat = StageData.BACKGROUND_HAT;
	public const int CubeWindmill = StageData.BACKGROUND_WINDMILL;
	public const int CubeBowling = StageData.BACKGROUND_BOWLING;
	public const int CubePan = StageData.BACKGROUND_PAN;
	public const int CubeBear = StageData.BACKGROUND_BEAR;
	public const int CubeSpreadIce = StageData.BACKGROUND_SPREAD_ICE;

	// The washer and soap callers pass 6 for the same bullet.
	public const int MudBullet = 6;
	// Pumpkin beans turn fruits into the type-7 fruit that pumpkin stages gather.
	public const int PumpkinBullet = 7;
	public const int BallBullet = StageData.BACKGROUND_BALL;
	public const int PiggyBullet = StageData.BACKGROUND_PIGGY_1;
	// The first of the eggy's four levels (760 to 763).
	public const int EggyBullet = 760;
}
