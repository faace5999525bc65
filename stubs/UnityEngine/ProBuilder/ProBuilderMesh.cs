// Stand-in for ProBuilder's UnityEngine.ProBuilder (ProBuilderMesh, Face, ShapeGenerator), written for this project.
// A ProBuilder mesh is a list of vertex positions and a list of faces (triangles indexing the positions, with a
// sub-mesh, i.e. material, each); ToMesh writes them into the MeshFilter's mesh.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace UnityEngine.ProBuilder
{
    [RequireComponent(typeof(MeshFilter), typeof(MeshRenderer))]
    public sealed partial class ProBuilderMesh : MonoBehaviour
    {
        [SerializeField] internal List<Vector3> positionList = new List<Vector3>();
        [SerializeField] internal List<Face> faceList = new List<Face>();

        public IList<Vector3> positions => new ReadOnlyCollection<Vector3>(positionList);

        public IList<Face> faces => new ReadOnlyCollection<Face>(faceList);

        /// <summary>Gives the faces the material: its slot in the renderer's materials, added if missing.</summary>
        public void SetMaterial(IEnumerable<Face> faces, Material material)
        {
            var renderer = GetComponent<MeshRenderer>();
            var materials = renderer.sharedMaterials.ToList();
            var index = materials.IndexOf(material);
            if (index < 0)
            {
                materials.Add(material);
                index = materials.Count - 1;
                renderer.sharedMaterials = materials.ToArray();
            }
            foreach (var face in faces) face.submeshIndex = index;
        }

        /// <summary>
        /// Writes the positions and faces into the MeshFilter's mesh, one sub-mesh per material in use; materials no
        /// face uses are dropped from the renderer.
        /// </summary>
        public void ToMesh(MeshTopology preferredTopology = MeshTopology.Triangles)
        {
            var renderer = GetComponent<MeshRenderer>();
            var materials = renderer.sharedMaterials;
            var used = faceList.Select(f => f.submeshIndex).Distinct().OrderBy(i => i).ToList();
            var remap = new Dictionary<int, int>();
            for (var i = 0; i < used.Count; i++) remap[used[i]] = i;
            foreach (var face in faceList) face.submeshIndex = remap[face.submeshIndex];
            renderer.sharedMaterials = used.Select(i => i < materials.Length ? materials[i] : null).ToArray();

            var filter = GetComponent<MeshFilter>();
            var mesh = filter.sharedMesh;
            if (mesh == null)
            {
                mesh = new Mesh { name = "pb_Mesh" + GetInstanceID() };
                filter.sharedMesh = mesh;
            }
            mesh.Clear();
            mesh.vertices = positionList.ToArray();
            mesh.subMeshCount = Math.Max(1, used.Count);
            for (var i = 0; i < used.Count; i++)
            {
                mesh.SetTriangles(faceList.Where(f => f.submeshIndex == i).SelectMany(f => f.indexes).ToArray(), i);
            }
        }

        /// <summary>Recomputes what the mask names from the mesh ToMesh wrote: normals and bounds.</summary>
        public void Refresh(RefreshMask mask = RefreshMask.All)
        {
            var mesh = GetComponent<MeshFilter>().sharedMesh;
            if (mesh == null) return;
            if ((mask & RefreshMask.Normals) != 0) mesh.RecalculateNormals();
            mesh.RecalculateBounds();
        }

        internal void SetGeometry(IEnumerable<Vector3> newPositions, IEnumerable<Face> newFaces)
        {
            positionList = newPositions.ToList();
            faceList = newFaces.ToList();
        }
    }

    /// <summary>A polygon of a ProBuilder mesh, as triangles indexing the mesh's positions.</summary>
    [Serializable]
    public sealed class Face
    {
        [SerializeField] int[] indexList = new int[0];

        Face() { }

        public Face(IEnumerable<int> indexes)
        {
            indexList = indexes.ToArray();
            if (indexList.Length % 3 != 0) throw new ArgumentException("A face's indexes must be whole triangles.");
        }

        public ReadOnlyCollection<int> indexes => new ReadOnlyCollection<int>(indexList);

        /// <summary>The sub-mesh (material slot) the face belongs to.</summary>
        [field: SerializeField] public int submeshIndex { get; set; }

        internal void Remap(Func<int, int> map) => indexList = indexList.Select(map).ToArray();
    }

    [Flags]
    public enum RefreshMask
    {
        UV = 1,
        Colors = 2,
        Normals = 4,
        Tangents = 8,
        Collisions = 16,
        All = UV | Colors | Normals | Tangents | Collisions
    }

    public enum ShapeType
    {
        Cube
    }

    public enum PivotLocation
    {
        Center,
        FirstVertex
    }

    public static class ShapeGenerator
    {
        static Material defaultMaterial;

        /// <summary>
        /// A new GameObject with a ProBuilder mesh of the shape, built and written to its mesh. The cube is 1 unit
        /// with its faces in this order: front (+z), right (+x), back (-z), left (-x), top (+y), bottom (-y).
        /// </summary>
        public static ProBuilderMesh CreateShape(ShapeType shape, PivotLocation pivotType = PivotLocation.Center)
        {
            var go = new GameObject(shape.ToString());
            var pb = go.AddComponent<ProBuilderMesh>();
            defaultMaterial ??= new Material(Shader.Find("ProBuilder/Standard Vertex Color")) { name = "ProBuilderDefault" };
            go.GetComponent<MeshRenderer>().sharedMaterial = defaultMaterial;
            BuildCube(pb);
            if (pivotType == PivotLocation.FirstVertex && pb.positionList.Count > 0)
            {
                var first = pb.positionList[0];
                pb.positionList = pb.positionList.Select(p => p - first).ToList();
            }
            pb.ToMesh();
            pb.Refresh();
            return pb;
        }

        static void BuildCube(ProBuilderMesh pb)
        {
            var normals = new[] { Vector3.forward, Vector3.right, Vector3.back, Vector3.left, Vector3.up, Vector3.down };
            var positions = new List<Vector3>();
            var faces = new List<Face>();
            foreach (var n in normals)
            {
                // Two axes across the face; the corners go round the quad.
                var u = Mathf.Abs(n.y) > 0.5f ? Vector3.right : Vector3.Cross(Vector3.up, n);
                var v = Vector3.Cross(n, u);
                var c = n * 0.5f;
                var start = positions.Count;
                positions.Add(c - u * 0.5f - v * 0.5f);
                positions.Add(c + u * 0.5f - v * 0.5f);
                positions.Add(c - u * 0.5f + v * 0.5f);
                positions.Add(c + u * 0.5f + v * 0.5f);
                // Wound so that Cross(b - a, c - a) points out of the cube, Unity's front-face convention.
                var tris = new[] { 0, 1, 2, 1, 3, 2 };
                var a = positions[start + tris[0]];
                var b = positions[start + tris[1]];
                var d = positions[start + tris[2]];
                if (Vector3.Dot(Vector3.Cross(b - a, d - a), n) < 0) tris = new[] { 0, 2, 1, 1, 2, 3 };
                faces.Add(new Face(tris.Select(i => i + start)));
            }
            pb.SetGeometry(positions, faces);
        }
    }
}
