/*
 * An asset holding tip strings keyed by integer, serialized through Odin.
 */
using System.Collections.Generic;
using Sirenix.OdinInspector;
using UnityEngine;

[CreateAssetMenu]
public class TipsListSO : SerializedScriptableObject {
    public Dictionary<int, string> tips = new Dictionary<int, string>();
}
