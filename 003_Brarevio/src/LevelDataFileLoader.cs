/*
 * Reads and writes a level as JSON in LevelData.txt under a directory, or reads it from a
 * Resources text asset of the same base name. When nothing is found, both loads return a new
 * LevelData with gameMode None instead of null.
 */
using System.IO;
using UnityEngine;
using System.Linq;

public class LevelDataFileLoader
{
  private static readonly string FILE_NAME = "LevelData";

  public LevelData Load(string directory)
  {
    var path = directory + "/" + FILE_NAME + ".txt";
    var info = new FileInfo(path);

    if (info.Exists)
    {
      using (var streamReader = new StreamReader(path))
      {
        return JsonUtility.FromJson<LevelData>(streamReader.ReadToEnd());
      }
    }
    else
    {
      Debug.Log("No saved data: " + directory);
      return new LevelData()
      {
        gameMode = GameMode.None
      };
    }
  }

  public bool HasImage(string directory)
  {
    return true;
  }

  public LevelData LoadFromResources(string directory)
  {
    // Resources.Load takes a path without extension, so .txt is not appended here.
    var text = Resources.Load<TextAsset>(directory + "/" + FILE_NAME);

    if (text != null)
    {
      return JsonUtility.FromJson<LevelData>(text.ToString());
    }
    else
    {
      Debug.Log("No saved data: " + directory);
      return new LevelData()
      {
        gameMode = GameMode.None
      };
    }
  }

  public void Save(string directory, LevelData levelData)
  {
    var info = new DirectoryInfo(directory);

    if (!info.Exists)
    {
      info.Create();
    }

    // The directory is created even when levelData is null, because that check comes after.
    if (levelData == null)
    {
      Debug.LogError("Data is empty");
      return;
    }

    var filePath = directory + "/" + FILE_NAME + ".txt";
    // false overwrites any existing file instead of appending.
    var streamWriter = new StreamWriter(filePath, false);

    // Before serializing, the level's own terrain lists are replaced with only the entries for
    // which MyUtility.IsUnitEditableTerrainType is false. The passed object is changed, not only
    // the file.
    var terrainVOsExceptUnitTerrains = levelData.ToTerrainVOs()
      .Where(t => !MyUtility.IsUnitEditableTerrainType(t.type)).ToList();
    levelData.terrainPositions = terrainVOsExceptUnitTerrains.Select(t => t.position).ToList();
    levelData.terrainTypes = terrainVOsExceptUnitTerrains.Select(t => t.type).ToList();

    streamWriter.WriteLine(JsonUtility.ToJson(levelData));
    streamWriter.Flush();
    streamWriter.Close();

    Debug.Log("Saved LevelEditData: " + filePath);
  }
}
