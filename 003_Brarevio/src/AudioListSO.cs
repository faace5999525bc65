/*
 * A ScriptableObject base that maps enum values to audio settings, with a helper that finds a clip
 * file by its numeric prefix inside a Resources subfolder.
 */
using Sirenix.OdinInspector;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

public abstract class AudioListSO<T> : SerializedScriptableObject where T : System.Enum
{
    public Dictionary<T, AudioInfo<T>> infos = new Dictionary<T, AudioInfo<T>>();

    [SerializeField] protected string url;
    [SerializeField] protected string foldersUnderResources;

    /// <summary>
    /// Skips .meta files and returns the first name whose text before the first underscore parses
    /// to id, such as "12_click" for id 12. Returns null if nothing matches, and int.Parse throws
    /// on a non-numeric prefix.
    /// </summary>
    protected string FindClipFileNameWithoutExtension(int id)
    {
        return Directory.GetFiles(Application.dataPath + "/Resources/" + foldersUnderResources)
            .Where(p => !p.EndsWith(".meta"))
            .Select(p => Path.GetFileNameWithoutExtension(p))
            .Where(p =>
            {
                Debug.Log(id == int.Parse(p.Split('_')[0]));
                return id == int.Parse(p.Split('_')[0]);
            })
            .FirstOrDefault();
    }
}
