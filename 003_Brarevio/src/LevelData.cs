/*
 * Serializable save format of a level, stored as flat parallel lists rather than nested objects.
 * The constructor fills in a small default level, and FromLevelDataVO flattens a live LevelDataVO
 * into these lists. The To* methods, used by LevelDataVO.Initialize, rebuild the runtime objects,
 * with ToWaveVOs regrouping enemies into waves. terrainTypes/terrainPositions and
 * enemies/enemyWaveNumber must stay aligned by index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[Serializable]
public class LevelData
{
    /// <summary>
    /// Set to 5 by the constructor; FromLevelDataVO keeps that value.
    /// </summary>
    public int version;
    public GameMode gameMode;
    /// <summary>
    /// Kept separately from gameMode; IsValid checks only gameMode.
    /// </summary>
    public GameMode playGameMode;

    public BiomeType biomeType;

    public int initialGoalHealth;
    public int endlessHealthGainValue;
    public float endlessHealthGainRate;
    public List<UnitType> unitTypes; 
    public List<Vector3> checkpoints;

    public List<EditableTerrainType> terrainTypes;
    public List<Vector3> terrainPositions;

    public List<EnemyInformationVO> enemies;
    public List<int> enemyWaveNumber;

    public List<WaveResourceVO> resourceVOs;

    public WaveResourceVO endlessInitialResourceVO;

    public LevelData()
    {
        version = 5;
        gameMode = GameMode.LevelEditChallenge;
        playGameMode = GameMode.LevelEditChallenge;

        biomeType = BiomeType.Beach;

        initialGoalHealth = 5;

        endlessHealthGainValue = 3000;
        endlessHealthGainRate = 1.15f;

        unitTypes = new List<UnitType>()
        {
            UnitType.BlueKiritan,
            UnitType.BlueZunko,
            UnitType.BlueItako,
            UnitType.RedKiritan,
            UnitType.RedItako,
            UnitType.GreenZunko,
            UnitType.GreenItako,
        };
        // Two default checkpoints, one unit up and one unit to either side of the origin.
        checkpoints = new List<Vector3>()
        {
            new Vector3(-1,1,0),
            new Vector3(1,1,0)
        };
        terrainTypes = new List<EditableTerrainType>();
        terrainPositions = new List<Vector3>();

        enemies = new List<EnemyInformationVO>
        {
            new EnemyInformationVO(EnemyType.Walker, 10, 2000),
            new EnemyInformationVO(EnemyType.JellyFish, 30, 4000),
            new EnemyInformationVO(EnemyType.Walker, 10, 2000),
            new EnemyInformationVO(EnemyType.JellyFish, 30, 4000)
        };
        // Parallel to enemies: the first two enemies form wave 0 and the last two form wave 1,
        // matching the two resourceVOs.
        enemyWaveNumber = new List<int>
        {
            0, 0, 1, 1
        };

        resourceVOs = new List<WaveResourceVO>
        {
            new WaveResourceVO(1,1,1,0),
            new WaveResourceVO(2,2,2,0),
        };

        endlessInitialResourceVO = new WaveResourceVO(0, 0, 0, 0);

        // Default ground: a 3x3 Grass patch at y=0 spanning -1..1. The outer loop index goes into
        // x.
        for (int iz = -1; iz < 2; iz++)
        {
            for (int ix = -1; ix < 2; ix++)
            {
                terrainPositions.Add(new Vector3(iz, 0, ix));
                terrainTypes.Add(EditableTerrainType.Grass);
            }
        }

    }

    public static LevelData FromLevelDataVO(LevelDataVO levelDataVO)
    {
        var levelData = new LevelData();
        // Starts from the constructor's defaults, so version keeps its value of 5.
        levelData.gameMode = levelDataVO.GameMode;
        levelData.playGameMode = levelDataVO.PlayGameMode;
        levelData.biomeType = levelDataVO.currentBiomeType.Value;

        levelData.initialGoalHealth = levelDataVO.GoalVO.initialHealth;

        levelData.endlessHealthGainValue = levelDataVO.endlessHealthGainValue;
        levelData.endlessHealthGainRate = levelDataVO.endlessHealthGainRate;

        // Positions are copied as stored, so any start-point offset added in CheckpointVO is saved
        // as well.
        levelData.checkpoints = levelDataVO.CheckpointVOs.GetCheckpoints();

        var enemies = new List<EnemyInformationVO>();
        // The enemy list holds the same EnemyInformationVO objects as the waves, not copies.
        levelDataVO.OriginalWaves.ForEach(w => 
        {
            w.EnemyInformationVOs.ForEach(e => 
            {
                enemies.Add(e);
            });
        });
        levelData.enemies = enemies;

        var enemyWaveNumber = new List<int>();
        // Built in the same order as the enemies list, so index i pairs each enemy with its wave:
        // waves of 2 and 1 enemies give [0,0,1].
        for(int i = 0; i < levelDataVO.OriginalWaves.Count; i ++)
        {
            for(int j = 0; j < levelDataVO.OriginalWaves[i].EnemyInformationVOs.Count; j ++)
            {
                enemyWaveNumber.Add(i);
            }
        }
        levelData.enemyWaveNumber = enemyWaveNumber;

        levelData.unitTypes = levelDataVO.AvailableUnits.UnitTypes.ToList();

        // Terrain types listed in MasterData.notSavedTerrainType are dropped. Positions and types
        // are then both read from this one filtered list, so they stay aligned.
        var terrainsVOs = levelDataVO.TerrainVOs.GetReactiveCollection().Where(vo => !MasterData.notSavedTerrainType.Contains(vo.type)).ToList();

        var terrainPositions = terrainsVOs.Select(t => t.position).ToList();
        levelData.terrainPositions = terrainPositions;

        var terrainTypes = terrainsVOs.Select(t => t.type).ToList();
        levelData.terrainTypes = terrainTypes;

        // One resource entry per wave, including waves without enemies, which ToWaveVOs recreates
        // from these entries.
        levelData.resourceVOs = levelDataVO.OriginalWaves.Select(w => w.WaveResourceVO).ToList();

        levelData.endlessInitialResourceVO = levelDataVO.EndlessInitialResourceVO;

        return levelData;
    }

    /// <summary>
    /// A level is valid only with at least one checkpoint and when its mode is neither Endless nor
    /// None, the mode a missing level file comes back with.
    /// </summary>
    public bool IsValid()
    {
        return 0 < checkpoints.Count 
            && gameMode != GameMode.Endless
            && gameMode != GameMode.None;
    }

    public List<EditableTerrainVO> ToTerrainVOs()
    {
        // Pairs entries by index, so terrainPositions needs at least as many entries as
        // terrainTypes.
        var terrainVOs = new List<EditableTerrainVO>();
        for(int i = 0; i < terrainTypes.Count; i ++)
        {
            terrainVOs.Add(new EditableTerrainVO(terrainPositions[i], terrainTypes[i]));
        }
        return terrainVOs;
    }

    public List<Vector3> ToCheckpoints()
    {
        // Returns the stored list itself, so any changes to it show up in this LevelData.
        return checkpoints;
    }

    public int ToInitialGoalHealth()
    {
        return initialGoalHealth;
    }

    public List<UnitType> ToUnitTypes()
    {
        return unitTypes;
    }

    public GameMode ToGameMode()
    {
        return gameMode;
    }

    /// <summary>
    /// Groups the enemies by their wave number, the index of their wave, so the lists must be in
    /// wave order. An enemies list of [0,0,1,1] gives two waves, which use resourceVOs[0] and
    /// resourceVOs[1].
    /// </summary>
    public List<WaveVO> ToWaveVOs()
    {
        var waveVOs = new List<WaveVO>();
        var tmpVOs = new List<EnemyInformationVO>();
        int waveCount = 0;
        // Example: enemyWaveNumber [0,2] with three resources. At i=1 the while loop closes wave 0
        // and an empty wave 1, and wave 2 is closed after the loop. A number lower than the
        // current wave just joins the current group.
        for(int i = 0; i < enemies.Count; i ++)
        {
            // Closes every wave before this enemy's wave number, so a wave without enemies stays as
            // an empty wave and each wave takes the resource of its own index.
            while(waveCount < enemyWaveNumber[i])
            {
                waveVOs.Add(new WaveVO(tmpVOs, resourceVOs[waveCount++]));
                tmpVOs = new List<EnemyInformationVO>();
            }
            tmpVOs.Add(enemies[i]);
        }
        // The last group is always added, so the result holds at least one wave; waves without
        // enemies after it follow with their own resources.
        waveVOs.Add(new WaveVO(tmpVOs, resourceVOs[waveCount++]));
        while(waveCount < resourceVOs.Count)
            waveVOs.Add(new WaveVO(new List<EnemyInformationVO>(), resourceVOs[waveCount++]));
        return waveVOs;
    }
}
