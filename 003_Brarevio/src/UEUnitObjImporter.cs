/*
 * Helpers for loading unit parts from OBJ files: they build a full path from a directory and a
 * name without extension, make a plain opaque Standard material from a loaded model's texture,
 * read a part type from the file name, and map each part type to the part it hangs from. The
 * default and mod directories are resolved when the importer is created.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Dummiesman;

public class UEUnitObjImporter
{
    private string defaultDir = MySteamUtil.GetDirectory(DataDirectory.UnitVoxelDefault);
    private string modDir = MySteamUtil.GetDirectory(DataDirectory.UnitVoxelMods);
    private string objExtension = ".obj";

    private Material FindMaterial(string dir, UnitType unitType, string objPath)
    {
        // The model is loaded only to reach its texture; the model and its material are destroyed
        // after the copy, and Unity's Destroy takes effect at the end of the frame.
        var baseObject = new OBJLoader().Load(this.GetFullPath(dir, objPath));
        var orgMaterial = baseObject.GetComponentInChildren<Renderer>().sharedMaterial;
        var texture = orgMaterial.GetTexture("_MainTex");

        var material = new Material(Shader.Find("Standard"));
        material.SetTexture("_MainTex", texture);
        material.SetFloat("_Mode", 0f);  // Opaque
        // Gloss, specular highlights and reflections are turned off so the surface has no shine.
        material.SetFloat("_Glossiness", 0f);
        material.SetFloat("_SpecularHighlights", 0f);
        material.SetFloat("_GlossyReflections", 0f);

        GameObject.Destroy(orgMaterial);
        GameObject.Destroy(baseObject);

        return material;
    }

    private MVPartType FindPartType(string objPath)
    {
        var partTypes = Enum.GetValues(typeof(MVPartType)).Cast<MVPartType>().ToList();

        var fileName = Path.GetFileNameWithoutExtension(objPath);
        var words = fileName.Split('-').ToList();

        // File-name words split at '-' are matched against enum names, so "Unit-ArmL-2" gives
        // ArmL; with no match, FirstOrDefault returns the enum's zero value.
        return partTypes.Where(type => words.Contains(type.ToString()))
                .FirstOrDefault();
    }

    private MVPartType FindParentPartType(MVPartType partType)
    {
        // Head, Chest and Hips hang from Spine, Spine hangs from Base, the arms from Chest and the
        // legs from Hips; any other type logs an error and falls back to Spine.
        switch (partType)
        {
            case MVPartType.Spine: return MVPartType.Base;
            case MVPartType.Head: return MVPartType.Spine;
            case MVPartType.ArmL: return MVPartType.Chest;
            case MVPartType.ArmR: return MVPartType.Chest;
            case MVPartType.LegL: return MVPartType.Hips;
            case MVPartType.LegR: return MVPartType.Hips;
            case MVPartType.Chest: return MVPartType.Spine;
            case MVPartType.Hips: return MVPartType.Spine;
            default: Debug.LogError("UnexpectedCase"); return MVPartType.Spine;
        }
    }

    private string GetFullPath(string dir, string fileName)
    {
        // Callers pass names without the extension, so dir "A" and name "Head" give "A/Head.obj".
        return dir + "/" + fileName + objExtension;
    }
}
