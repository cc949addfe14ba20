/*
 * Merges every MeshFilter under this object, its own included, into one new mesh on its own
 * MeshFilter at start. Each part is first converted into this object's local space, so it keeps
 * its world placement.
 */
using UnityEngine;

[RequireComponent(typeof(MeshFilter))]
[RequireComponent(typeof(MeshRenderer))]
public class RalingMeshCombine : MonoBehaviour
{
    void Start()
    {
        MeshFilter[] meshFilters = GetComponentsInChildren<MeshFilter>();
        CombineInstance[] combine = new CombineInstance[meshFilters.Length];

        for (int i = 0; i < meshFilters.Length; i++)
        {
            combine[i].mesh = meshFilters[i].sharedMesh;
            combine[i].transform = transform.worldToLocalMatrix * meshFilters[i].transform.localToWorldMatrix;
            // Index 0 is this object's own filter, which GetComponentsInChildren returns first.
            // Its renderer stays on to draw the merged mesh, while the renderers of all other
            // parts are turned off.
            if (i > 0)
            {
                meshFilters[i].GetComponent<MeshRenderer>().enabled = false;
            }

        }
        transform.GetComponent<MeshFilter>().mesh = new Mesh();
        transform.GetComponent<MeshFilter>().mesh.CombineMeshes(combine);
        transform.gameObject.active = true;
    }
}
