/// <summary>
/// Eight cursor kinds valued 0 to 7 in order, where Target, Select and Delete each have a Hover
/// variant.
/// </summary>
public enum TurretCursorType
{
	TargetHover,
	Target,
	Stop,
	Select,
	SelectHover,
	Delete,
	DeleteHover,
	Create
}
