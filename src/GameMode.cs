public enum GameMode {
	Level,
	// PlaySniperNew reads the level mode under this name.
	DefaultMode=Level,
	Custom
}
