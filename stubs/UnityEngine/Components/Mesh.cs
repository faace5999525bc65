// Stand-in for Unity's Mesh (vertex, normal, uv and sub-mesh triangle lists) and CombineInstance, written for this
// project. The class itself is declared in Assets.cs; these are the members the game and the stand-ins call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public partial class Mesh
    {
        Vector3[] vertexList = new Vector3[0];
        Vector3[] normalList = new Vector3[0];
        Vector2[] uvList = new Vector2[0];
        List<int[]> subMeshes = new List<int[]> { new int[0] };
        Bounds boundsValue;

        public Vector3[] vertices
        {
            get => (Vector3[]) vertexList.Clone();
            // This stub sets no limit on the vertex count, unlike Unity, whose default 16-bit
            // index format rejects meshes with more than 65535 vertices.
            set => vertexList = value == null ? new Vector3[0] : (Vector3[]) value.Clone();
        }

        public Vector3[] normals
        {
            get => (Vector3[]) normalList.Clone();
            set => normalList = value == null ? new Vector3[0] : (Vector3[]) value.Clone();
        }

        public Vector2[] uv
        {
            get => (Vector2[]) uvList.Clone();
            set => uvList = value == null ? new Vector2[0] : (Vector2[]) value.Clone();
        }

        public int subMeshCount
        {
            get => subMeshes.Count;
            set
            {
                if (value < 0) throw new ArgumentOutOfRangeException(nameof(value));
                while (subMeshes.Count < value) subMeshes.Add(new int[0]);
                if (subMeshes.Count > value) subMeshes.RemoveRange(value, subMeshes.Count - value);
            }
        }

        public void SetTriangles(int[] triangles, int submesh)
        {
            if (submesh < 0 || submesh >= subMeshes.Count) throw new ArgumentOutOfRangeException(nameof(submesh));
            subMeshes[submesh] = CheckedTriangles(triangles);
            RecalculateBounds();
        }

        public void SetTriangles(List<int> triangles, int submesh) => SetTriangles(triangles?.ToArray(), submesh);

        int[] CheckedTriangles(int[] value)
        {
            value ??= new int[0];
            if (value.Length % 3 != 0) throw new ArgumentException("The number of supplied triangle indices must be a multiple of 3.");
            if (value.Any(i => i < 0 || i >= vertexList.Length))
                throw new ArgumentException("Triangles reference out of bounds vertices.");
            return (int[]) value.Clone();
        }

        public void Clear()
        {
            vertexList = new Vector3[0];
            normalList = new Vector3[0];
            uvList = new Vector2[0];
            subMeshes = new List<int[]> { new int[0] };
            boundsValue = new Bounds();
        }

        /// <summary>The box around every vertex.</summary>
        public void RecalculateBounds()
        {
            if (vertexList.Length == 0)
            {
                boundsValue = new Bounds();
                return;
            }
            var b = new Bounds(vertexList[0], Vector3.zero);
            foreach (var v in vertexList) b.Encapsulate(v);
            boundsValue = b;
        }

        /// <summary>Each vertex gets the normalized sum of the (area-weighted) normals of the triangles using it.</summary>
        public void RecalculateNormals()
        {
            var sums = new Vector3[vertexList.Length];
            foreach (var tris in subMeshes)
            {
                for (var i = 0; i + 2 < tris.Length; i += 3)
                {
                    int a = tris[i], b = tris[i + 1], c = tris[i + 2];
                    var n = Vector3.Cross(vertexList[b] - vertexList[a], vertexList[c] - vertexList[a]);
                    sums[a] += n;
                    sums[b] += n;
                    sums[c] += n;
                }
            }
            normalList = sums.Select(s => s.normalized).ToArray();
        }

        /// <summary>
        /// Replaces this mesh with the given meshes, each placed by its matrix. With mergeSubMeshes the result has
        /// one sub-mesh; otherwise one per combine instance. A missing mesh is skipped with an error, as in Unity.
        /// </summary>
        public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes = true, bool useMatrices = true)
        {
            var verts = new List<Vector3>();
            var norms = new List<Vector3>();
            var uvs = new List<Vector2>();
            var subs = new List<List<int>>();
            foreach (var ci in combine)
            {
                if (ci.mesh == null)
                {
                    Debug.LogError("Combine mesh instance is null!");
                    continue;
                }
                var src = ci.mesh;
                var offset = verts.Count;
                var m = useMatrices ? ci.transform : Matrix4x4.identity;
                verts.AddRange(src.vertexList.Select(v => m.MultiplyPoint3x4(v)));
                if (src.normalList.Length == src.vertexList.Length) norms.AddRange(src.normalList.Select(n => m.MultiplyVector(n).normalized));
                else norms.AddRange(Enumerable.Repeat(Vector3.zero, src.vertexList.Length));
                if (src.uvList.Length == src.vertexList.Length) uvs.AddRange(src.uvList);
                else uvs.AddRange(Enumerable.Repeat(Vector2.zero, src.vertexList.Length));
                var index = Mathf.Clamp(ci.subMeshIndex, 0, src.subMeshes.Count - 1);
                var tris = src.subMeshes[index].Select(t => t + offset).ToList();
                if (mergeSubMeshes && subs.Count > 0) subs[0].AddRange(tris);
                else subs.Add(tris);
            }
            vertexList = verts.ToArray();
            normalList = norms.ToArray();
            uvList = uvs.ToArray();
            subMeshes = subs.Count == 0 ? new List<int[]> { new int[0] } : subs.Select(s => s.ToArray()).ToList();
            RecalculateBounds();
        }

        /// <summary>A copy holding the same lists, for MeshFilter.mesh.</summary>
        internal Mesh Copy(string copyName)
        {
            return new Mesh
            {
                name = copyName,
                vertexList = (Vector3[]) vertexList.Clone(),
                normalList = (Vector3[]) normalList.Clone(),
                uvList = (Vector2[]) uvList.Clone(),
                subMeshes = subMeshes.Select(s => (int[]) s.Clone()).ToList(),
                boundsValue = boundsValue
            };
        }
    }

    /// <summary>One mesh (and which of its sub-meshes) to combine, and where it goes.</summary>
    public struct CombineInstance
    {
        public Mesh mesh { get; set; }
        public int subMeshIndex { get; set; }
        public Matrix4x4 transform { get; set; }
    }

    public enum MeshTopology
    {
        Triangles = 0
    }
}
