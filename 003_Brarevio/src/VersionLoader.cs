/*
 * Writes the application version from Unity's player settings into the assigned Text at start,
 * after a "ver." prefix.
 */
using UnityEngine;

/// <summary>
/// アプリケーションバージョン取得用クラス
/// </summary>
public class VersionLoader : MonoBehaviour
{
    [SerializeField, Header("アプリケーションバージョンを表示するText")]
    private UnityEngine.UI.Text text;

    private void Start()
    {
        text.text = "ver.   " + Application.version;
    }
}
