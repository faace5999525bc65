/*
 * Asset referencing a level select view, a button image and per-terrain-type views; Odin's base
 * class lets the dictionary serialize.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Sirenix.OdinInspector;


namespace Brarevio.UI
{
	[CreateAssetMenu()]
	public class KFLevelSelectPrefabSO:SerializedScriptableObject
	{
		public KFLevelSelectView levelSelectView;
		public Image LevelButton;
		public Dictionary<EditableTerrainType, EditableTerrainView> terrains;
	}
}
