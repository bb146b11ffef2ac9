/// <summary>
/// NONE has value 0, so a default Topic is NONE.
/// </summary>
public enum Topic
{
	NONE,
	GHOSTBUSTERS,
	PRINCESSES
}
