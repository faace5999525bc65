/*
 * Spawns a unit's option tiles around it the first time a unit value object arrives. For each of
 * four horizontal directions it derives a position from the option type and skips it when a green
 * option would overlap a unit. It then pushes a new terrain value object, finds the terrain view
 * that push produced, and forwards the unit value object to all of that view's observing views.
 * Each spawned view is removed and destroyed together with this view.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UniRx.Triggers;
using UnityEngine.Serialization;

public class UnitOptionsView : ObserveVOView
{
    [SerializeField]
    private EditableTerrainType type = EditableTerrainType.GreenKiritanOption;

    /// <summary>
    /// Static, so the first instance to find the level controller shares it with every later
    /// instance.
    /// </summary>
    private static LevelController levelController;

    private static readonly List<Vector3> positions = new List<Vector3>()
    {
        Vector3.forward, Vector3.left, Vector3.back, Vector3.right
    };

    private bool isInitialized = false;

    public override void ObserveVO(IObservableVO vo)
    {
        if (levelController == null)
        {
            levelController = FindObjectOfType<LevelController>();
        }

        if (vo is UEUnitVO)
        {
            // Guards against spawning the options twice when ObserveVO is called again.
            if (!isInitialized)
            {
                isInitialized = true;

                // ユニットやタイルの動的なインスタンスを生成するスクリプトがunitオプションより先に実行された時に、
                // 動的に生成されたユニット、タイルVOがnullになるので、appendで後から追加することで実行順序に依存しない
                if (levelController != null)
                {
                    EditableTerrainVOReactiveStack terrainVOs = levelController.GetTerrainVOs();
                    TerrainViewsVO terrainViewsVO = levelController.GetTerrainViewsVO();
                    UnitsVO unitsVO = levelController.GetUnitsVO();

                    // p is a copy, so scaling or lifting it leaves the shared direction list
                    // untouched. Red options sit two units out; green ones sit one unit out and
                    // 1.51 up.
                    positions.ForEach(p =>
                    {
                        if (type == EditableTerrainType.RedZunkoOption)
                        {
                            p *= 2f;
                        }
                        else if (type == EditableTerrainType.GreenKiritanOption)
                        {
                            p += 1.51f * Vector3.up;
                        }

                        Vector3 pos = transform.position + p;

                        EditableTerrainVO terrainVO = new EditableTerrainVO(pos, type);

                        // The overlap check only ever removes green options, because the type test
                        // is part of the per-unit condition.
                        if (unitsVO.GetReactiveCollection().Any(u =>
                            IsOptionOverwrapWithUnit(pos, u.transform.position)  == true && type == EditableTerrainType.GreenKiritanOption)
                        )
                        {
                            Debug.Log("Unit is in the way: Option removed");
                            return;
                        }

                        terrainVOs.Push(terrainVO);

                        // Searching from the newest view picks the most recently added view at
                        // this position. First throws if no view sits at exactly that position.
                        EditableTerrainView view = terrainViewsVO.GetReactiveCollection()
                            .Reverse()
                            .Where(v => v.transform.position == terrainVO.position)
                            .First();

                        view.GetComponentsInChildren<ObserveVOView>().ToList()
                            .ForEach(ovv => ovv.ObserveVO(vo));

                        // Only the first destroy event is used, and the view leaves the collection
                        // before its object is destroyed.
                        this.OnDestroyAsObservable()
                            .First()
                            .Subscribe(_ =>
                            {
                                terrainViewsVO.GetReactiveCollection().Remove(view);
                                if (view != null) Destroy(view.gameObject);
                            });
                    });
                }
            }
        }
    }

    /// <summary>
    /// Overlap means the same column within 0.1 on X and Z, with the option between the unit's foot
    /// and 1.6 above it. For example, a unit at y 0 and an option at y 1.51 overlap; a unit at y 2
    /// does not.
    /// </summary>
    private bool IsOptionOverwrapWithUnit(Vector3 optionPos, Vector3 unitPos)
    {
        bool isOnSameXZ = Mathf.Abs(optionPos.x - unitPos.x) < 0.1f
               && Mathf.Abs(optionPos.z - unitPos.z) < 0.1f;
        bool isOptionLowerThanUpperUnit = 0 < (unitPos.y - optionPos.y);
        bool isOptionFarUpperThanUnitFoot = 1.6f < (optionPos.y - unitPos.y);

        return isOnSameXZ && !(isOptionLowerThanUpperUnit || isOptionFarUpperThanUnitFoot);
    }
}
