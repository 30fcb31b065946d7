/// <summary>
/// Three window ids; UI_MENU_START is the default, being zero.
/// </summary>
public enum WindowID {
	UI_MENU_START,
	GAME,
	UI_MENU_LEVELS
}
