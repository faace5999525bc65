/*
 * Editor-made asset mapping each enemy type to its icon sprite.
 */
using System.Collections.Generic;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.UI;

[CreateAssetMenu]
public class EnemyIconsSO : SerializedScriptableObject {

	public Dictionary<EnemyType,Sprite> enemyIcons;
}
