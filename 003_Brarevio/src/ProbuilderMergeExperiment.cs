/*
 * Start builds a 10×10×10 grid of 1000 ProBuilder cubes, each randomly given one of two materials.
 * It combines them, then deletes every face of the first cube in the list.
 */
using UnityEngine;
using UnityEngine.ProBuilder;
using System.Collections.Generic;
using UnityEngine.ProBuilder.MeshOperations;

public class ProbuilderMergeExperiment : MonoBehaviour
{
    [SerializeField] Material material1;
    [SerializeField] Material material2;

    void Start()
    {
        var meshes = new List<ProBuilderMesh>();
        for (int x = 0; x < 10; x++)
        {
            for (int y = 0; y < 10; y++)
            {
                for (int z = 0; z < 10; z++)
                {
                    var m = ShapeGenerator.CreateShape(ShapeType.Cube, PivotLocation.Center);
                    // Random.Range with int bounds excludes the upper bound, so this picks 0 or 1
                    // evenly.
                    m.GetComponent<Renderer>().material = (Random.Range(0, 2) == 0) ? material1 : material2;
                    m.transform.position = new Vector3(x, y, z);
                    meshes.Add(m);
                }
            }
        }
        CombineMeshes.Combine(meshes);
        meshes[0].DeleteFaces(meshes[0].faces);
    }

    void Update()
    {
        
    }
}
