/*
 * Awake stores the newest instance, so each built scene replaces the last.
 */
using UnityEngine;

public class SingeltonBase<T> : MonoBehaviour where T : SingeltonBase<T>
{
	public static T Instance { get; private set; }

	void Awake()
	{
		Instance = (T)this;
	}
}
