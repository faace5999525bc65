/*
 * Debug helpers for Steam stats. Start sets rank A for levels 0 through 29 via the repository, and
 * inspector buttons either reset stats, optionally with achievements, or set ranks directly.
 */
using Sirenix.OdinInspector;
using Steamworks;
using UnityEngine;

public class ResetSteamData : MonoBehaviour {

	void Start () {
		var isInitialized = SteamManager.Initialized;
		for (int i = 0; i < 30; i++) {

			SingletonMonoBehaviour<RepositoryHolder>.Instance.CommonRepository.MySteamUserStat.SetRank(i,LevelRank.A);
		}
	}
	
	[Button]
	void ResetSteamDataWithoutAchievements(){
		
		SteamUserStats.ResetAllStats(false);
	}
[Button]
	void ResetSteamDataIncludingAchievements(){
		
		SteamUserStats.ResetAllStats(true);
	}

	[Button]
	void CheatRank(int levelUntil,LevelRank rank)
	{
		var isInitialized = SteamManager.Initialized;
		// The bound is inclusive: levelUntil 2 writes rank0, rank1 and rank2, then StoreStats
		// uploads them.
		for (int i = 0; i <= levelUntil; i++)
		{
			SteamUserStats.SetStat("rank" + i.ToString(),(int)rank);
		}
		SteamUserStats.StoreStats();
	}
}
