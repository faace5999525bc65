/*
 * Builds a 6×6×6 block of unit cubes that shows only its outer shell. Start lists the 216 grid
 * points and finds each point's axis neighbours. GetFaceDirectionNumber maps each neighbour's
 * direction to a face index. Every point with fewer than six neighbours gets a ProBuilder cube,
 * with the touching faces deleted and a random material. The cubes are then combined, and the
 * source cube objects are destroyed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.ProBuilder;
using UnityEngine.ProBuilder.MeshOperations;
using System.Linq;

public class CHeckFaceNumbers : MonoBehaviour
{
    private List<Vector3> positions = new List<Vector3>();
    [SerializeField] List<Material> randomMaterials;
    void Start()
    {
        for (int x = 0; x < 6; x++)
        {
            for (int y = 0; y < 6; y++)
            {
                for (int z = 0; z < 6; z++)
                {
                    positions.Add(new Vector3(x, y, z));
                }
            }
        }

        var meshes = new List<ProBuilderMesh>();
        positions.ForEach(p => {
            // Only axis neighbours pass the 1.1 cut, because a diagonal step is at least √2 ≈ 1.41
            // away. The search tests every point against every point, 216 × 216 checks.
            var neighbors = positions.Where(p2 => Vector3.Distance(p, p2) < 1.1).Where(p2 => p2 != p).ToList();
            var faceNumbers = new List<int>();
            neighbors.ForEach(n => {
                faceNumbers.Add(GetFaceDirectionNumber(n - p));
            });
            // Interior points have six neighbours and get no cube. Corner (0,0,0) has three
            // neighbours, at +x, +y and +z, which give faces 1, 4 and 0.
            if (faceNumbers.Count < 6)
            {
                var mesh = ShapeGenerator.CreateShape(ShapeType.Cube, PivotLocation.Center);
                mesh.transform.position = p;
                // Deleting the highest index first keeps the lower indexes pointing at the same
                // faces.
                faceNumbers = faceNumbers.OrderByDescending(n => n).ToList();
                faceNumbers.ForEach(n => {
                    mesh.DeleteFace(mesh.faces[n]);
                });
                // The material list needs at least one entry for this index to succeed.
                mesh.SetMaterial(mesh.faces, randomMaterials[Random.Range(0, randomMaterials.Count)]);
                mesh.ToMesh();
                mesh.Refresh();
                meshes.Add(mesh);
            }
        
        });
        CombineMeshes.Combine(meshes);

        meshes.ForEach(m => {
            Destroy(m.gameObject);
        });
        
    }
    /// <summary>
    /// 0: Front, 1: Right, 2: Back, 3: Left, 4: Up, 5: Down
    /// </summary>
    public int GetFaceDirectionNumber(Vector3 vector)
    {
        // Ties between rounded magnitudes go to x, then y, then z, so a zero vector returns 1.
        var roundedX = Mathf.RoundToInt(Mathf.Abs(vector.x));
        var roundedY = Mathf.RoundToInt(Mathf.Abs(vector.y));
        var roundedZ = Mathf.RoundToInt(Mathf.Abs(vector.z));
        var max = Mathf.Max(roundedX, roundedY, roundedZ);
        var faceNumber = 0;
        if (max == roundedX)
        {
            if (0.0f <= vector.x)
            {
                faceNumber = 1;
            }
            else
            {
                faceNumber = 3;
            }
        }
        else if (max == roundedY)
        {
            if (0.0f <= vector.y)
            {
                faceNumber = 4;
            }
            else
            {
                faceNumber = 5;
            }
        }
        else
        {
            if (0.0f <= vector.z)
            {
                faceNumber = 0;
            }
            else
            {
                faceNumber = 2;
            }
        }

        return faceNumber;
    }
}
