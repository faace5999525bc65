/*
 * An asset mapping each SpriteType to a Sprite, with Odin serializing the dictionary so it can be
 * edited.
 */
using System.Collections.Generic;
using Sirenix.OdinInspector;
using UnityEngine;

[CreateAssetMenu()]
public class SpriteListSO : SerializedScriptableObject {
    public Dictionary<SpriteType, Sprite> spriteList = new Dictionary<SpriteType, Sprite>();
}
