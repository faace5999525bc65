// Stand-in for ProBuilder's UnityEngine.ProBuilder.MeshOperations (DeleteElements, CombineMeshes), written for this
// project. The operations change the vertex and face lists; ToMesh and Refresh write the result to the mesh.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.ProBuilder.MeshOperations
{
    public static class DeleteElements
    {
        public static int[] DeleteFace(this ProBuilderMesh mesh, Face face) => DeleteFaces(mesh, new[] { face });

        /// <summary>
        /// Removes the faces and the vertices only they used; the other faces are re-indexed. Returns the removed
        /// vertex indices, ascending.
        /// </summary>
        public static int[] DeleteFaces(this ProBuilderMesh mesh, IEnumerable<Face> faces)
        {
            var doomed = new HashSet<Face>(faces);
            var kept = mesh.faceList.Where(f => !doomed.Contains(f)).ToList();
            var used = new HashSet<int>(kept.SelectMany(f => f.indexes));
            var removed = Enumerable.Range(0, mesh.positionList.Count).Where(i => !used.Contains(i)).ToArray();
            var remap = new int[mesh.positionList.Count];
            var positions = new List<Vector3>();
            for (var i = 0; i < mesh.positionList.Count; i++)
            {
                if (!used.Contains(i))
                {
                    remap[i] = -1;
                    continue;
                }
                remap[i] = positions.Count;
                positions.Add(mesh.positionList[i]);
            }
            foreach (var face in kept) face.Remap(i => remap[i]);
            mesh.SetGeometry(positions, kept);
            return removed;
        }
    }

    public static class CombineMeshes
    {
        /// <summary>ProBuilder keeps a mesh's vertex count within what a 16-bit index buffer holds.</summary>
        const int MaxVertexCount = ushort.MaxValue;

        /// <summary>
        /// Merges the meshes into as few new ProBuilder meshes as the vertex limit allows. Each new mesh is on a new
        /// GameObject at the origin, with the sources' vertices in world space and their faces keeping their
        /// materials. The sources are left as they are.
        /// </summary>
        public static List<ProBuilderMesh> Combine(IEnumerable<ProBuilderMesh> meshes)
        {
            if (meshes == null) throw new ArgumentNullException(nameof(meshes));
            var sources = meshes.Where(m => m != null).ToList();
            var results = new List<ProBuilderMesh>();
            var batch = new List<ProBuilderMesh>();
            var count = 0;
            foreach (var m in sources)
            {
                if (batch.Count > 0 && count + m.positionList.Count > MaxVertexCount)
                {
                    results.Add(Merge(batch));
                    batch.Clear();
                    count = 0;
                }
                batch.Add(m);
                count += m.positionList.Count;
            }
            if (batch.Count > 0) results.Add(Merge(batch));
            return results;
        }

        static ProBuilderMesh Merge(List<ProBuilderMesh> batch)
        {
            var target = new GameObject("Combined Mesh").AddComponent<ProBuilderMesh>();
            var materials = new List<Material>();
            var positions = new List<Vector3>();
            var faces = new List<Face>();
            foreach (var source in batch)
            {
                var offset = positions.Count;
                var t = source.transform;
                positions.AddRange(source.positionList.Select(p => t.TransformPoint(p)));
                var sourceMaterials = source.GetComponent<MeshRenderer>()?.sharedMaterials ?? new Material[0];
                foreach (var face in source.faceList)
                {
                    var material = face.submeshIndex < sourceMaterials.Length ? sourceMaterials[face.submeshIndex] : null;
                    var slot = materials.IndexOf(material);
                    if (slot < 0)
                    {
                        materials.Add(material);
                        slot = materials.Count - 1;
                    }
                    faces.Add(new Face(face.indexes.Select(i => i + offset)) { submeshIndex = slot });
                }
            }
            target.GetComponent<MeshRenderer>().sharedMaterials = materials.ToArray();
            target.SetGeometry(positions, faces);
            target.ToMesh();
            target.Refresh();
            return target;
        }
    }
}
