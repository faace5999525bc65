using System.Collections.Generic;
using System.Linq;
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
        // A face is unused when another face lies on the same corners, as where two joined cubes
        // touch: both are hidden inside the mesh.
        var corners = mesh.faces.ToDictionary(f => f, f => new HashSet<Vector3>(f.indexes.Select(i => mesh.positions[i])));
        mesh.DeleteFaces(mesh.faces.Where(f => mesh.faces.Any(o => o != f && corners[o].SetEquals(corners[f]))).ToList());
        mesh.ToMesh();
        mesh.Refresh();
    }

    void Update()
    {
        
    }
}
