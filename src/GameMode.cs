/// <summary>
/// Kinds of play kept in GameData.curMode; Load starts in Level.
/// </summary>
public enum GameMode {
	Level,
	Custom
}
