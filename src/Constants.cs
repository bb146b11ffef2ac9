/// <summary>
/// Scene names given to SceneManager and screen names compared against GameObject names by menu and
/// header code. The fields are static but not readonly, so any code can reassign them.
/// </summary>
public class Constants
{
	public static string MAIN_SCENE = "Main";

	public static string GHOSTBUSTERS_SCENE = "GameGhostbusters";

	public static string PRINCESSES_SCENE = "GamePrincesses";

	public static string ImprintScreen = "Imprint";

	public static string HomeScreen = "HomeScreen";

	public static string SelectCharacterScreen = "SelectCharacter";

	public static string TutorialDarknessScreen = "InstructionsDarkness";

	public static string TutorialBrightnessScreen = "InstructionsBrightness";

	public static string TutorialPlacementScreen = "InstructionsPlacement";
}
