/// <summary>
/// Holds the flag a prop bullet carries when it only clears its target.
/// </summary>
public class SuperPowerButtonManager
{
	public const int SUPER_POWER_CLEAR = 101;
}
