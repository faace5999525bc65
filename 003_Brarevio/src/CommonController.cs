/*
 * Scene-persistent controller over the common repository. Initialize runs the setup use cases and
 * installs the Steam stat observers in a fixed order. The remaining methods read challenge ranks
 * through the Steam user stat object and raise them only upward.
 */
using UnityEngine;

public class CommonController : BaseController<ICommonRepository>
{
	protected override ICommonRepository Repository => SingletonMonoBehaviour<RepositoryHolder>.Instance.CommonRepository;

	void Awake()
	{
		// Keeps this controller, and the observers it sets up, alive across scene loads.
		DontDestroyOnLoad(this.gameObject);
	}

	public void Initialize()
	{
		InitializeMaxLevelsUseCase.Execute(Repository.GameDataManager);
		SetRanksFromSteamStatsUseCase.Execute(Repository.MySteamUserStat, Repository.GameDataManager);
		InitializeUnlockedUnitsAndEnemyUseCase.Execute(Repository.MySteamUserStat, Repository.GameDataManager);
		OnSteamUserDataChangedUpdateObserver.Observe(Repository.MySteamUserStat, Repository.GameDataManager);
		OnUnlockUnitAndEnemyDataUpdateAchievementObserver.Observe(Repository.MySteamUserStat);
	}

	// レベルのランクを取得
	public LevelRank GetChallengeRank(int level)
	{
		return Repository.MySteamUserStat.GetChallengeRank(level);
	}

	// 選択されているレベルが現在のランクより、優れていた場合、レベルのランクを上書きする
	public void OverwriteCurrentRankSafely(int level, LevelRank rank)
	{
		LevelRank currentRank = GetChallengeRank(level);
		// The comparison is strict, so an equal rank writes nothing and a lower one never replaces
		// a higher one.
		if (currentRank < rank)
		{
			Repository.MySteamUserStat.SetRank(level, rank);
		}
	}

	public int GetMaxClearedLevel()
	{
		return Repository.MySteamUserStat.GetMaxClearedLevel();
	}

	public void CheatRanks()
	{
		// The bound is inclusive, covering levels 0 through MaxChallengeLevel. Each write goes
		// through OverwriteCurrentRankSafely, so a level is written only where its current rank
		// compares below S.
		for (int i = 0; i <= Repository.GameDataManager.MaxChallengeLevel; i++)
		{
			OverwriteCurrentRankSafely(i, LevelRank.S);
		}
	}

	/// <summary>
	/// The challenge counts as cleared when the last level holds any rank above NotYet.
	/// </summary>
	public bool IsClearedChallenge()
	{
		// Logs the same final-level rank that the next line tests.
		Debug.Log(Repository.MySteamUserStat.GetChallengeRank(Repository.GameDataManager.MaxChallengeLevel));
		return Repository.MySteamUserStat.GetChallengeRank(Repository.GameDataManager.MaxChallengeLevel) != LevelRank.NotYet;
	}
}
