public enum ViewType
{
	// The auto test opens a stage straight in the game view, which shows the stage target banner.
	STAGE_INFO = 2,
}
