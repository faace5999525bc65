/*
 * Looks up translations of Japanese text in rows fetched from a spreadsheet. LoadData, an
 * inspector button, replaces the rows and converts newline markers in the jp column.
 * FindTranslation returns the key itself when no translation applies.
 */
using System.Collections.Generic;
using System.Linq;
using Brarevio.Framework;
using Qitz.DataUtil;
using Sirenix.OdinInspector;
using UnityEngine;

[CreateAssetMenu]
public class LocalizeTextListSO : SerializedScriptableObject
{
    [SerializeField] private string url;
    [Button]
    async void LoadData()
    {
        var localizationPhrases = await JsonFromGoogleSpreadSheet.GetTargetTypeDataFromGoogleSpreadSheetUrl<LocalizationPhrase>(url);
        this.localizationPhrases = localizationPhrases;

        //For Escaping Newlines in key
        this.localizationPhrases = this.localizationPhrases
            .Select(p =>
        {
            p.jp = LocalizationLogUseCaseInEditor.ReplaceFromNewlineMark(p.jp, "<NEWLINE>");
            return p;
        })
            .ToList();
    }

    public List<LocalizationPhrase> localizationPhrases = new List<LocalizationPhrase>();

    [HideInInspector] public List<string> notFoundKeys = new List<string>();
    public string FindTranslation(string key,Language toLanguage)
    {
        
        // The first row whose jp equals the key wins; if no row matches, DefaultIfEmpty yields a
        // row of *Missing* markers.
        var loc = localizationPhrases.Where(p => p.jp == key)
            .DefaultIfEmpty(new LocalizationPhrase("*MissingJP*", "*MissingEN*","*MissingSCH*","*MissingKR*"))
            .First();
        
		if (loc.jp == "*MissingJP*")
		{
			var keyEscapedNewlines = LocalizationLogUseCaseInEditor.ReplaceToNewlineMark(key, "<NEWLINE>");
		    // Keys are stored with newlines escaped, so each missing key is warned about only
		    // once; for example, a second lookup of "Start" returns "Start" silently.
		    if (!notFoundKeys.Contains(keyEscapedNewlines))
		    {
                Debug.LogWarning("No Localization Text Found: "+key);
		        notFoundKeys.Add(keyEscapedNewlines);
		    }
		    
		    return key;
		}

		// A row marked *Ignore* in any other language column returns the key untranslated.
		if (loc.en == "*Ignore*" || loc.sch == "*Ignore*" || loc.kr == "*Ignore*")  return key;
		
		return loc.GetTranslation(toLanguage);
	}

}
