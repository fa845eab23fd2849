using UnityEngine;

public class TouchBase : MonoBehaviour {
	
	protected bool canUse;
	protected bool canMove;
	
	protected void Follow(Vector3 p){
		if(canMove == true){
			// Pins the dragged object to z = -10 so it stays in front of the other sprites.
			p.z = -10;
			transform.position = p;
		}
	}
	
	// An object left outside the camera's view is put back on its nearest edge.
	protected void TouchOutOfScreen(){
		Vector3 min = Camera.main.ScreenToWorldPoint(new Vector3(0,0,0));
		Vector3 max = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width,Screen.height,0));
		
		Vector3 p = transform.position;
		p.x = Mathf.Clamp(p.x,min.x,max.x);
		p.y = Mathf.Clamp(p.y,min.y,max.y);
		transform.position = p;
	}
}
