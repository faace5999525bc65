/*
 * Any add, replace or remove in the rank dictionary rewrites every rank as a Steam stat named rank
 * plus its key, with the rank cast to int, and then stores the stats. For example, key 2 with a
 * rank whose int value is 3 becomes stat rank2 = 3.
 */
using System.Linq;
using Steamworks;
using UniRx;
using UnityEngine;

public class OnSteamUserDataChangedUpdateObserver
{
    public static void Observe(MySteamUserStatVO mySteamUserStat, GameDataManager gameDataManager)
    {
        mySteamUserStat.ranks.ObserveReplace().Subscribe(d => UpdateSteamStats(mySteamUserStat, gameDataManager));
        mySteamUserStat.ranks.ObserveAdd().Subscribe(d => UpdateSteamStats(mySteamUserStat, gameDataManager));
        mySteamUserStat.ranks.ObserveRemove().Subscribe(d => UpdateSteamStats(mySteamUserStat, gameDataManager));
    }

    private static void UpdateSteamStats(MySteamUserStatVO mySteamUserStat, GameDataManager gameDataManager)
    {
        mySteamUserStat.ranks.ToList().ForEach(kvp =>
        {
            SteamUserStats.SetStat("rank" + kvp.Key, (int)kvp.Value);
        });
        SteamUserStats.StoreStats();
    }
}
