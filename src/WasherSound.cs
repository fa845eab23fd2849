using UnityEngine;

public class WasherSound : MonoBehaviour {
	
	/// <summary>
	/// Has no callers in this code, so it is presumably fired by an animation event.
	/// </summary>
	void PlaySound () {
		audio.Play();
	}
}
