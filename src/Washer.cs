/*
 * Runs a washer whose clicks are raycast and matched by object name. AddCloth stacks cloth objects
 * behind it and closes the door on the fourth, and PowerButtonActive marks the powder as added.
 * Only after both does a PowerButton click start Wash half a second later, hiding the cloths.
 * StopWash shows them again. After Open, the door opens, and 0.5 s later each Washer click hands
 * back one cloth, with YouCanTakeAnCloth needed between takes.
 */
using UnityEngine;

public class Washer : MonoBehaviour {
	
	Transform clothWashing;
	
	Transform PowerButton;
	
	RaycastHit hitInfo;
	string hitName;
	float time;
	int ClothNum;
	bool FinishWashing;
	bool washing;
	
	GameObject[] cloths;
	
	public GameObject helper;
	Helper helperScript;
	
	bool AddEnoughClothes;
	bool hadAddWashPowder;
	
	int secondNum = 9;

	
	public AudioClip ClipClose;
	public AudioClip ClipOpen;
	public AudioClip ClipButton;
	
	bool canTakeAnCloth  = true;
	
	bool washerHadStart;
	
	void Start () {
		clothWashing = transform.FindChild("ClothWashing");
		clothWashing.gameObject.SetActive(false);
		
	
		cloths = new GameObject[4];
		
		helperScript = helper.GetComponent<Helper>();
		
		PowerButton = transform.FindChild("PowerButton");


	}
	
	// Update is called once per frame
	void Update () {
	
		if(Input.GetMouseButtonDown(0)){
			hitInfoName();
			
		}

	
	}
	
	void hitInfoName(){
	
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		Physics.Raycast(ray, out hitInfo ,250);
		
		if(hitInfo.transform){
			hitName = hitInfo.transform.name;
			if(hitName == "PowerButton" 
			   &&AddEnoughClothes == true
			   &&hadAddWashPowder == true
			   &&washerHadStart == false){

				
				// Nothing in this class clears this flag, so the button starts a wash only once.
				washerHadStart = true;
				audio.clip = ClipButton;
				audio.Play();
				if(washing == false){
				Invoke("Wash",0.5f);
				}
				if(FinishWashing == false){
					PowerButton.GetComponent<exSpriteAnimation>().SetFrame("powerButton",2);
				}
				PowerButton.GetComponent<Animator>().SetTrigger("Idle");
			}
			
			if(hitName == "Washer" && FinishWashing == true &&canTakeAnCloth == true &&ClothNum >= 0){
				
				cloths[ClothNum].GetComponent<ClothTouch>().itCanUse();
				// AddCloth leaves ClothNum at 3, so the first cloth taken is cloths[3] and the
				// count then falls to -1, when no cloth is left to take.
				ClothNum -= 1;
				// Blocks further takes until YouCanTakeAnCloth is called.
				canTakeAnCloth = false;
			}
		}
	}
	
	void CloseTheDoor(){
		
		
		transform.FindChild("Door").GetComponent<exSpriteAnimation>().Play("DoorClose");
		audio.clip = ClipClose;
		audio.Play();
		
		
	}
	
	void OpenTheDoor(){
		
		transform.FindChild("Door").GetComponent<exSpriteAnimation>().Play("DoorOpen");
		audio.clip = ClipOpen;
		audio.Play();
		
		Invoke("DoorOpened",0.5f);
	}
	
	void DoorOpened(){
		// Only once this is set can Washer clicks take cloths out.
		FinishWashing  = true;
		
	}
	
	void Wash(){
		
		clothWashing.gameObject.SetActive(true);
		clothWashing.GetComponent<Animation>().Play();
		
		for(int i = 0 ;i<cloths.Length ;i++ ){
			
		
			
			cloths[i].SetActive(false);
			
		}
		
		washing = true;
		transform.FindChild("Timer").GetComponent<Animator>().SetTrigger("Click");
	}
	
	public void StopWash(){
		clothWashing.GetComponent<Animation>().Stop();
		clothWashing.gameObject.SetActive(false);
		
		PowerButton.GetComponent<exSpriteAnimation>().SetFrame("powerButton",0);
		
	
		
		for(int i = 0 ;i<cloths.Length ;i++ ){
			
			cloths[i].SetActive(true);
			cloths[i].GetComponent<ClothTouch>().CleanOnWasher();
			
		}
	}
	
	public void Open(){
		OpenTheDoor();
		helperScript.MoveOut();
		helperScript.DonMoveBack();
		

		
		
	}
	
	public void AddCloth(Transform cloth){
		
		// Each slot sits further from the washer: ClothNum 2 gives an offset of (-2, -52, -3).
		cloth.position = transform.position+Vector3.back*(ClothNum+1)-Vector3.up*(ClothNum+50)+Vector3.left*ClothNum;
		cloths[ClothNum] = cloth.gameObject;
		
		// Only the cloth added at ClothNum 3 closes the door and allows the power button, while
		// earlier ones just send the helper out.
		if(ClothNum>=3){
		CloseTheDoor();
		helperScript.MoveOut();
		
		AddEnoughClothes = true;
		}
		
		
		if(ClothNum<3){
			helperScript.MoveOut();
			
			
		}
		
		ClothNum +=1;
		// The clamp keeps ClothNum at 3 after the fourth add, the last index of cloths, so a later
		// call overwrites cloths[3] rather than running past the array.
		if(ClothNum>3){
			ClothNum = 3;
			
		}
	}
	
	public void PowerButtonActive(){
		PowerButton.GetComponent<exSpriteAnimation>().SetFrame("powerButton",1);
		PowerButton.GetComponent<Animator>().SetTrigger("Tine");
		hadAddWashPowder = true;
	}
	
	public void YouCanTakeAnCloth(){
		canTakeAnCloth = true;
	}
	
	public void HelperMoveBack(){
		helperScript.Moveback();
	}
}
