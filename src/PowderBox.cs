using UnityEngine;

public class PowderBox : MonoBehaviour {
	
	public GameObject washer;
	
	int powderNum = 3;
	
	// Gives one scoop; taking the last one lights the washer's power button.
	public bool powderAdd(){
		powderNum -= 1;
		
		if(powderNum <= 0){
			washer.GetComponent<Washer>().PowerButtonActive();
			return false;
		}
		return true;
	}
}
