/*
 * Base class that reads and writes one savable type as JSON with Unity's JsonUtility. Subclasses
 * supply the folder through GetSteamTargetDir. A load prefers a file at the given local path and
 * falls back to a TextAsset under Resources. A save makes sure the folder exists before writing.
 */
using UnityEngine;
using System.IO;
using Steamworks;

public abstract class MySteamFileIOManager<T> where T : SavableObject
{
    protected T LoadBuiltIn(string builtInFilePath)
    {
        TextAsset textAsset = Resources.Load<TextAsset>(builtInFilePath);

        if (textAsset != null)
        {
            // Unity標準のJsonデータ型を使用してデータ変換
            return JsonUtility.FromJson<T>(textAsset.ToString());
        }
        else
        {
            Debug.LogWarning("No saved data: " + builtInFilePath);
            // Missing data gives default(T), which is null when T is a class, so callers need to
            // check the result.
            return default(T);
        }
    }


    protected void LoadSubscribedItem()
    {
    }

    protected T LoadSteamLocalOrBuiltIn(string steamLocalFilePath, string builtInFilePath)
    {
        // SteamIDやアイテムIDでディレクトリを作成
        DirectoryInfo directoryInfo = new DirectoryInfo(GetSteamTargetDir());
        // The folder is created even on a load, before the local file is checked.
        if (!directoryInfo.Exists)
        {
            directoryInfo.Create(); // ディレクトリ作成
        }

        // 該当のファイルがない場合は、BuiltInから読み込む
        if (!new FileInfo(steamLocalFilePath).Exists)
        {
            return LoadBuiltIn(builtInFilePath);
        }
        else
        {
            // 該当のファイルから読み込む
            using (StreamReader sr = new StreamReader(steamLocalFilePath))
            {
                // ファイルの内容を最後まで読み込む
                return JsonUtility.FromJson<T>(sr.ReadToEnd());
            }
        }
    }

    protected void SaveSteamLocal(T savableObject, string localFileName, string parentDir = "")
    {
        // SteamIDやアイテムIDでディレクトリを作成
        DirectoryInfo targetDirInfo = new DirectoryInfo(GetSteamTargetDir());
        if (!targetDirInfo.Exists)
        {
            targetDirInfo.Create(); // ディレクトリ作成
        }
        // With the default empty parentDir this is the target folder plus a trailing slash, which
        // already exists after the step above.
        DirectoryInfo parentDirInfo = new DirectoryInfo(GetSteamTargetDir() + "/" + parentDir);
        if (!parentDirInfo.Exists)
        {
            parentDirInfo.Create(); // ディレクトリ作成
        }


        // 保存先ファイル名を作る
        // 自動で作られた場合は適切なディレクトリに作られないので、こちらで呼ぶ
        using (StreamWriter writer = new StreamWriter(localFileName, false))
        {
            // JSON形式で書き込む
            writer.WriteLine(JsonUtility.ToJson(savableObject));
        }
    }


    protected void UploadToWorkshop()
    {
    }

    /// <summary>
    /// UserかItemのパスを返す
    /// </summary>
    /// <returns></returns>
    protected abstract string GetSteamTargetDir();
}
