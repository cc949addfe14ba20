/*
 * Scrolls a renderer's main texture every frame by a fixed offset, on X only unless bothXY also
 * moves it on Y.
 */
using UnityEngine;

public class Offset : MonoBehaviour {
	public MeshRenderer myMat;
    public bool bothXY;
    public float value=0.02f,valueY=0.02f;

	void  Update () {
        if (bothXY)
        {
        myMat.material.mainTextureOffset += new Vector2(value, valueY);
        }
        else
            myMat.material.mainTextureOffset += new Vector2(value, 0);
	}
   
}
