/*
 * Holds the current sound state and game state and hands every change to SoundManager.PlaySound,
 * which can read both through the two getters. A game state change also resets the sound state to
 * NONE before that call.
 */
using UnityEngine;

public class GameManager : SingeltonBase<GameManager>
{
	public enum SoundState
	{
		NONE, BUTTONCLICKSOUND, MUTESOUND, UNMUTESOUND, RUNNING, MUTERUNNING, MUTEMUSIC, UNMUTEMUSIC,
		MENUSOUND, NIGHTBGSOUND, LEVELUPSOUND, QUESTCOMPLETIONSOUND, PLAYERDEATHSOUND, PLAYERRUNSOUND,
		STINGBOMBSOUND, PREYEATSOUND, PLAYERATTACKSOUND, DIGSOUND, WATERSPLASHSOUND, PLAYERHEALTHDOWNSOUND,
		HITSOUND, UPGRADESOUND, THUNDERSOUND, RAINSOUND
	}

	public enum GameState
	{
		MAINMENU, LEVELSETTINGS, GAMEPLAY
	}

	SoundState soundState;
	GameState gameState;

	public SoundState GetSoundState()
	{
		return soundState;
	}

	public GameState GetCurrentGameState()
	{
		return gameState;
	}

	/// <summary>
	/// The field is set before PlaySound runs, so a read during that call sees the new state.
	/// </summary>
	public void ChangeState(SoundState state)
	{
		soundState = state;
		SoundManager.Instance.PlaySound();
	}

	// The music follows the game state: PlaySound switches it after the sound state.
	public void ChangeState(GameState state)
	{
		gameState = state;
		ChangeState(SoundState.NONE);
	}
}
