/// <summary>
/// Names two sound effects, with ButtonPop at 0 and TitleScreenSFX at 1.
/// </summary>
public enum SoundEffect
{
	ButtonPop,
	TitleScreenSFX
}
