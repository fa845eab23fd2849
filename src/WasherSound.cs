using UnityEngine;

public class WasherSound : MonoBehaviour {
	
	/// <summary>
	/// Fired by an animation event.
	/// </summary>
	void PlaySound () {
		audio.Play();
	}
}
