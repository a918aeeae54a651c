// Starts BRAVITO's two scripts as the game would, each AudioSource printing what it plays.
using System;
using UnityEngine;
using UnityEngine.UI;

Console.WriteLine("-- Start");
// Set before Scene.Build, which sends Start; the tests expect the counter label to show this value
// from Start on.
UserPrefs.stealthCounter = 3;
StealthManager stealth = Scene.Build(true);

// Both Instances exist only after Build has sent Awake, which sets each singleton's Instance.
GameManager game = GameManager.Instance;
SoundManager sound = SoundManager.Instance;
AudioSource music = sound.GetComponent<AudioSource>();

Console.WriteLine("-- A button, then the game starts");
game.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
game.ChangeState(GameManager.GameState.GAMEPLAY);

Console.WriteLine("-- Level up, rain, running, animal calls (ids 0, 22 and 23)");
game.ChangeState(GameManager.SoundState.LEVELUPSOUND);
game.ChangeState(GameManager.SoundState.RAINSOUND);
// The tests expect the music at 0.3 under rain and back at 1 once rain and running have stopped.
Console.WriteLine("music volume in the rain: " + music.volume);
sound.stopRainSound();
game.ChangeState(GameManager.SoundState.RUNNING);
game.ChangeState(GameManager.SoundState.MUTERUNNING);
Console.WriteLine("music volume after running: " + music.volume);
// The tests expect calls for ids 0 and 22, and nothing for 23.
sound.PlayPreySound(0);
sound.PlayPreySound(22);
sound.PlayPreySound(23);

Console.WriteLine("-- Sound off in the settings, then a hit");
// The flag changes nothing until setMusicAndSound runs; after that the tests expect the effect
// sources muted and the music not.
UserPrefs.isSound = false;
sound.setMusicAndSound();
game.ChangeState(GameManager.SoundState.HITSOUND);

Text label = GameObject.FindWithTag("lbl_StealthCounter").GetComponent<Text>();
Image bar = GameObject.FindWithTag("StealthTimerBar").GetComponent<Image>();
Console.WriteLine("-- Stealth with one support animal; the counter shows " + label.text);
UserPrefs.supportAnimal1 = true;
// The flag is set before turnStealthOn, as in the tests, so an effect is also expected under
// SupportWolf1.
stealth.turnStealthOn();
PrintStealth();
// Run(5) is 50 frames of 0.1 s; the tests expect the bar near 0.5 here and stealth over after 6
// more seconds.
Scene.Run(5);
PrintStealth();
Scene.Run(6);
PrintStealth();
// The tests expect the label to change only on displatytStealthLabelCount, from 3 to 2 here.
stealth.decrementStealthCount();
stealth.displatytStealthLabelCount();
Console.WriteLine("counter after one use: " + label.text);

// Looks each object up by tag at call time and finds the effects as children carrying the
// "(Clone)" suffix that Instantiate adds.
void PrintStealth()
{
	Console.WriteLine("stealth " + Variables.isStealth + ", bar " + bar.fillAmount.ToString("0.00")
		+ ", effect under the wolf " + (GameObject.FindWithTag("Player").transform.FindChild("StealthEffectAlternative(Clone)") != null)
		+ ", under the support animal " + (GameObject.FindWithTag("SupportPlayer1").transform.FindChild("StealthEffectAlternativeSupport(Clone)") != null));
}
