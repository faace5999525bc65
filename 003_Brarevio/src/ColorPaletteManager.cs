/*
 * Saves and loads per-unit colour palettes and also holds a routine that mirrors a voxel part.
 * ColorPaletteIOManager looks for a JSON file named after the unit type in the local Steam data
 * directory. When that file is missing, it falls back to the built-in asset.
 * ColorPaletteSaveData.To turns the stored colours into a ColorPalette of Standard-shader
 * materials, and From turns a palette back into colours for saving. ColorPaletteExperiment's Start
 * loads an Option4 part, mirrors it and saves it as Option5.
 */
using Sirenix.OdinInspector;
using Sirenix.Serialization;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

public class ColorPaletteExperiment : MonoBehaviour
{
    void Start()
    {
        VEPartVO vo = new VEPartVO()
        {
            partType = VEPartType.Option4
        };

        new VEPartVOIOManager().LoadSteamLocalOrBuiltIn(UnitType.BlueKiritan, vo);
        // Flips each voxel across the YZ plane by negating x, so (2, 1, 0) becomes (-2, 1, 0). The
        // positions are collected first and then written back by index, so the voxel list must
        // keep its order between the two loops.
        var mirroredPositions = vo.voxelVOs.Select(v =>
        {
            var pos = v.position;
            pos.x = -pos.x;
            return pos;
        }).ToList();
        for (int i = 0; i < vo.voxelVOs.Count; i++)
        {
            vo.voxelVOs[i].position = mirroredPositions[i];
        }

        vo.partType = VEPartType.Option5;
        new VEPartVOIOManager().SaveSteamLocal(UnitType.BlueKiritan, vo);
    }

    void Old()
    {
        List<Material> mats = new List<Material>();
        for (int i = 0; i < 16; i++)
        {
            Material c = new Material(Shader.Find("Standard"));
            c.color = Color.black;
            mats.Add(c);
        }

        // Saves one palette for each UnitType value, and every palette holds the same list of 16
        // black materials.
        Enum.GetValues(typeof(UnitType)).Cast<UnitType>().ToList().ForEach(t =>
        {
            ColorPalette palette = new ColorPalette()
            {
                unitType = t,
                materials = mats
            };
            new ColorPaletteIOManager().SaveSteamLocal(palette);
        });
    }
}

public class ColorPaletteIOManager : MySteamFileIOManager<ColorPaletteSaveData>
{

    protected override string GetSteamTargetDir()
    {
        return MySteamUtil.GetDirectory(DataDirectory.ColorPalette);
    }

    /// <summary>
    /// 内蔵のファイルパス
    /// </summary>
    private string GetBuiltInFilePath(UnitType unitType)
    {
        return "ColorPalette/" + unitType.ToString();
    }

    /// <summary>
    /// SteamWorkshopのファイルパス
    /// </summary>
    private string GetSteamFilePath(ColorPalette palette)
    {
        return GetSteamTargetDir() + "/" + palette.unitType.ToString() + ".txt";
    }

    public void LoadSubscribedItem()
    {

    }

    public ColorPalette LoadSteamLocalOrBuiltIn(ColorPalette palette)
    {
        // Creates the local palette directory if it is missing, before the file check.
        System.IO.DirectoryInfo di = new DirectoryInfo(GetSteamTargetDir());
        if (!di.Exists)
        {
            di.Create();
        }

        string filePath = GetSteamFilePath(palette);

        //WorkShopのアイテムの場所にファイルがあるか
        FileInfo f = new FileInfo(filePath);
        // When there is no local file for this unit type, the built-in asset at
        // ColorPalette/<UnitType> is used instead.
        if (!f.Exists)
        {
            return LoadBuiltIn(GetBuiltInFilePath(palette.unitType)).To();
        }

        using (StreamReader sr = new System.IO.StreamReader(filePath))
        {
            string result = sr.ReadToEnd();
            return JsonUtility.FromJson<ColorPaletteSaveData>(result).To();
        }
    }

    public void SaveSteamLocal(ColorPalette palette)
    {
        SaveSteamLocal(ColorPaletteSaveData.From(palette), GetSteamFilePath(palette), "");
    }

    public void UploadToWorkshop()
    {

    }
}

[Serializable]
public class ColorPaletteSaveData : SavableObject
{
    public UnitType unitType;
    public List<Color> colors;

    /// <summary>
    /// Defaults to 16 colours: a white, red, green, blue sequence repeated four times.
    /// </summary>
    private ColorPaletteSaveData() //デシリアライズ用
    {
        colors = new List<Color>()
        {
            Color.white,Color.red,Color.green,Color.blue,
            Color.white,Color.red,Color.green,Color.blue,
            Color.white,Color.red,Color.green,Color.blue,
            Color.white,Color.red,Color.green,Color.blue,
        };
    }

    public static ColorPaletteSaveData From(ColorPalette colorPalette)
    {
        // Logs every material colour. The saved colours keep the same order as the materials.
        colorPalette.materials.Select(m => m.color).ToList().ForEach(c =>
        {
            Debug.Log(c);
        });

        return new ColorPaletteSaveData()
        {
            unitType = colorPalette.unitType,
            colors = colorPalette.materials.Select(m => m.color).ToList()
        };
    }

    public ColorPalette To()
    {
        ColorPalette palette = new ColorPalette();
        palette.unitType = unitType;
        // Builds one new material per stored colour in list order, so a 16-colour file yields 16
        // materials.
        colors.ForEach(c =>
        {
            palette.materials.Add(CreateMaterial(c));
        });
        return palette;
    }

    Material CreateMaterial(Color color)
    {
        // Sets smoothness, specular highlights and glossy reflections to zero on a Standard-shader
        // material, so only the given colour remains.
        Material mat = new Material(Shader.Find("Standard"));
        mat.SetFloat("_Glossiness", 0);
        mat.SetFloat("_SpecularHighlights", 0);
        mat.SetFloat("_GlossyReflections", 0);
        mat.SetColor("_Color", color);

        return mat;
    }
}
