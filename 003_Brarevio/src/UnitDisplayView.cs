using System.Linq;
using UnityEngine;

/// <summary>
/// Shows one unit type on a selection tile. It spawns the unit's model facing 90° around Y once the
/// unit is unlocked, and fills in the attack and type texts. For a locked unit, InstantiateUnitBody
/// returns null and deactivates the objects holding child colliders, so callers must handle null.
/// ApplyText and HideDescription show and hide the description text.
/// </summary>
public class UnitDisplayView : MonoBehaviour, IView
{
    /// <summary>タイルのView</summary>
    [SerializeField] private EditableTerrainView tile;

    /// <summary>ユニットのタイプ</summary>
    [SerializeField] private UnitType unitType;

    /// <summary>ユニットが解放されるレベル</summary>
    [SerializeField] private int unlockLevel;

    /// <summary>ユニット名</summary>
    [SerializeField] private new string name;

    /// <summary>攻撃力のステータス</summary>
    [SerializeField] private int attackRate;

    /// <summary>攻撃属性</summary>
    [SerializeField] private string attackType;

    /// <summary>攻撃力のステータスTextView</summary>
    [SerializeField] private UnityEngine.UI.Text attackRateText;

    /// <summary>攻撃属性のTextView</summary>
    [SerializeField] private UnityEngine.UI.Text attackTypeText;

    /// <summary>ユニットの説明文を表示するText</summary>
    [SerializeField] private UnityEngine.UI.Text descriptionText;

    private UnitBaseView unit;

    /// <summary>
    /// タイル上に保持しているUnitTypeからUnitインスタンスを生成する
    /// </summary>
    /// <returns>生成したユニットのインスタンス</returns>
    public UnitBaseView InstantiateUnitBody()
    {
        // A unit is available when its unlock level is at most one past the highest cleared level.
        // For example, with level 3 cleared, units that unlock at level 4 or lower appear.
        if (this.unlockLevel <= this.GetCommonController<CommonController>().GetMaxClearedLevel() + 1)
        {
            this.unit = SingletonMonoBehaviour<PrefabHolder>.Instance.InstantiateUnitBody(
                unitType, transform.position, Quaternion.Euler(Vector3.up * 90));
            return unit;
        }

        GetComponentsInChildren<Collider>().ToList().ForEach(c => c.gameObject.SetActive(false));
        return null;
    }

    /// <summary>
    /// ユニットにクリックイベントをつける
    /// </summary>
    /// <param name="unitBody">ユニットのインスタンス</param>
    private void SetClickEvent(UnitBaseView unitBody)
    {
        unitBody.gameObject.AddComponent<BoxCollider>();
    }

    /// <summary>
    /// ユニット名を取得する
    /// </summary>
    /// <returns>ユニット名</returns>
    public string GetUnitName()
    {
        // Returns the serialized field declared with new, which hides Unity's object name, not the
        // GameObject's name.
        return name;
    }

    /// <summary>
    /// 解放済みで説明をもつユニットなら説明文を表示する
    /// </summary>
    public void ApplyText()
    {
        descriptionText.gameObject.SetActive(true);

        string attackRateDegree = "";
        // Adds one star per attack point, so attackRate 3 gives ★★★. Zero or a negative value
        // leaves the string empty.
        for (int i = 0; i < attackRate; i++)
        {
            attackRateDegree += "★";
        }

        this.attackRateText.text = "こうげき " + attackRateDegree;
        this.attackTypeText.text = "タイプ " + attackType;
    }

    /// <summary>
    /// 説明文を消す
    /// </summary>
    public void HideDescription()
    {
        descriptionText.gameObject.SetActive(false);
    }
}
