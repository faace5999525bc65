/*
 * Unit selection panel state: hidden and shown positions 510 units apart on y, an info flag and a
 * unit selector.
 */
using UniRx;
using UnityEngine;

public class LevelSelectUnitModeVO
{
    public Vector3 hidePosition = new Vector3(0, -510f, 0);

    public Vector3 showPosition = new Vector3(0, 0, 0);

    //情報表示フラグ
    public BoolReactiveProperty isShowInfo = new BoolReactiveProperty(false);

    //ユニットセレクター
    public EnumSelector<UnitType> unitSelector = new EnumSelector<UnitType>();
}
