/*
 * Replaces the meshes of a newly spawned BlueKiritan unit with .obj files and a .png texture from
 * one folder. Files, joints and each joint's child parts are all matched by the number after the
 * last hyphen in their names. Each matched part's mesh is imported under its joint, takes the old
 * part's world pose with a mirrored x scale, and the old part is destroyed. It stops early when
 * the folder holds no .obj or no .png.
 */
using Sirenix.OdinInspector;
using Sirenix.Serialization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

public class ObjReplaceExperiment : MonoBehaviour
{
    private string dir = @"C:\Program Files (x86)\Steam\userdata\123456789\YOUR_APP_ID\local\Mods\BlueKiritan";
    private string objExtension = ".obj";
    // Start is called before the first frame update
    void Start()
    {
        var blueKiritan = UnitType.BlueKiritan;
        var partTypes = ((UEPartType[])Enum.GetValues(typeof(UEPartType))).ToList();
        var files = Directory.GetFiles(dir).Where(f => f.EndsWith(objExtension)).ToList();
        var fileDic = new Dictionary<int, string>();
        files.ForEach(f =>
        {
            var key = ExtractPartNumber(Path.GetFileNameWithoutExtension(f));
            // Keeps keys from 0 to the part type count minus one, first file per key; e.g. "arm-3"
            // gives key 3.
            if (0 <= key && key < partTypes.Count)
                if (!fileDic.ContainsKey(key))
                            fileDic.Add(key, f);
        });
        if (files.Count == 0) return;
        var material = SingletonMonoBehaviour<PrefabHolder>.Instance.modedMaterials[UnitType.BlueKiritan];
        var texture = FindTexture(dir);
        if (texture == null) return;
        // The texture goes on the shared modded material that every imported part below uses.
        material.SetTexture("_MainTex", texture);
        var newUnit = SingletonMonoBehaviour<PrefabHolder>.Instance.Instantiate(blueKiritan, Vector3.zero, Quaternion.identity);
        var newUnitView = newUnit.GetComponentInChildren<UEUnitJointsView>();
        var jointDic = new Dictionary<int, GameObject>();
        // Main joints keep their part type number and options continue after the last, e.g. with
        // 10 part types the options get 10, 11 and so on.
        newUnitView.mainJoints.Select(kvp => kvp).ToList().ForEach(kvp => jointDic.Add((int)kvp.Key, kvp.Value));
        var optionJointCount = partTypes.Count;
        newUnitView.options.ForEach(o => jointDic.Add(optionJointCount++, o));
        var partDic = new Dictionary<int, GameObject>();
        jointDic.Select(kvp => kvp).ToList().ForEach(kvp =>
        {
            // The first direct child whose name ends in the joint's own number becomes that
            // joint's part.
            foreach (Transform t in kvp.Value.transform)
            {
                int key = ExtractPartNumber(t.name);
                if (key == kvp.Key)
                {
                    partDic.Add(key, t.gameObject);
                    break;
                }
            }

        });
        partDic.Select(kvp => kvp).ToList().ForEach(kvp =>
        {
            if (jointDic.ContainsKey(kvp.Key))
            {
                var file = "";
                // Option parts can match too, since the number is checked against every .obj file
                // in the folder.
                var newFiles = files.Where(f => ExtractPartNumber(Path.GetFileNameWithoutExtension(f)) == kvp.Key).ToList();
                if (0 < newFiles.Count)
                {
                    file = newFiles[0];
                }
                else
                {
                    // A part with no mesh file in the folder keeps its own mesh.
                    return;
                }
                var newPart = MyObjImporter.LoadObjFromFile(file, material);
                var joint = jointDic[kvp.Key];
                var part = kvp.Value;
                newPart.transform.SetParent(joint.transform);
                var pos = part.transform.position;
                var rot = part.transform.rotation;
                var scale = part.transform.localScale;
                // Negates x, e.g. a scale of (1, 1, 1) becomes (-1, 1, 1), mirroring the imported
                // mesh.
                scale.x *= -1;
                newPart.transform.position = pos;
                newPart.transform.rotation = rot;
                newPart.transform.localScale = scale;
                Destroy(part);
            }
        });
    }
    /// <summary>
    /// Parses the text after the last hyphen, e.g. "leg-12" gives 12, and a name without a hyphen
    /// is parsed whole; any parse failure logs a warning and returns -1.
    /// </summary>
    int ExtractPartNumber(string name)
    {
        var splited = name.Split('-');
        var str = splited.Last();
        var key = -1;
        try
        {
            key = int.Parse(str);
        }
        catch
        {
            Debug.LogWarning("Parse Error");
        }
        return key;
    }
    /// <summary>
    /// Reads bytes 16 to 23 as two big-endian 32-bit integers, the width and height in a PNG header
    /// (bytes 0, 0, 1, 0 give 256), and sizes the texture with them before LoadImage fills it.
    /// </summary>
    private static Texture2D ReadPng(string path)
    {
        byte[] bytes = ReadPngFile(path);

        int pos = 16;
        int posWidth = 0, posHeight = 0;
        for (int i = 0; i < 4; ++i)
            posWidth = posWidth * 256 + bytes[pos++];
        for (int i = 0; i < 4; ++i)
            posHeight = posHeight * 256 + bytes[pos++];

        Texture2D tex = new Texture2D(posWidth, posHeight);
        tex.LoadImage(bytes);

        return tex;
    }

    /// <summary>
    /// Reads the whole file into memory; closing the reader also closes the file stream.
    /// </summary>
    private static byte[] ReadPngFile(string path)
    {
        FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read);
        BinaryReader bin = new BinaryReader(fileStream);
        byte[] values = bin.ReadBytes((int)bin.BaseStream.Length);

        bin.Close();

        return values;
    }

    /// <summary>
    /// Takes whichever .png the directory listing returns first, or null when there is none.
    /// </summary>
    private static Texture2D FindTexture(string dir)
    {
        var textures = Directory.GetFiles(dir)
            .Where(p => p.EndsWith(".png"))
            .ToList();
        if (textures.Count == 0)
            return null;
        return ReadPng(textures[0]);
    }
}
