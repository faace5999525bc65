// Part of the replacement for Dummiesman's OBJ importer (Dummiesman), written for this project: the OBJ and MTL text
// parsers. They know nothing of Unity objects; OBJLoader builds those from what they read.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

namespace Dummiesman
{
    /// <summary>One corner of a face: indices (0-based) into the file's v, vt and vn lists; -1 when absent.</summary>
    internal struct ObjCorner
    {
        public int v;
        public int vt;
        public int vn;
    }

    /// <summary>An object or group of the file, with its faces sorted by the material named before them.</summary>
    internal sealed class ObjPart
    {
        public string name;
        public readonly List<string> materialOrder = new List<string>();
        public readonly Dictionary<string, List<ObjCorner[]>> facesByMaterial = new Dictionary<string, List<ObjCorner[]>>();

        public void AddFace(string material, ObjCorner[] face)
        {
            if (!facesByMaterial.TryGetValue(material, out var list))
            {
                facesByMaterial[material] = list = new List<ObjCorner[]>();
                materialOrder.Add(material);
            }
            list.Add(face);
        }

        public bool IsEmpty => facesByMaterial.Count == 0;
    }

    /// <summary>What an OBJ file holds: the shared vertex lists, the parts and the material libraries it names.</summary>
    internal sealed class ObjData
    {
        public readonly List<Vector3> positions = new List<Vector3>();
        public readonly List<Vector2> uvs = new List<Vector2>();
        public readonly List<Vector3> normals = new List<Vector3>();
        public readonly List<ObjPart> parts = new List<ObjPart>();
        public readonly List<string> materialLibraries = new List<string>();
    }

    /// <summary>A material of an MTL file: its diffuse colour and the diffuse texture file, if any.</summary>
    internal sealed class MtlMaterial
    {
        public string name;
        public Color diffuse = Color.white;
        public float dissolve = 1f;
        public string diffuseMap;
    }

    internal static class ObjParser
    {
        public const string DefaultMaterial = "default";

        public static ObjData Parse(TextReader reader, string defaultName)
        {
            var data = new ObjData();
            var material = DefaultMaterial;
            ObjPart part = null;
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                var words = Words(line);
                if (words.Length == 0) continue;
                switch (words[0])
                {
                    case "v":
                        data.positions.Add(new Vector3(Float(words, 1), Float(words, 2), Float(words, 3)));
                        break;
                    case "vt":
                        data.uvs.Add(new Vector2(Float(words, 1), Float(words, 2)));
                        break;
                    case "vn":
                        data.normals.Add(new Vector3(Float(words, 1), Float(words, 2), Float(words, 3)));
                        break;
                    case "o":
                    case "g":
                        part = StartPart(data, part, words.Length > 1 ? string.Join(" ", words, 1, words.Length - 1) : defaultName);
                        break;
                    case "usemtl":
                        material = words.Length > 1 ? string.Join(" ", words, 1, words.Length - 1) : DefaultMaterial;
                        break;
                    case "mtllib":
                        if (words.Length > 1) data.materialLibraries.Add(string.Join(" ", words, 1, words.Length - 1));
                        break;
                    case "f":
                        if (words.Length < 4) break;
                        var face = new ObjCorner[words.Length - 1];
                        for (var i = 1; i < words.Length; i++) face[i - 1] = Corner(words[i], data);
                        if (part == null) part = StartPart(data, null, defaultName);
                        part.AddFace(material, face);
                        break;
                }
            }
            data.parts.RemoveAll(p => p.IsEmpty);
            return data;
        }

        /// <summary>Starts a new part, replacing the current one when that has no faces yet (an "o" followed by a "g").</summary>
        static ObjPart StartPart(ObjData data, ObjPart current, string name)
        {
            if (current != null && current.IsEmpty)
            {
                current.name = name;
                return current;
            }
            var part = new ObjPart { name = name };
            data.parts.Add(part);
            return part;
        }

        /// <summary>Reads "v", "v/vt", "v//vn" or "v/vt/vn"; negative indices count back from the last one read.</summary>
        static ObjCorner Corner(string word, ObjData data)
        {
            var pieces = word.Split('/');
            return new ObjCorner
            {
                v = Index(pieces, 0, data.positions.Count),
                vt = Index(pieces, 1, data.uvs.Count),
                vn = Index(pieces, 2, data.normals.Count)
            };
        }

        static int Index(string[] pieces, int at, int count)
        {
            if (pieces.Length <= at || pieces[at].Length == 0) return -1;
            var i = int.Parse(pieces[at], CultureInfo.InvariantCulture);
            var index = i < 0 ? count + i : i - 1;
            if (index < 0 || index >= count) throw new FormatException("OBJ index " + i + " is out of range.");
            return index;
        }

        /// <summary>
        /// Only the newmtl, Kd, d and map_Kd statements are read, and any other statement is
        /// skipped. Dummiesman's own MTL loader also reads entries such as Ks, Ns and map_Bump, so
        /// specular colour, shininess and normal maps from those entries are lost here.
        /// </summary>
        public static Dictionary<string, MtlMaterial> ParseMtl(TextReader reader)
        {
            var result = new Dictionary<string, MtlMaterial>();
            MtlMaterial current = null;
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                var words = Words(line);
                if (words.Length == 0) continue;
                var rest = words.Length > 1 ? string.Join(" ", words, 1, words.Length - 1) : "";
                switch (words[0])
                {
                    case "newmtl":
                        current = new MtlMaterial { name = rest };
                        result[rest] = current;
                        break;
                    case "Kd" when current != null:
                        current.diffuse = new Color(Float(words, 1), Float(words, 2), Float(words, 3), current.dissolve);
                        break;
                    case "d" when current != null:
                        current.dissolve = Float(words, 1);
                        current.diffuse.a = current.dissolve;
                        break;
                    case "map_Kd" when current != null:
                        current.diffuseMap = words[words.Length - 1];
                        break;
                }
            }
            return result;
        }

        static string[] Words(string line)
        {
            var hash = line.IndexOf('#');
            if (hash >= 0) line = line.Substring(0, hash);
            return line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        }

        static float Float(string[] words, int at) =>
            words.Length > at ? float.Parse(words[at], NumberStyles.Float, CultureInfo.InvariantCulture) : 0f;
    }
}
