using System;
using System.IO;
using Xunit;

// The engine's state is static: one test at a time, each on a scene of its own.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SoundManagerTests
{
	readonly StringWriter played = new StringWriter();

	public SoundManagerTests()
	{
		UserPrefs.isSound = true;
		UserPrefs.isMusic = true;
		Console.SetOut(played);
	}

	// What the AudioSources printed since the last call.
	string Played()
	{
		string lines = played.ToString();
		played.GetStringBuilder().Clear();
		return lines;
	}

	[Fact]
	public void StartPlaysMenuOrGameplayMusicMutedWhenSoundIsOff()
	{
		Scene.Build(true);
		Assert.Equal("SoundManager: Play menuBGSound\n", Played());
		Assert.Equal("RunningSound", SoundManager.Instance.runningSoundSource.clip.name);

		UserPrefs.isSound = false;
		Scene.Build(false);
		Assert.Equal("SoundManager: Play gamePlayBGSound (muted)\n", Played());
		Assert.True(SoundManager.Instance.gamePlayEffectsSource.mute);
		Assert.True(SoundManager.Instance.vehicleEngineSoundSource.mute);
	}
}
