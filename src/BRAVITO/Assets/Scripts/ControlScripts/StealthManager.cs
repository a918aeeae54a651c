/*
 * Runs a timed stealth mode for the player. turnStealthOn spawns start effects on the player and
 * on any active support animals, fills the timer bar, and sets Variables.isStealth. LateUpdate
 * then drains the bar each frame while spawning a trail effect at set intervals, and calls
 * turnStealthOff when the bar is empty. turnStealthOff spawns an end effect and tells each
 * attached StealthEffectController to end. The stealth count is kept in UserPrefs.stealthCounter
 * and only shows on the label after displatytStealthLabelCount runs.
 */
using UnityEngine;
using UnityEngine.UI;
using Prime31;

public class StealthManager : MonoBehaviour 
{

	
	
	GameObject player;
	
	GameObject stealthStartEffect;
	GameObject stealthEffect;
	GameObject stealthEndEffect;
	
	Text stealthCounterLabel;
	
	Material defaultMaterial;
	Material stealthMaterial;
	
	Image stealthTimerBar;
	
	/// <summary>
	/// Fill removed per second; at 0.1 a full bar of 1 lasts about 10 seconds.
	/// </summary>
	float stealthDecrementRate;
	
	/// <summary>
	/// Counted down alongside the bar, but the bar's fill amount, not this value, decides when
	/// stealth ends.
	/// </summary>
	float stealthTimer;
	/// <summary>
	/// Time of the last trail effect spawn, used for spacing the next one.
	/// </summary>
	float stealthEffectTimeStamp;
	float stealthEffectInterval;
	
	bool isStealthOn;

    
	
	// Use this for initialization
	void Start () 
	{
		player = GameObject.FindWithTag("Player");
		
		stealthCounterLabel = GameObject.FindWithTag("lbl_StealthCounter").GetComponent<Text>();

        stealthCounterLabel.text = UserPrefs.stealthCounter.ToString();
		
		stealthTimerBar = GameObject.FindWithTag("StealthTimerBar").GetComponent<Image>();
		
		// The material pair is chosen from the player's name; if none of the three names matches,
		// both stay null.
		if(player.name.Contains("BigWolf"))
		{
			defaultMaterial = (Material)Resources.Load("Materials/STANDARD_WOLF_A");
			stealthMaterial = (Material)Resources.Load("Materials/STANDARD_WOLF_A_STEALTH");
			
		}else
		if(player.name.Contains("OriginalWolf"))
		{
			defaultMaterial = (Material)Resources.Load("Materials/Wolf_D");
			stealthMaterial = (Material)Resources.Load("Materials/Wolf_D_Stealth");
		}else
		if(player.name.Contains("RoboticWolf"))
		{
			defaultMaterial = (Material)Resources.Load("Materials/robotic_wolf");
			stealthMaterial = (Material)Resources.Load("Materials/robotic_wolf_Stealth");
		}
		
		stealthStartEffect = (GameObject)Resources.Load("Effects/StealthEffect1");
		stealthEffect = (GameObject)Resources.Load("Effects/StealthEffect2");
		stealthEndEffect = (GameObject)Resources.Load("Effects/StealthEffect3");
		
		stealthTimer = 20.0f;
		stealthEffectInterval = 0.5f;
		stealthDecrementRate = 0.1f;
		isStealthOn = false;
	}
	
	void LateUpdate()
	{
		if(isStealthOn)
		{
			
			if(stealthTimerBar.fillAmount > 0)
			{
				// Spawns a trail effect once every 0.5 seconds, which is about every 30 frames at
				// 60 fps.
				if(Time.time > stealthEffectTimeStamp + stealthEffectInterval)
				{
					stealthEffectTimeStamp = Time.time;
					Instantiate(stealthEffect,player.transform.position, stealthEffect.transform.rotation);
				}
				
				stealthTimer -= Time.deltaTime;
				stealthTimerBar.fillAmount -= Time.deltaTime * stealthDecrementRate;
			}else
			{
				turnStealthOff();
			}
		}
	}
	
	public void turnStealthOn()
	{
		// Calling this while stealth is already on does nothing, so the bar is not refilled during
		// an active stealth.
		if(!isStealthOn)
		{
			Instantiate(stealthStartEffect,player.transform.position, stealthStartEffect.transform.rotation);
			// Parented to the player so that turnStealthOff can find it later by its "(Clone)"
			// name.
			Instantiate(Resources.Load("Effects/StealthEffectAlternative"),player.transform.position,Quaternion.identity,player.transform);

            if (UserPrefs.supportAnimal1)
            {
                Instantiate(Resources.Load("Effects/StealthEffectAlternativeSupport"), GameObject.FindWithTag("SupportPlayer1").transform.position, Quaternion.identity, GameObject.FindWithTag("SupportPlayer1").transform);
            }

            if (UserPrefs.supportAnimal2)
            {
                Instantiate(Resources.Load("Effects/StealthEffectAlternativeSupport"), GameObject.FindWithTag("SupportPlayer2").transform.position, Quaternion.identity, GameObject.FindWithTag("SupportPlayer2").transform);
            }

			stealthTimerBar.fillAmount = 1;

			// Starting the timestamp now makes the first timed trail spawn come 0.5 seconds later;
			// the spawn below covers the start.
			stealthEffectTimeStamp = Time.time;
			
			setStealthStatus(true);
			Variables.isStealth = true;
			
			Instantiate(stealthEffect,player.transform.position, stealthEffect.transform.rotation);
		}
	}
	
	void turnStealthOff()
	{
		// Resets stealthTimer to 5.0, which differs from the 20.0 set in Start.
		stealthTimer = 5.0f;
		setStealthStatus(false);
		Variables.isStealth = false;

		Instantiate(stealthEndEffect,player.transform.position,stealthEndEffect.transform.rotation);
		// Finds the effects made in turnStealthOn by their clone names, so it depends on those
		// instances still being children of the player and support animals.
		player.transform.FindChild("StealthEffectAlternative(Clone)").GetComponent<StealthEffectController>().endStealth();  

        if (UserPrefs.supportAnimal1)
        {
            GameObject.FindWithTag("SupportPlayer1").transform.FindChild("StealthEffectAlternativeSupport(Clone)").GetComponent<StealthEffectController>().endStealth();  
        }

        if (UserPrefs.supportAnimal2)
        {
            GameObject.FindWithTag("SupportPlayer2").transform.FindChild("StealthEffectAlternativeSupport(Clone)").GetComponent<StealthEffectController>().endStealth();  
        }
	}
	
	#region Setters
	void setStealthStatus(bool stealthStatus)
	{
		isStealthOn = stealthStatus;
	}
	#endregion
	#region Stealth Label methods
	/// <summary>
	/// Changes only the stored count; the label keeps its old text until displatytStealthLabelCount
	/// runs.
	/// </summary>
	public void incrementStealhCount()
	{
        UserPrefs.stealthCounter += 1;
	}
	
	public void decrementStealthCount()
	{
        UserPrefs.stealthCounter -= 1;
	}
	
	public void displatytStealthLabelCount()
	{
        stealthCounterLabel.text = UserPrefs.stealthCounter.ToString();
	}
	#endregion
	
}
