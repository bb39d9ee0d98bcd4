/// <summary>
/// Lists five canvases, implicitly numbered 0 (game HUD) through 4 (pause).
/// </summary>
public enum EResult
{
	CANVAS_GAMEHUD,
	CANVAS_TOUCHCONTROLS,
	CANVAS_WIN,
	CANVAS_LOSE,
	CANVAS_PAUSE
}
