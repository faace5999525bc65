/*
 * Builds a preview of a level's roster on its terrain. It takes the topmost cell of each (x, z)
 * column, keeps the grass ones in random order, and places one body per unitTypes entry and then
 * one per distinct enemy type on successive cells. Each body gets a separate invisible box
 * collider: clicking it opens the matching info dialog, and hovering makes the body jump, both
 * with a sound. The returned list holds each body followed by its collider.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UniRx;
using UniRx.Triggers;

public class LevelStructureUtil
{
  public static List<GameObject> InstantiateUnitsAndEnemiesOnGrass(LevelData levelData)
  {
    var result = new List<GameObject>();
    // Sorting by Guid.NewGuid shuffles the grass cells, so placement differs on every call.
    var grasses = FindTopTerrainVO(levelData.ToTerrainVOs())
      .Where(t => t.type == EditableTerrainType.Grass)
      .OrderBy(i => Guid.NewGuid()).ToList();
    var units = levelData.unitTypes;
    var enemies = levelData.enemies.Select(e => e.type).Distinct().ToList();

    // count is shared by both loops, so enemies take the cells after the units. It keeps rising
    // when cells run out. For example, with 5 grass cells, 3 units and 4 enemy types, units take
    // cells 0-2, enemies take 3 and 4, and the last two enemy types are not placed.
    var count = 0;

    units.ForEach(u =>
    {
      if (count < grasses.Count)
      {
        var unit = SingletonMonoBehaviour<PrefabHolder>.Instance
          .InstantiateUnitBody(u, grasses[count].position + Vector3.up * 0.5f, Quaternion.identity, false).gameObject;

        // The collider is a separate root object, not a child of the body, so it stays put while
        // the body jumps.
        var collider = new GameObject("UnitCollider");
        collider.transform.position = unit.transform.position + Vector3.up * 0.75f;
        var boxCollider = collider.AddComponent<BoxCollider>();
        boxCollider.size = new Vector3(1f, 1.5f, 1f);

        boxCollider.OnMouseDownAsObservable()
          .Subscribe(c =>
          {
            SingletonMonoBehaviour<PrefabHolder>.Instance
              .Instantiate<UnitInfoDialogView>(MyPrefabType.UnitInfoDialog)
              .SetUnitType(u);
            SingletonMonoBehaviour<SoundManager>.Instance.Play(SE.Enter);
          })
          .AddTo(unit);

        boxCollider.OnMouseEnterAsObservable().Subscribe(c =>
        {
          MyTweener.Tween(unit.transform, TweenType.CharacterJump);
          SingletonMonoBehaviour<SoundManager>.Instance.Play(SE.Enter);
        }).AddTo(unit);

        result.Add(unit);
        result.Add(collider);
      }

      count++;
    });

    enemies.ForEach(e =>
    {
      if (count < grasses.Count)
      {
        var enemy = SingletonMonoBehaviour<PrefabHolder>.Instance
          .InstantiateEnemyBody(e, grasses[count].position + Vector3.up, Quaternion.identity).gameObject;

        var collider = new GameObject("EnemyCollider");
        collider.transform.position = enemy.transform.position + Vector3.up * 0.5f;
        var boxCollider = collider.AddComponent<BoxCollider>();
        boxCollider.size = Vector3.one;

        boxCollider.OnMouseDownAsObservable()
          .Subscribe(c =>
          {
            SingletonMonoBehaviour<PrefabHolder>.Instance
              .Instantiate<EnemyInfoDialog>(MyPrefabType.EnemyInfoDialog).SetEnemyType(e);
            SingletonMonoBehaviour<SoundManager>.Instance.Play(SE.Enter);
          })
          .AddTo(enemy);

        boxCollider.OnMouseEnterAsObservable().Subscribe(c =>
        {
          MyTweener.Tween(enemy.transform, TweenType.CharacterJump);
          SingletonMonoBehaviour<SoundManager>.Instance.Play(SE.Enter);
        }).AddTo(enemy);

        result.Add(enemy);
        result.Add(collider);
      }

      count++;
    });
    return result;
  }

  private static List<EditableTerrainVO> FindTopTerrainVO(List<EditableTerrainVO> terrainVOs)
  {
    var dic = new Dictionary<Vector2, List<EditableTerrainVO>>();
    terrainVOs.ForEach(t =>
    {
      var v = new Vector2(t.position.x, t.position.z);
      // Columns are keyed by exact x and z, while their members are gathered with
      // Mathf.Approximately.
      if (!dic.ContainsKey(v))
      {
        var vos = terrainVOs
          .Where(t2 => Mathf.Approximately(v.x, t2.position.x))
          .Where(t2 => Mathf.Approximately(v.y, t2.position.z))
          .ToList();

        dic.Add(v, vos);
      }
    });

    // Within each column, the VO with the greatest y is the top surface.
    return dic.Values.Select(v => v.OrderByDescending(v2 => v2.position.y).First()).ToList();
  }
}
