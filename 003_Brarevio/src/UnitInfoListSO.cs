/*
 * Holds per-unit stats keyed by UnitType in an asset. A context-menu command rebuilds the
 * dictionary from rows fetched as JSON from a Google Spreadsheet URL, each row read into a
 * UnitInfo.
 */
using System.Collections.Generic;
using Qitz.DataUtil;
using Sirenix.OdinInspector;
using UnityEngine;

[CreateAssetMenu()]
public class UnitInfoListSO : SerializedScriptableObject {
    public Dictionary<UnitType, UnitInfo> unitInfos = new Dictionary<UnitType, UnitInfo>();

    [SerializeField]
    private string url;

    [ContextMenu("LoadFromGoogleSpreadSheet")]
    public async void LoadFromGoogleSpreadSheet() {
        // The dictionary is replaced before the await, so it stays empty until the fetch returns,
        // and a repeated unitType makes Add throw partway through.
        unitInfos = new Dictionary<UnitType, UnitInfo>();
        var infos = await JsonFromGoogleSpreadSheet.GetTargetTypeDataFromGoogleSpreadSheetUrl<UnitInfo>(url);
        infos.ForEach(i => {
            unitInfos.Add(i.unitType, i);
        });
    }
}


[System.Serializable]
public class UnitInfo {
    public UnitType unitType;
    public string name;
    public int attack;
    public int range;
    public int frequency;
    public string target;
    public string skill;
    public string description;
}
