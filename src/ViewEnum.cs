public class ViewEnum
{
	// The start view is the map, UIManager's view 1.
	public const int StartView = 1;
}
