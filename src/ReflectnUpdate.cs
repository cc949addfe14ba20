/*
 * Re-renders this object's ReflectionProbe while its parent's Rigidbody moves. It needs a parent
 * with a Rigidbody.
 */
using UnityEngine;
using System.Collections;

public class ReflectnUpdate : MonoBehaviour
{
    public float timer;
    bool reflected;
    ReflectionProbe reflProbe;
    // Use this for initialization
    void Start ()
    {
        reflProbe = GetComponent<ReflectionProbe>();
        StartCoroutine(RefreshProbe());
    }

    IEnumerator RefreshProbe()
    {
			while(true)
			{
				// A stationary parent is checked again every frame. Any nonzero velocity renders
				// once and then pauses for five seconds.
				if(transform.parent.gameObject.GetComponent<Rigidbody>().velocity == Vector3.zero)
				{
					yield return null;
				}
				else
				{
					reflProbe.RenderProbe();
					yield return new WaitForSeconds(5F);
				}
			}

    }
}
