public enum GameState {
	map,
	Preplay,
	Playing,
	Freeze,
	Pause,
	GameOver
}

public enum GameMode {
	Easy,
	Medium,
	Hard
}

// In the order of the power-up sprites and the tutorial's pages; Clone comes only in bow mode.
public enum PowerupType {
	none,
	timer,
	freeze,
	bomb,
	Clone
}
