/*
 * Named option sets, each member with an explicit integer value starting at zero, covering prefs
 * entries, music play mode, activity, switch type, leaderboard type and menu states.
 */
using UnityEngine;

public enum PlayerPrefsCollection
{
		LevelList = 0,
		LastCompletedLevel = 1,
		SoundVolume = 2,
		RateUs = 3
}
public enum MusicPlayerMode
{
		RandomPlay = 0,
		NormalPlay = 1
}
public enum ActivityStatusCollection
{
		Idle = 0,
		Move = 1,
		Push = 2
}
public enum SwitchType
{
		OneSide = 0,
		BothSides = 1
}
public enum LeaderboardType
{
		Numeric = 0,
		Timer = 1
}
public enum MenuState
{
		None = 0,
		Game = 1,
		MainMenu = 2,
		PauseGame = 3,
		WinMenu = 4,
		LooseMenu = 5,
		LevelSelect = 6
}
public enum MenuType
{
		MainMenu = 0,
		GameMenu = 1
}
