/*
 * Builds a unit's body from voxel part data. CreateUnit instantiates the VEUnitView prefab from
 * Resources and, for each part with voxels, creates a parent object named after the part. It fills
 * that object with one cube or with the merged mesh from Combine, then hands it to SetPart.
 * Combine makes a cube for each voxel with an open side, deletes the faces shared with
 * neighbouring voxels, applies the palette material, merges the cubes and destroys the per-voxel
 * originals. GetFaceDirectionNumber turns a neighbour offset into the index of the face to remove.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.ProBuilder;
using UnityEngine.ProBuilder.MeshOperations;

public class VEUnitCreator
{
    public VEUnitView CreateUnit(VEPartVOs partVOs, ColorPalette palette, bool isRemoveVoxels = false)
    {
        Debug.Log("UnitCreating...");
        var unit = (Object.Instantiate(Resources.Load("VoxelEdit/VEUnitView")) as GameObject).GetComponent<VEUnitView>();
        partVOs.PartVOs.Values.ToList().ForEach(v =>
        {
            if (0 < v.voxelVOs.Count)
            {
                GameObject parent = new GameObject(v.partType.ToString());
                // 頂点数が1だけの場合はCombineを回さない
                if (v.voxelVOs.Count == 1)
                {
                    // A single voxel skips combining; the cube sits at its voxel's position with
                    // its palette material, as a combined voxel does.
                    var m = ShapeGenerator.CreateShape(ShapeType.Cube, PivotLocation.Center);
                    m.transform.position = v.voxelVOs[0].position;
                    m.SetMaterial(m.faces, palette.materials[v.voxelVOs[0].colorNumber]);
                    m.ToMesh(MeshTopology.Triangles);
                    m.Refresh(RefreshMask.All);
                    m.transform.SetParent(parent.transform);
                    Object.Destroy(m.GetComponent<ProBuilderMesh>());
                }
                else
                {
                    Combine(v, palette).ForEach(details =>
                {
                    details.transform.SetParent(parent.transform);
                    Object.Destroy(details.GetComponent<ProBuilderMesh>());
                });
                }
                // ユニットにVoxelの親のGameObjectのセット
                unit.SetPart(parent, v);
            }
            else
            {
                Debug.LogWarning("Skip empty part; " + v.partType.ToString());
            }
            // メッシュ再生成の場合はVoxelを削除
            if (isRemoveVoxels)
            {
                // With isRemoveVoxels, each voxel of the part is flagged removed after the mesh is
                // built, notifying even if the flag is already set.
                v.voxelVOs.ToList().ForEach(i => i.IsRemoved.SetValueAndForceNotify(true));
            }
        });
        return unit;
    }

    /// <summary>
    /// 面数を減らしたPartのメッシュを生成
    /// </summary>
    /// <returns></returns>
    private List<ProBuilderMesh> Combine(VEPartVO partVO, ColorPalette colorPalette)
    {
        var m_points = partVO.voxelVOs.Select(v => v.position).ToList();
        var m_colors = partVO.voxelVOs.Select(v => v.colorNumber).ToList();
        List<ProBuilderMesh> details = new List<ProBuilderMesh>();
        for (int i = 0; i < m_points.Count; i++)
        {
            var point = m_points[i];
            // 上下左右前後に面がない場合、その面を削除
            var pointsAround = m_points.Where(p2 => Vector3.Distance(point, p2) < 1.1f).Where(p2 => p2 != point).ToList();
            var faceNumbers = new List<int>();
            pointsAround.ForEach(n => faceNumbers.Add(GetFaceDirectionNumber(n - point)));
            // A voxel with all six neighbours is fully enclosed and gets no cube.
            if (faceNumbers.Count < 6)
            {
                var mesh = ShapeGenerator.CreateShape(ShapeType.Cube, PivotLocation.Center);
                mesh.transform.position = point;
                // Faces are deleted from the highest index down, so each deletion leaves the
                // smaller indices still pending unchanged.
                faceNumbers = faceNumbers.OrderByDescending(n => n).ToList();

                faceNumbers.ForEach(n =>
                {
                    DeleteElements.DeleteFace(mesh, mesh.faces[n]);
                });

                // colorNumber indexes palette.materials directly, so it must be within the
                // palette's range.
                var selectedMaterial = colorPalette.materials[m_colors[i]];
                mesh.SetMaterial(mesh.faces, selectedMaterial);
                mesh.ToMesh(MeshTopology.Triangles);
                mesh.Refresh(RefreshMask.All);

                details.Add(mesh);
            }
        }
        var combined = CombineMeshes.Combine(details);
        // Combineの元は削除し、Combine後のメッシュだけを返す
        details.ForEach(m => Object.Destroy(m.gameObject));
        return combined;
    }

    /// <summary>
    /// Each component is made absolute and rounded, and the largest axis wins, with ties going to
    /// x, then y. Example: offset (0,-1,0) gives x=0, y=1, z=0; max 1 equals y, and negative y
    /// returns 5. A zero vector returns 1, because max 0 equals x and 0 &lt;= 0.
    /// </summary>
    public int GetFaceDirectionNumber(Vector3 vector)
    {
        int x = Mathf.RoundToInt(Mathf.Abs(vector.x));
        int y = Mathf.RoundToInt(Mathf.Abs(vector.y));
        int z = Mathf.RoundToInt(Mathf.Abs(vector.z));
        int max = Mathf.Max(x, y, z);
        // 0:前、1:右、2:後、3:左、4:上、5:下
        int number = 0;
        if (max == x)
        {
            if (0f <= vector.x)
            {
                number = 1;
            }
            else
            {
                number = 3;
            }
        }
        else if (max == y)
        {
            if (0f <= vector.y)
            {
                number = 4;
            }
            else
            {
                number = 5;
            }
        }
        else if (max == z)
        {
            if (0f <= vector.z)
            {
                number = 0;
            }
            else
            {
                number = 2;
            }
        }
        return number;
    }
}
