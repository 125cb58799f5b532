/// <summary>
/// Board codes used by the bug-duplicate and bomb code: blank is an empty cell, ruby to amber the
/// fruits, the trapped kinds and bugDuplicated the types the bombs set (GameCube.DestroyMeBomb sets
/// 8 to 12 and 27), and the bomb kinds are the bomb cube types NotifyBombAt receives.
/// </summary>
public enum CubeTypes
{
	blank = 0,
	ruby = 1,
	amber = 7,
	trapped = 8,
	trappedClip = 9,
	trappedHoney = 10,
	trappedLock = 11,
	trappedSpring = 12,
	// No fruit here is ice, so it lies outside ruby..amber.
	ice = 13,
	bugDuplicated = 27,
	bombV = 111,
	chain = 136,
	chainCloud = 161,
	bombTrapped = 186
}
