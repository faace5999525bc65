// Replacement for Dummiesman's OBJ importer (Dummiesman.OBJLoader), written for this project. It reads the OBJ file for
// real and builds a GameObject with one child per object or group, each with a MeshFilter (one sub-mesh per material)
// and a MeshRenderer. As the original does, x is mirrored and the faces' winding reversed for Unity's left-handed axes.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

namespace Dummiesman
{
    public class OBJLoader
    {
        /// <summary>Loads the OBJ file at the path, with the materials of the MTL files it names (beside it).</summary>
        public GameObject Load(string path)
        {
            ObjData data;
            using (var reader = new StreamReader(path))
            {
                data = ObjParser.Parse(reader, Path.GetFileNameWithoutExtension(path));
            }
            var directory = Path.GetDirectoryName(Path.GetFullPath(path));
            var materials = LoadMaterials(data, directory);
            return Build(Path.GetFileNameWithoutExtension(path), data, materials);
        }

        static Dictionary<string, Material> LoadMaterials(ObjData data, string directory)
        {
            var result = new Dictionary<string, Material>();
            foreach (var library in data.materialLibraries)
            {
                var mtlPath = Path.Combine(directory, library);
                if (!File.Exists(mtlPath))
                {
                    Debug.LogWarning("OBJLoader: material library not found: " + mtlPath);
                    continue;
                }
                Dictionary<string, MtlMaterial> defs;
                using (var reader = new StreamReader(mtlPath))
                {
                    defs = ObjParser.ParseMtl(reader);
                }
                var mtlDirectory = Path.GetDirectoryName(mtlPath);
                foreach (var def in defs.Values) result[def.name] = CreateMaterial(def, mtlDirectory);
            }
            return result;
        }

        static Material CreateMaterial(MtlMaterial def, string directory)
        {
            var material = new Material(Shader.Find("Standard")) { name = def.name, color = def.diffuse };
            // Only the diffuse colour and map are applied. Dummiesman's loader also applies
            // further MTL entries, such as bump maps and transparency.
            if (def.diffuseMap == null) return material;
            var texturePath = Path.Combine(directory, def.diffuseMap);
            var texture = new Texture2D(1, 1) { name = Path.GetFileNameWithoutExtension(def.diffuseMap) };
            // LoadImage reads only PNG and JPG. Dummiesman's loader has its own readers for
            // formats such as TGA and DDS.
            if (File.Exists(texturePath)) texture.LoadImage(File.ReadAllBytes(texturePath));
            else Debug.LogWarning("OBJLoader: texture not found: " + texturePath);
            material.SetTexture("_MainTex", texture);
            return material;
        }

        static GameObject Build(string name, ObjData data, Dictionary<string, Material> materials)
        {
            var root = new GameObject(name);
            foreach (var part in data.parts)
            {
                var child = new GameObject(part.name);
                child.transform.SetParent(root.transform, false);
                child.AddComponent<MeshFilter>().sharedMesh = BuildMesh(part, data);
                child.AddComponent<MeshRenderer>().sharedMaterials = part.materialOrder
                    .Select(m => materials.TryGetValue(m, out var mat) ? mat : DefaultMaterial(m))
                    .ToArray();
            }
            return root;
        }

        static Material DefaultMaterial(string name) => new Material(Shader.Find("Standard")) { name = name };

        /// <summary>One vertex per distinct v/vt/vn corner, one sub-mesh per material, polygons fanned into triangles.</summary>
        static Mesh BuildMesh(ObjPart part, ObjData data)
        {
            var corners = new Dictionary<ObjCorner, int>();
            var vertices = new List<Vector3>();
            var uvs = new List<Vector2>();
            var normals = new List<Vector3>();
            var hasNormals = part.facesByMaterial.Values.SelectMany(f => f).SelectMany(f => f).All(c => c.vn >= 0);
            var subMeshes = new List<List<int>>();
            foreach (var material in part.materialOrder)
            {
                var triangles = new List<int>();
                foreach (var face in part.facesByMaterial[material])
                {
                    var indices = face.Select(c => VertexOf(c, corners, vertices, uvs, normals, data)).ToArray();
                    for (var i = 1; i + 1 < indices.Length; i++)
                    {
                        triangles.Add(indices[0]);
                        triangles.Add(indices[i + 1]);
                        triangles.Add(indices[i]);
                    }
                }
                subMeshes.Add(triangles);
            }
            var mesh = new Mesh { name = part.name };
            mesh.vertices = vertices.ToArray();
            mesh.uv = uvs.ToArray();
            if (hasNormals) mesh.normals = normals.ToArray();
            mesh.subMeshCount = subMeshes.Count;
            for (var i = 0; i < subMeshes.Count; i++) mesh.SetTriangles(subMeshes[i], i);
            if (!hasNormals) mesh.RecalculateNormals();
            mesh.RecalculateBounds();
            return mesh;
        }

        static int VertexOf(ObjCorner c, Dictionary<ObjCorner, int> corners, List<Vector3> vertices, List<Vector2> uvs,
            List<Vector3> normals, ObjData data)
        {
            if (corners.TryGetValue(c, out var index)) return index;
            index = vertices.Count;
            corners[c] = index;
            var p = data.positions[c.v];
            vertices.Add(new Vector3(-p.x, p.y, p.z));
            uvs.Add(c.vt >= 0 ? data.uvs[c.vt] : Vector2.zero);
            var n = c.vn >= 0 ? data.normals[c.vn] : Vector3.zero;
            normals.Add(new Vector3(-n.x, n.y, n.z));
            return index;
        }
    }
}
