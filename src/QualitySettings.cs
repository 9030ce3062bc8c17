/// <summary>
/// The player's quality settings, starting at the normal preset.
/// </summary>
public static class TheForestQualitySettings
{
	public static class UserSettings
	{
		public static float GrassDistance = 50f;
		public static float LightDistance = 91f;
		public static int LightmapResolution = 2048;
	}
}
