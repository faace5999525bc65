/*
 * Holds the name and description of each game mode, filled from a spreadsheet URL by an inspector
 * context-menu command.
 */
using System;
using System.Collections.Generic;
using Qitz.DataUtil;
using Sirenix.OdinInspector;
using UnityEngine;

[CreateAssetMenu]
public class GameModeInfoListSO : SerializedScriptableObject
{

	[SerializeField] private string url;
	[ContextMenu("LoadFromGoogleSpreadSheet")]
	public async void LoadFromGoogleSpreadSheet()
	{
		// Cleared before the await, so a failed fetch leaves it empty; a game mode listed twice
		// makes Add throw.
		gameModeInfos = new Dictionary<GameMode, GameModeInfo>();
		
		(await JsonFromGoogleSpreadSheet.GetTargetTypeDataFromGoogleSpreadSheetUrl<GameModeInfo>(url))
			.ForEach(i =>
			{
				gameModeInfos.Add(i.gameMode,i);
			});
		
	}

	public Dictionary<GameMode, GameModeInfo> gameModeInfos = new Dictionary<GameMode, GameModeInfo>();
	
}

[Serializable]
public class GameModeInfo
{
	public GameMode gameMode;
	public string name;
	public string description;
}
