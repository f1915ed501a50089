/*
 * Disappear asks the Spawner singleton for the next spawn, then destroys its own object.
 */
using UnityEngine;

public class Death : MonoBehaviour {
	public void Disappear()	{
		Spawner.instance.SpawnNext ();
		Destroy (gameObject);
	}
}
