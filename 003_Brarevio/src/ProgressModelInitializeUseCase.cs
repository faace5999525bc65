/*
 * Builds a 3D display under one new parent object: a row of grass tiles with one per UnitType
 * name, and a raised row with one per EnemyType name. Each unlocked unit and enemy then stands on
 * the tiles in unlock order. The parent goes into the caller's value object, and each placed body
 * is added to the caller's dictionaries, keyed by its type.
 */
using System;
using System.Collections.Generic;
using UniRx;
using UnityEngine;

public static class ProgressModelInitializeUseCase {
    public static void Execute(LevelSelectLevelModelsVO modelsVO,
        Dictionary<UnitType, GameObject> unitModels, Dictionary<EnemyType, GameObject> enemyModels) {
        
        //地面やユニットなどのデータを追加していく
        var progressModel = new GameObject("ProgressModelParent");
        modelsVO.progressModel = progressModel;
        
        var unlockedUnits = SingletonMonoBehaviour<RepositoryHolder>.Instance.CommonRepository.MySteamUserStat.UnlockedUnits;
        var unlockedEnemies =
            SingletonMonoBehaviour<RepositoryHolder>.Instance.CommonRepository.MySteamUserStat.UnlockedEnemies;
        
        // Rows are centred on Z: with six unit types the base is (1,0,-3) and tiles run from z -3
        // to 2 at x 1. Enemies sit at x -1 and 1.5 higher.
        var basePositionForUnit = Vector3.left * -1 + Vector3.back * Enum.GetNames(typeof(UnitType)).Length / 2;
        var basePositionForEnemy = Vector3.left + Vector3.back * Enum.GetNames(typeof(EnemyType)).Length / 2 + Vector3.up * 1.5f;
        for (var index = 0; index < Enum.GetNames(typeof(UnitType)).Length; index++) {
            var terrain = UnityEngine.Object.Instantiate(SingletonMonoBehaviour<ScriptableObjectHolder>.Instance
                .levelSelectSO.terrains[EditableTerrainType.Grass]);
            var position = basePositionForUnit + Vector3.forward * index;
            terrain.transform.SetParent(progressModel.transform);
            terrain.transform.position = position;

            if (index < unlockedUnits.Count) {
                // Slot index shows the index-th unlocked unit, not the index-th enum value.
                // Unlocked entries beyond the enum count get no slot, and a repeated type makes
                // Add throw.
                var unitType = unlockedUnits[index];
                var unit = SingletonMonoBehaviour<PrefabHolder>.Instance.InstantiateUnitBody(unitType,
                    position + Vector3.up * 0.5f, Quaternion.Euler(new Vector3(0f, 90f, 0f)), false);
                unit.transform.SetParent(progressModel.transform);
                unitModels.Add(unitType, unit.gameObject);
            }
        }

        for (var index = 0; index < Enum.GetNames(typeof(EnemyType)).Length; index++) {
            var terrain = UnityEngine.Object.Instantiate(SingletonMonoBehaviour<ScriptableObjectHolder>.Instance
                .levelSelectSO.terrains[EditableTerrainType.Grass]);
            var position = basePositionForEnemy + Vector3.forward * index;
            terrain.transform.SetParent(progressModel.transform);
            terrain.transform.position = position;

            if (index < unlockedEnemies.Count) {
                var enemyType = unlockedEnemies[index];
                var enemy = SingletonMonoBehaviour<PrefabHolder>.Instance.InstantiateEnemyBody(enemyType,
                    position + Vector3.up, Quaternion.Euler(new Vector3(0f, 90f, 0f)));
                enemy.transform.SetParent(progressModel.transform);
                // Turns the enemy back 90 degrees about its own Y axis from the rotation it was
                // created with.
                enemy.transform.Rotate(new Vector3(0f, -90f, 0f));
                enemyModels.Add(enemyType, enemy.gameObject);
            }
        }
    }
}
