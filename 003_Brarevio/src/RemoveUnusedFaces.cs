using UnityEngine;
using UnityEngine.ProBuilder;
using UnityEngine.ProBuilder.MeshOperations;

public class RemoveUnusedFaces : MonoBehaviour
{
    void Start()
    {
        // Requires a ProBuilderMesh on the same object. ToMesh and Refresh must follow the
        // deletion to rebuild the rendered mesh.
        var mesh = GetComponent<ProBuilderMesh>();
        mesh.DeleteFaces(mesh.faces);
        mesh.ToMesh();
        mesh.Refresh();
    }

    void Update()
    {
        
    }
}
