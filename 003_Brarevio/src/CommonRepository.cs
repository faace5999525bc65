/*
 * Holds game-wide data: out-game settings, the game data manager, and a Steam user stats object
 * that starts non-null.
 */
using UniRx;
using UnityEngine;

//
//ゲーム設定データを保存管理する
//
public class CommonRepository : ICommonRepository, IRepository
{
    public OutGameSettingsVO OutGameSettingsVO { get; private set; }
    public GameDataManager GameDataManager { get; set; }
    public MySteamUserStatVO MySteamUserStat { get; set; } = new MySteamUserStatVO();
}
