// Plays Unity's part, which can't run here: builds the scene that the game's editor and inspector
// would hold, then sends the engine's messages (Awake, Start, LateUpdate) to its scripts.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scene
{
	static GameObject[] scripts;

	public static StealthManager Build(bool isDualSound)
	{
		// Registered first, because Resources.Load here finds only what this dictionary holds.
		foreach (string material in new[] { "STANDARD_WOLF_A", "STANDARD_WOLF_A_STEALTH" })
			Resources.assets["Materials/" + material] = new Material { name = material };
		foreach (string effect in new[] { "StealthEffect1", "StealthEffect2", "StealthEffect3", "StealthEffectAlternative", "StealthEffectAlternativeSupport" })
		{
			GameObject asset = new GameObject(effect);
			// Only the alternative effects carry StealthEffectController.
			if (effect.Contains("Alternative"))
				asset.AddComponent<StealthEffectController>();
			Resources.assets["Effects/" + effect] = asset;
		}

		// Each Build adds new objects. FindWithTag returns the newest, which keeps earlier scenes
		// out of reach.
		new GameObject("BigWolf") { tag = "Player" };
		new GameObject("StealthCounter") { tag = "lbl_StealthCounter" }.AddComponent<Text>();
		new GameObject("StealthTimerBar") { tag = "StealthTimerBar" }.AddComponent<Image>();
		new GameObject("SupportWolf1") { tag = "SupportPlayer1" };
		new GameObject("SupportWolf2") { tag = "SupportPlayer2" };

		// The music source sits on the SoundManager itself; each other source and each clip as the inspector sets them.
		scripts = new[] { new GameObject("SoundManager"), new GameObject("GameManager"), new GameObject("StealthManager") };
		SoundManager soundManager = scripts[0].AddComponent<SoundManager>();
		scripts[0].AddComponent<AudioSource>();
		// Set before Awake and Start, which are sent only at the end.
		soundManager.isDualSound = isDualSound;
		// Clips and source objects take their field names, and that is what AudioSource prints.
		foreach (FieldInfo field in typeof(SoundManager).GetFields())
			if (field.FieldType == typeof(AudioClip))
				field.SetValue(soundManager, new AudioClip { name = field.Name });
			else if (field.FieldType == typeof(AudioSource))
				field.SetValue(soundManager, new GameObject(field.Name).AddComponent<AudioSource>());
		scripts[1].AddComponent<GameManager>();
		StealthManager stealthManager = scripts[2].AddComponent<StealthManager>();

		// Every Awake, which sets each Instance, runs before any Start.
		Send("Awake");
		Send("Start");
		return stealthManager;
	}

	// Runs frames of a tenth of a second.
	public static void Run(float seconds)
	{
		// Run(5) gives 50 frames and adds 5 s to Time.time, which is never reset.
		for (int frame = 0; frame < seconds * 10; frame++)
		{
			Time.deltaTime = 0.1f;
			Time.time += Time.deltaTime;
			Send("LateUpdate");
		}
	}

	static void Send(string message)
	{
		foreach (GameObject script in scripts)
			script.SendMessage(message);
	}
}
