using UnityEngine;

/// <summary>
/// ステージ選択画面のUIアニメーション用抽象クラス
/// </summary>
public abstract class UIAnimation : MonoBehaviour
{
    /// <summary>
    /// Subclasses start their animation here; it takes no parameters and returns nothing.
    /// </summary>
    abstract public void Play();
}
