/*
 * On Start, stores a fixed store name under store and resets OppoMsg to 0.
 */
using UnityEngine;

public class SetStoreValue : MonoBehaviour {

	private string storeName="Google";



	// Use this for initialization
	void Start () {

	PlayerPrefs.SetString ("store", storeName);
	PlayerPrefs.SetInt("OppoMsg",0);
	}
	

	
}
