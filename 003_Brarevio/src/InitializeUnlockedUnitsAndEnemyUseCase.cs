/*
 * Records, for each unit type and enemy type, the lowest challenge level whose level data contains
 * it. Levels 0 through MaxChallengeLevel are loaded in ascending order, and a type is added only
 * when it has no entry yet. So a unit found in levels 2 and 5 is stored with 2, and entries
 * already in statVO are kept as they are.
 */
using UnityEngine;
using System.Linq;

class InitializeUnlockedUnitsAndEnemyUseCase
{
	internal static void Execute(MySteamUserStatVO statVO, GameDataManager gameDataManager)
	{
		for (int i = 0; i <= gameDataManager.MaxChallengeLevel; i++)
		{
			var gameModeVO = GameModeVOCreator.Create(GameMode.Challenge, i);

			var levelData = new LevelDataFileLoader().LoadFromResources(gameModeVO.GetLevelDataDirectory());

			levelData.unitTypes
				.Where(u => 
				{
					return !statVO.UnitUnlockedLevels.ContainsKey(u);
				})
				.ToList()
				.ForEach(u => 
				{
					statVO.UnitUnlockedLevels.Add(u, i);
				});

			levelData.enemies
				.Select(e => e.type)
				.Distinct()
				.Where(e =>
				{
					return !statVO.EnemyUnlockedLevels.ContainsKey(e);
				})
				.ToList()
				.ForEach(e =>
				{
					statVO.EnemyUnlockedLevels.Add(e, i);
				});

		}
	}

}
