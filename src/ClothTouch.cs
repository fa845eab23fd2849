/*
 * Lets the player drag a cloth: a press on its own collider starts the drag, and held frames move
 * it under the cursor. On release the cloth is pulled back on screen and tested against the
 * washer's collider. Once the cloth is handed to Washer, input stays off until itCanUse.
 */
using UnityEngine;

public class ClothTouch : TouchBase {
	
	public GameObject washer;
	bool clean;
	
	RaycastHit hitInfo;
	
	void Start () {
		canUse = true;
	}
	
	void Update () {
		if(canUse){
			if(Input.GetMouseButtonDown(0) && Touched(collider)){
				canMove = true;
			}
			if(Input.GetMouseButton(0)){
				Follow(Camera.main.ScreenToWorldPoint(Input.mousePosition));
			}
			if(Input.GetMouseButtonUp(0) && canMove){
				TouchUp();
			}
		}
	}
	
	bool Touched(Collider other){
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		return other.Raycast(ray, out hitInfo ,250);
	}
	
	// A dirty cloth goes into the washer; a clean one is taken out of it.
	void TouchUp(){
		canMove = false;
		TouchOutOfScreen();
		bool onWasher = Touched(washer.GetComponent<Collider>());
		
		// A dirty cloth dropped on the washer, or a clean one dropped off it, ends input; any
		// other drop leaves it draggable.
		if(onWasher == true && clean == false){
			canUse = false;
			washer.GetComponent<Washer>().AddCloth(transform);
		}
		if(onWasher == false && clean == true){
			canUse = false;
			washer.GetComponent<Washer>().YouCanTakeAnCloth();
		}
	}
	
	public void itCanUse(){
		canUse = true;
		transform.position = washer.transform.position+Vector3.back*5;
	}
	
	public void CleanOnWasher(){
		clean = true;
		exSpriteAnimation spriteAnimation = GetComponent<exSpriteAnimation>();
		spriteAnimation.SetFrame(spriteAnimation.defaultAnimation.name,1);
	}
}
