/*
 * Live, editable state of the level being played or edited: waves, goal, units, terrain,
 * checkpoints and biome, plus the current wave and loop counters. Initialize loads everything from
 * a LevelData, and LevelData.FromLevelDataVO writes it back. OriginalWaves holds the wave
 * definitions, while waveNumber keeps counting past them.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UniRx;

public class LevelDataVO : IVO
{
    public IntReactiveProperty waveNumber = new IntReactiveProperty(0);
    public IntReactiveProperty loopNumber = new IntReactiveProperty(0);
    
    public int endlessHealthGainValue { get; set; } = 3000;
    public float endlessHealthGainRate { get; set; } = 1.15f;
    public ReactiveProperty<BiomeType> currentBiomeType = new ReactiveProperty<BiomeType>(BiomeType.Beach);
    public GameMode GameMode { get; set; } = GameMode.LevelEditChallenge;
    public GameMode PlayGameMode { get; set; } = GameMode.LevelEditChallenge;
    public List<WaveVO> OriginalWaves { get; set; } = new List<WaveVO>();
    public GoalVO GoalVO { get; set; } = new GoalVO();
    public UnitTypesVO AvailableUnits { get; set; } = new UnitTypesVO();
    public WaveResourceVO EndlessInitialResourceVO { get; set; } = new WaveResourceVO(0, 0, 0, 0);
    
    public EditableTerrainVOReactiveStack TerrainVOs { get; } = new EditableTerrainVOReactiveStack();
    public CheckpointEditReactiveStack CheckpointVOs { get; } = new CheckpointEditReactiveStack();

    public WaveVO GetCurrentOriginalWave()
    {
        // Needs at least one wave. ToWaveVOs always yields one, so any level loaded through
        // Initialize has it.
        return OriginalWaves[GetCurrentOriginalWaveNumber()];
    }

    public WaveVO GetCurrentOriginalWave(EnemyInformationVO enemyVO)
    {
        // Matches by reference, since EnemyInformationVO does not override Equals; First throws if
        // no wave holds this object.
        return OriginalWaves.Where(w => w.EnemyInformationVOs.Contains(enemyVO)).First();
    }


    public int GetCurrentOriginalWaveNumber()
    {
        // Wraps around the wave list: with 3 waves, waveNumber 7 gives wave 1.
        return waveNumber.Value % OriginalWaves.Count;
    }

    public void Initialize(LevelData levelData, int waveNumber = 0)
    {
        GameMode = levelData.ToGameMode();
        PlayGameMode = levelData.playGameMode;
  
        currentBiomeType.Value = levelData.biomeType;

        this.waveNumber.Value = waveNumber;
        this.loopNumber.Value = 0;

        endlessHealthGainValue = levelData.endlessHealthGainValue;
        endlessHealthGainRate = levelData.endlessHealthGainRate;

        // Cleared and refilled in place, so anyone holding this list sees the new waves.
        OriginalWaves.Clear();
        OriginalWaves.AddRange(levelData.ToWaveVOs());

        // Resets goal health and lastHealth to the level's starting value.
        GoalVO.SetInitialHealth(levelData.initialGoalHealth);

        AvailableUnits.UnitTypes = levelData.unitTypes;

        EndlessInitialResourceVO = levelData.endlessInitialResourceVO;
        
        TerrainVOs.GetReactiveCollection().Clear();
        levelData.ToTerrainVOs().ForEach(t => 
        {
            TerrainVOs.Push(t);
        });

        CheckpointVOs.GetReactiveCollection().Clear();
        levelData.ToCheckpoints().ForEach(c => 
        {
            // Loaded with no offset, so positions come back exactly as saved.
            CheckpointVOs.Push(new CheckpointVO(c, false));
        });
    }
}
