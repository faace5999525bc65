/*
 * Decorates the title background by spawning unit models at random on top of the structures under
 * structureParent. Start collects one ground cell per rounded X,Z position that has an obstacle
 * below it. Update spawns one unit every unitInterval seconds. Once maxUnitNumber live units
 * exist, the next tick removes all of them with smoke instead of spawning. Units that land on the
 * same cell are stacked unitHeightY apart.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// タイトルの制御クラス
/// </summary>
public class TitleScript : MonoBehaviour
{
    [SerializeField, Header("発生間隔（秒）")]
    private float unitInterval;
    [SerializeField, Header("構造物の親オブジェクト")]
    private GameObject structureParent;
    [SerializeField, Header("ユニットの3Dモデルの高さ")]
    private float unitHeightY = 1.5f;
    [SerializeField, Header("Y方向の初期オフセット")]
    private float unitOffsetY;
    [SerializeField, Header("最大ユニット同時発生数")]
    private int maxUnitNumber;
    [SerializeField, Header("底面のコライダー")]
    private Collider bottomCollider;
    private float timeElapsed;
    private Ray ray;
    private RaycastHit hit;
    private List<Vector3> spawnPositions = new List<Vector3>();
    private List<UnitBaseView> unitBodies = new List<UnitBaseView>();

    /// <summary>
    /// 初期化
    /// </summary>
    private void Start()
    {
        Destroy(bottomCollider.gameObject);

        foreach (Transform childTransform in structureParent.transform)
        {
            var vector3 = childTransform.position;
            // Each structure position is flattened to Y 0 and snapped to whole X and Z. For
            // example, (2.4, 3, -1.6) becomes (2, 0, -2).
            vector3.y = 0;
            var x = Mathf.Round(vector3.x);
            var z = Mathf.Round(vector3.z);
            vector3.x = x;
            vector3.z = z;

            // A cell is kept only once, and only if a ray starting 10 units above it and reaching
            // 20 units down hits the Obstacle layer.
            if (spawnPositions.Any(p => p.x == x && p.z == z) ||
                !Physics.Raycast(vector3 + Vector3.up * 10, Vector3.down, out hit, 20, LayerUtility.GetLayerMask(LayerName.Obstacle)))
            {
                continue; // 既に同じX,Zがリストに存在すれば無視
            }

            spawnPositions.Add(vector3);
        }
    }

    private void Update()
    {
        timeElapsed += Time.deltaTime;

        // The timer resets to zero rather than subtracting the interval, so any extra time beyond
        // it is dropped.
        if (unitInterval <= timeElapsed)
        {
            timeElapsed = 0;
            SpawnUnitRandomly();
        }
    }

    private void SpawnUnitRandomly()
    {
        // Needs at least one cell from Start. With an empty list, index 0 is out of range.
        var randomPosition = spawnPositions[Random.Range(0, spawnPositions.Count)];

        // At the cap, every live unit is destroyed with a smoke effect that lasts 3 seconds, and
        // nothing spawns this tick. The destroyed entries are filtered out on a later call.
        if (maxUnitNumber <= GetUnitBodiesWithoutNull().Count)
        {
            GetUnitBodiesWithoutNull().ForEach(u =>
            {
                ParticleSystem instance = SingletonMonoBehaviour<PrefabHolder>.Instance
                    .Instantiate(ParticleSystemType.EnemySpawnSmoke, u.transform.position, Quaternion.identity);
                instance.Play();
                Destroy(instance.gameObject, 3.0f);
                Destroy(u.gameObject);
            });
            return;
        }

        // The ray starts 50 units above the chosen cell and reaches 100 units down, so the unit
        // sits on the highest obstacle surface there.
        if (Physics.Raycast(new Vector3(randomPosition.x, 0, randomPosition.z) + Vector3.up * 50,
                Vector3.down, out hit, 100, LayerUtility.GetLayerMask(LayerName.Obstacle)))
        {
            var hitPoint = hit.point;
            hitPoint.x = Mathf.Round(hitPoint.x);
            hitPoint.z = Mathf.Round(hitPoint.z);
            // Counts live units whose X and Z equal the rounded hit point. With offset 0 and
            // height 1.5, two matches put the new unit 3 units above the hit.
            var unitBaseNumberAtPosition = GetUnitBodiesWithoutNull().Where(b => b.transform.position.x == hitPoint.x && b.transform.position.z == hitPoint.z).Count();

            // Every playable unit type (blue to green, up to GreenItako) is equally likely.
            var types = ((UnitType[]) System.Enum.GetValues(typeof(UnitType))).Where(t => t <= UnitType.GreenItako).ToList();
            // The unit is placed at the unrounded hit point, raised by the offset plus one unit
            // height for each unit counted.
            UnitBaseView unit = SingletonMonoBehaviour<PrefabHolder>.Instance
                .InstantiateUnitBody(types[Random.Range(0, types.Count)],
                    hit.point + Vector3.up * (unitOffsetY + unitBaseNumberAtPosition * unitHeightY), Quaternion.identity);
            // The unit turns toward the main camera around its vertical axis only, then plays one
            // of its spawn animations.
            unit.LookAtByBody(Camera.main.transform.position);
            unit.AnimateSpawnRandomly();
            unitBodies.Add(unit);
        }
    }

    private List<UnitBaseView> GetUnitBodiesWithoutNull()
    {
        // Reassigning the field drops destroyed units, which Unity compares as equal to null, for
        // good rather than just in this result.
        unitBodies = unitBodies.Where(u => u != null).ToList();
        return unitBodies;
    }
}
