/*
 * Slides the object 10 units left of its start, or back to it, in half-second moves; after
 * DonMoveBack, Moveback does nothing.
 */
using UnityEngine;

public class Helper : MonoBehaviour {
	
	Vector3 StartPos;
	bool donMoveBack;
	
	void Start () {
		StartPos = transform.position;
	}
	
	public void MoveOut(){
		iTween.MoveTo(gameObject,StartPos+Vector3.left*10,0.5f);
	}
	
	public void Moveback(){
		if(donMoveBack == false){
			iTween.MoveTo(gameObject,StartPos,0.5f);
		}
	}
	
	public void DonMoveBack(){
		donMoveBack = true;
	}
}
