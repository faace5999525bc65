using UnityEngine;

[RequireComponent(typeof(MeshFilter))]
[RequireComponent(typeof(MeshRenderer))]

public class MeshCombineExperiment : MonoBehaviour
{
    [SerializeField] Material material;

    void Start()
    {  // Find all children of the object with a mesh filter.
        MeshFilter[] meshFilters; 
                
        // The result includes this object's own MeshFilter. Its current mesh is combined too, and
        // the loop also deactivates this object.
        meshFilters = GetComponentsInChildren<MeshFilter>();

        // Combine meshes method.
        CombineInstance[] combine = new CombineInstance[meshFilters.Length];
        for ( int i = 0; i < meshFilters.Length; i++)
        {
            combine[i].mesh = meshFilters[i].sharedMesh;
            // Each child's placement relative to this object is baked into the combined vertices,
            // since this object's own transform places the combined mesh.
            combine[i].transform = transform.worldToLocalMatrix * meshFilters[i].transform.localToWorldMatrix;
            meshFilters[i].gameObject.SetActive( false );
        }
        transform.GetComponent<MeshFilter>().mesh = new Mesh();
        transform.GetComponent<MeshFilter>().mesh.CombineMeshes(combine);
        // This undoes the deactivation that the loop applied to this object.
        transform.gameObject.SetActive( true );
        transform.GetComponent<Renderer>().material = material;
    }
}
