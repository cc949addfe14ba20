/*
 * Holds three assignable scene objects behind a static Instance set in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class daynightHandle : MonoBehaviour {

	public static daynightHandle Instance;

	public GameObject lod;
	public GameObject smallTree;
	public GameObject smalltreebase;

	void Awake()
	{
		Instance = this;
	}
}
