/// <summary>
/// Lists four modes, valued 0 to 3 in order, with None last at 3.
/// </summary>
public enum GameMode
{
	Spawn,
	Target,
	Delete,
	None
}
