/*
 * Checks which sources and clips SoundManager uses as the game and sound states change, through
 * the text each AudioSource prints. Each test builds a fresh scene, drains the captured output,
 * drives GameManager or SoundManager, then compares the printed lines. The clip and source names
 * in the expectations are SoundManager field names, because Scene.Build names each clip, and each
 * source's object, after its field.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time, each on a scene of its own.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SoundManagerTests
{
	/// <summary>
	/// Console output is redirected here, so every Play, Stop and PlayOneShot line lands in this
	/// writer.
	/// </summary>
	readonly StringWriter played = new StringWriter();

	public SoundManagerTests()
	{
		// The static prefs persist between tests, so both flags are reset before each one.
		UserPrefs.isSound = true;
		UserPrefs.isMusic = true;
		Console.SetOut(played);
	}

	// What the AudioSources printed since the last call.
	string Played()
	{
		string lines = played.ToString();
		// Clearing makes each call return only the lines written since the previous call; tests
		// call it once after Build to drop the start music.
		played.GetStringBuilder().Clear();
		return lines;
	}

	[Fact]
	public void StartPlaysMenuOrGameplayMusicMutedWhenSoundIsOff()
	{
		Scene.Build(true);
		Assert.Equal("SoundManager: Play menuBGSound\n", Played());
		// Start is expected to put the RunningSound clip on runningSoundSource without playing it.
		Assert.Equal("RunningSound", SoundManager.Instance.runningSoundSource.clip.name);

		UserPrefs.isSound = false;
		// With isDualSound false, the expected start music changes from menu to gameplay music,
		// printed as muted because sound is off.
		Scene.Build(false);
		Assert.Equal("SoundManager: Play gamePlayBGSound (muted)\n", Played());
		Assert.True(SoundManager.Instance.gamePlayEffectsSource.mute);
		Assert.True(SoundManager.Instance.vehicleEngineSoundSource.mute);
	}

	[Fact]
	public void EventSoundsPlayOnTheirSourcesAndNonePlaysNothing()
	{
		Scene.Build(true);
		Played();
		GameManager.Instance.ChangeState(GameManager.SoundState.LEVELUPSOUND);
		GameManager.Instance.ChangeState(GameManager.SoundState.NIGHTBGSOUND);
		// NONE is expected to add no line, which is why only two lines follow.
		GameManager.Instance.ChangeState(GameManager.SoundState.NONE);
		Assert.Equal("gamePlayEffectsSource: PlayOneShot levelUpSound\nSoundManager: Play nightBGSound\n", Played());
	}

	[Fact]
	public void RainLowersTheMusicAndStoppingTheRunRestoresIt()
	{
		Scene.Build(true);
		Played();
		AudioSource music = SoundManager.Instance.GetComponent<AudioSource>();
		GameManager.Instance.ChangeState(GameManager.SoundState.RUNNING);
		GameManager.Instance.ChangeState(GameManager.SoundState.RAINSOUND);
		// Rain is expected to drop the music volume from 1 to 0.3; stopping the rain after the run
		// brings it back to 1.
		Assert.Equal(0.3f, music.volume);
		GameManager.Instance.ChangeState(GameManager.SoundState.MUTERUNNING);
		SoundManager.Instance.stopRainSound();
		Assert.Equal(1, music.volume);
		Assert.Equal("runningSoundSource: Play RunningSound\nrainthunderSoundSource: Play rainSound\n"
			+ "runningSoundSource: Stop RunningSound\nrainthunderSoundSource: Stop rainSound\n", Played());
	}

	[Fact]
	public void SettingsMuteAndUnmuteSoundAndMusic()
	{
		Scene.Build(true);
		SoundManager sound = SoundManager.Instance;
		AudioSource music = sound.GetComponent<AudioSource>();
		UserPrefs.isSound = false;
		sound.setMusicAndSound();
		Assert.True(sound.gamePlayEffectsSource.mute && sound.runningSoundSource.mute && sound.vehicleEngineSoundSource.mute);
		// Sound off is expected to mute the effect sources only; the music follows isMusic.
		Assert.False(music.mute);

		UserPrefs.isSound = true;
		UserPrefs.isMusic = false;
		sound.setMusicAndSound();
		Assert.False(sound.gamePlayEffectsSource.mute || sound.runningSoundSource.mute || sound.vehicleEngineSoundSource.mute);
		Assert.True(music.mute);
	}

	[Fact]
	public void MusicFollowsTheGameStateWithoutRestarting()
	{
		Scene.Build(true);
		Played();
		GameManager.Instance.ChangeState(GameManager.GameState.GAMEPLAY);
		GameManager.Instance.ChangeState(GameManager.SoundState.DIGSOUND);
		GameManager.Instance.ChangeState(GameManager.GameState.LEVELSETTINGS);
		// The NONE sent on each game state change switches the music; DIGSOUND in between only
		// adds a one-shot.
		Assert.Equal("SoundManager: Play gamePlayBGSound\ngamePlayEffectsSource: PlayOneShot digSound\n"
			+ "SoundManager: Play menuBGSound\n", Played());
	}

	[Fact]
	public void SingleSoundStopsTheEngineAtTheMainMenuOnly()
	{
		Scene.Build(false);
		AudioSource engine = SoundManager.Instance.vehicleEngineSoundSource;
		// Started by hand, so the test can see whether a game state change stops it: still playing
		// in GAMEPLAY, stopped at MAINMENU.
		engine.Play();
		GameManager.Instance.ChangeState(GameManager.GameState.GAMEPLAY);
		Assert.True(engine.isPlaying);
		GameManager.Instance.ChangeState(GameManager.GameState.MAINMENU);
		Assert.False(engine.isPlaying);
	}

	[Fact]
	public void AnimalCallsPlayByIdAndAnUnknownIdPlaysNothing()
	{
		Scene.Build(true);
		Played();
		SoundManager.Instance.PlayPreySound(0);
		SoundManager.Instance.PlayPreySound(22);
		SoundManager.Instance.PlayPreySound(23);
		// Id 23 adds no line, so an unknown id is expected to play nothing rather than fail.
		Assert.Equal("gamePlayEffectsSource: PlayOneShot lionRoarSound\ngamePlayEffectsSource: PlayOneShot TyransaurusRex\n", Played());
	}
}
