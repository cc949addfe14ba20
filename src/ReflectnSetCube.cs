using UnityEngine;

public class ReflectnSetCube : MonoBehaviour
{

	// Use this for initialization
	public Cubemap cubeRefl;
	GameObject carBody;

	void Start()
	{

	}
}
