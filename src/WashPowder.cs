/*
 * Lets the player drag this sprite while the mouse button is held. While it overlaps an object
 * named WashingPowder, it shows the child Powder, plays its clip and asks that object's PowderBox
 * to add powder. TouchJudge must hit this collider to set canMove, which OnTriggerStay needs, and
 * TouchUp clears it. When powderAdd returns false, the sprite tweens back to its start and the
 * component removes itself.
 */
using UnityEngine;

public class WashPowder : TouchBase {
	
	GameObject powder;
	exSpriteAnimation spriteAnimation;
	string clipName;
	Vector3  StartPos;
	Vector3 scale;
	
	float time;
	
	PowderBox boxScript;
	
	public AudioClip audioClip;
	AudioClip defaultClip;
	
	RaycastHit hitInfo;
	
	void Start () {
		canUse = true;
		spriteAnimation = GetComponent<exSpriteAnimation>();
		clipName = spriteAnimation.defaultAnimation.name;
		StartPos = transform.position;
		// With an orthographicSize of 3.84, size is 3.84*2/768 = 0.01, and the scale is applied on
		// each press that hits this collider.
		float size = Camera.main.orthographicSize*2.0f/768;
		scale = new Vector3(size,size,1);
		
		powder = transform.FindChild("Powder").gameObject;
		powder.SetActive(false);
		defaultClip = audio.clip;
	}
	
	void Update () {
		if(canUse){
			if(Input.GetMouseButtonDown(0)){
				TouchJudge();
			}
			if(Input.GetMouseButton(0)){

				Follow(Camera.main.ScreenToWorldPoint(Input.mousePosition));
			}
			if(Input.GetMouseButtonUp(0)){
				TouchUp();
			}
		}
	}
	
	void TouchJudge(){
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		collider.Raycast(ray, out hitInfo ,250);

		if(hitInfo.transform != null){
			canMove = true;
			
			if(powder.activeSelf == false){
				spriteAnimation.SetFrame(clipName,2);

			}
			transform.localScale = scale;
			audio.clip = defaultClip;
			audio.Play();
		}
	}
	
	void TouchUp(){
		canMove = false;
		powder.SetActive(false);
		spriteAnimation.SetFrame(clipName,1);
		TouchOutOfScreen();
	}
	
	void OnTriggerStay(Collider other) {

		if(other.gameObject.name == "WashingPowder"){
			
			boxScript = other.gameObject.GetComponent<PowderBox>();
	
			if(canMove == true){
				
				spriteAnimation.SetFrame(clipName,2);
				powder.SetActive(true);
				
				audio.clip = audioClip;
				
				if(!audio.isPlaying){
					audio.Play();
				}
				
				// time starts at 0, so the first overlap after 0.2 s of play adds powder at once,
				// and later adds wait 0.2 s from the last one.
				if(Time.time - time >0.2f){
					
					time = Time.time;
					if(!boxScript.powderAdd()){
						MoveBack();
						
					}
					
				}
				
			}
		}
	}
	
	public void Active(){
		canUse = true;
		GetComponent<Animation>().Play();
	}
	
	void MoveBack(){
				iTween.MoveTo(gameObject,StartPos,0.5f);
				canMove = false;
				// Destroys only this component, so the object stays visible during the tween but
				// no longer reacts to input or triggers.
				Destroy(this);
		
	}
	
	void OnTriggerExit(Collider other){
		if(other.gameObject.name == "WashingPowder"){
			audio.Stop();
			powder.SetActive(false);
	
		}
	}
}
