using UnityEngine;

/// <summary>
/// ジャンルは分けない。雰囲気が似てたら同じ
/// </summary>
public class BGMPlayer : SoundPlayer<BGM>
{
    [SerializeField] private BGM bgmName;
}
