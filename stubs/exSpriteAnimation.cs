// Stand-in for ex2D's sprite animation: not ex2D; it logs the frames and clips that the scripts ask for.
using UnityEngine;

public class exSpriteAnimationClip : Object { }

public class exSpriteAnimation : Component {
	public exSpriteAnimationClip defaultAnimation => new exSpriteAnimationClip { name = name };
	public void SetFrame(string clip, int frame) => Engine.Log(this, clip + " frame " + frame);
	public void Play(string clip) => Engine.Log(this, clip);
}
