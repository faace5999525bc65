/*
 * On a player's first run, picks the in-game language from the Steam client's game language and
 * records on Steam that this was done. The flag is a Steam user stat named hasLanguageSelected,
 * where 0 means not yet chosen. After the switch, the method writes 1 and stores the stats, so
 * later runs skip the switch.
 */
using UniRx.Async;
using Steamworks;

namespace MelroBex
{
    public class SetLanguageIfFirstExecutionUseCase
    {
        private const string english = "english";
        private const string japanese = "japanese";
        private const string schinese = "schinese";
        private const string koreana = "koreana";
        public async void Execute()
        {
            // Starts at -1, so the wait below holds until GetStat has written a different value
            // into it.
            int hasLanguageSelected = -1;
            SteamUserStats.RequestCurrentStats();
            SteamUserStats.GetStat("hasLanguageSelected", out hasLanguageSelected);
            await UniTask.WaitUntil(() => hasLanguageSelected != -1);
            if (hasLanguageSelected == 0)
            {
                // Cases match Steam's language names. Any other language, such as "german", leaves
                // the current setting as it is, but the flag is still set to 1 below, so it is not
                // checked again.
                switch (SteamApps.GetCurrentGameLanguage())
                {
                    case japanese:
                        // SetValueAndForceNotify notifies subscribers even when the value is
                        // unchanged, so listeners such as OnTextChangedLocalizeTextOC translate
                        // their text again.
                        SingletonMonoBehaviour<OutGameSettingsVO>.Instance.languageReactiveProperty.SetValueAndForceNotify(Language.JP);
                        break;
                    case english:
                        SingletonMonoBehaviour<OutGameSettingsVO>.Instance.languageReactiveProperty.SetValueAndForceNotify(Language.EN);
                        break;
                    case schinese:
                        SingletonMonoBehaviour<OutGameSettingsVO>.Instance.languageReactiveProperty.SetValueAndForceNotify(Language.SCH);
                        break;
                    case koreana:
                        SingletonMonoBehaviour<OutGameSettingsVO>.Instance.languageReactiveProperty.SetValueAndForceNotify(Language.KR);
                        break;
                    default:
                        break;
                }
                UnityEngine.Debug.Log(SingletonMonoBehaviour<OutGameSettingsVO>.Instance.languageReactiveProperty.Value);
                SteamUserStats.SetStat("hasLanguageSelected", 1);
                SteamUserStats.StoreStats();
            }
        }
    }
}
