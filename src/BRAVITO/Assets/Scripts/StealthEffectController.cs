using UnityEngine;

// On the alternative stealth effects that StealthManager puts under the wolf and its support animals.
public class StealthEffectController : MonoBehaviour
{
	public void endStealth()
	{
		// This removes the whole effect object, not only this component.
		Destroy(gameObject);
	}
}
