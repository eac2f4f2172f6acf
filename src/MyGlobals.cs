public static class MyGlobals {

	// The save file, under Application.persistentDataPath.
	public static string SaveSlot = "progress.json";
}
