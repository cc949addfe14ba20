/*
 * Logs a message in Awake when the attached TNObject reports isMine.
 */
using UnityEngine;

public class SelfRename : MonoBehaviour {

	TNObject tno;
	void Awake(){
		tno = GetComponent<TNObject>();
		if(tno.isMine){
			print("notmine");
		}
	}
}
