/*
 * Drives StealthManager through its public calls on a scene built for each test, with two stealth
 * uses and only the first support animal owned. The tests check the counter label, the timer bar,
 * the stealth flag and the effect objects placed under each wolf.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StealthManagerTests
{
	readonly StealthManager stealth;
	readonly Text label;
	readonly Image bar;

	public StealthManagerTests()
	{
		UserPrefs.stealthCounter = 2;
		UserPrefs.supportAnimal1 = true;
		UserPrefs.supportAnimal2 = false;
		stealth = Scene.Build(true);
		label = GameObject.FindWithTag("lbl_StealthCounter").GetComponent<Text>();
		bar = GameObject.FindWithTag("StealthTimerBar").GetComponent<Image>();
	}

	static Transform Effect(string tag, string effect)
	{
		// Instantiate names each copy after its asset plus "(Clone)", and the effects are looked
		// up as children of the tagged object.
		return GameObject.FindWithTag(tag).transform.FindChild(effect + "(Clone)");
	}

	[Fact]
	public void StartShowsTheStealthCounter()
	{
		Assert.Equal("2", label.text);
	}

	[Fact]
	public void StealthOnPutsEffectsUnderTheWolfAndOwnedSupportAndASecondCallDoesNothing()
	{
		bar.fillAmount = 0.5f;
		stealth.turnStealthOn();
		Assert.Equal(1, bar.fillAmount);
		Assert.True(Variables.isStealth);
		Assert.NotNull(Effect("Player", "StealthEffectAlternative"));
		Assert.NotNull(Effect("SupportPlayer1", "StealthEffectAlternativeSupport"));
		Assert.Null(Effect("SupportPlayer2", "StealthEffectAlternativeSupport"));

		// A second call while stealth is already on is expected to leave the bar at 0.5.
		bar.fillAmount = 0.5f;
		stealth.turnStealthOn();
		Assert.Equal(0.5f, bar.fillAmount);
	}

	[Fact]
	public void StealthDrainsATenthASecondThenEndsWithTheEffectsGone()
	{
		UserPrefs.supportAnimal2 = true;
		stealth.turnStealthOn();
		Scene.Run(5);
		// 50 frames of 0.1 s each; a drain of 0.1 per second leaves 1 − 5 × 0.1 = 0.5.
		Assert.Equal(0.5f, bar.fillAmount, 0.001f);
		Assert.True(Variables.isStealth);

		// Six more seconds bring the total past the 10 that a full bar lasts at that rate.
		Scene.Run(6);
		Assert.False(Variables.isStealth);
		Assert.Null(Effect("Player", "StealthEffectAlternative"));
		Assert.Null(Effect("SupportPlayer1", "StealthEffectAlternativeSupport"));
		Assert.Null(Effect("SupportPlayer2", "StealthEffectAlternativeSupport"));
	}

	[Fact]
	public void TheCounterIsShownAfterItChanges()
	{
		// The count goes 2 + 1 − 1 − 1 = 1, but the label keeps showing 2 until it is redrawn.
		stealth.incrementStealhCount();
		stealth.decrementStealthCount();
		stealth.decrementStealthCount();
		Assert.Equal("2", label.text);
		stealth.displatytStealthLabelCount();
		Assert.Equal("1", label.text);
	}
}
