/*
 * Holds per-enemy stats and text keyed by enemy type, filled from a spreadsheet URL through an
 * inspector context-menu command.
 */
using System;
using System.Collections.Generic;
using Qitz.DataUtil;
using Sirenix.OdinInspector;
using UnityEngine;

[CreateAssetMenu]
public class EnemyInfoListSO : SerializedScriptableObject
{

	[SerializeField] private string url;
	
	[ContextMenu("LoadFromGoogleSpreadSheet")]
	public async void LoadFromGoogleSpreadSheet()
	{
		// The table is replaced before the await, so it stays empty if the fetch fails; Add throws
		// if two rows share a type.
		enemyInfos = new Dictionary<EnemyType, EnemyInfo>();
		
		(await JsonFromGoogleSpreadSheet.GetTargetTypeDataFromGoogleSpreadSheetUrl<EnemyInfo>(url))
			.ForEach(e =>
			{
				enemyInfos.Add(e.type,e);
			});
		
	}

	public Dictionary<EnemyType, EnemyInfo> enemyInfos = new Dictionary<EnemyType, EnemyInfo>();
	
}

[Serializable]
public class EnemyInfo
{
	public EnemyType type;
	public string name;
	public int groundSpeed;
	public int climbingSpeed;
	public int arialSpeed;
	public string skill;
	public string description;
}
