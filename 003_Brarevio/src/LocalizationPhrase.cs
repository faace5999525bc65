/*
 * Serializable holder of one phrase in four languages. GetTranslation returns the field matching a
 * Language value and falls back to jp for any other value.
 */
using UnityEngine;

[System.Serializable]
public struct LocalizationPhrase
{
  public string jp;
  public string en;
  public string sch;
  public string kr;

  public LocalizationPhrase(string jp, string en, string sch, string kr)
  {
    this.jp = jp;
    this.en = en;
    this.sch = sch;
    this.kr = kr;
  }

  public string GetTranslation(Language language)
  {
    switch (language)
    {
      case Language.JP:
        return jp;
      case Language.EN:
        return en;
      case Language.SCH:
        return sch;
      case Language.KR:
        return kr;
      default:
        return jp;
    }
  }
}
