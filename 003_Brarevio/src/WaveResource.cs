using UnityEngine;

/// <summary>
/// ステージ上の、リソース配置物情報
/// </summary>
public class WaveResource : MonoBehaviour
{
    /// <summary>
    /// 青属性のリソースの数
    /// </summary>
    public int blueResource;

    /// <summary>
    /// 赤属性のリソースの数
    /// </summary>
    public int redResource;

    /// <summary>
    /// 緑属性のリソースの数
    /// </summary>
    public int greenResource;

    /// <summary>
    /// 白属性のリソースの数
    /// </summary>
    public int whiteResource;
}
