/// <summary>
/// The gimmick scripts check for Turn.Commentator and refuse clicks during that turn.
/// </summary>
public enum UIState
{
	Action,
	UpdateOnly,
	RenderOnly,
	Sleep,
}

public enum Turn
{
	Commentator,
	Player,
}
