/*
 * Each frame, turns this object to face the winning point.
 */
using UnityEngine;
using UnityEngine.UI;

public class ArrowPointer : MonoBehaviour 
{
	public Transform winningPoint;

	void Start () 
	{
		
		
	}
	
	void Update () 
	{
		transform.LookAt(winningPoint);
	}
}
