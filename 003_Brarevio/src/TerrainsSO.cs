/*
 * Asset mapping each editable terrain type to an entry holding that type and its view prefab.
 */
using System.Collections.Generic;
using Sirenix.OdinInspector;
using UnityEngine;

[CreateAssetMenu]
public class TerrainsSO : SerializedScriptableObject {

	public Dictionary<EditableTerrainType, TerrainInfo> infos = new Dictionary<EditableTerrainType, TerrainInfo>();
}

public class TerrainInfo
{
	public EditableTerrainType type;
	public EditableTerrainView prefab;
}
