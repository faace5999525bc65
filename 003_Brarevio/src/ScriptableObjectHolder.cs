/*
 * A scene-wide singleton that hands out the project's ScriptableObject assets, each assigned in
 * the inspector. Other code reads them through Instance, as the progress model setup reads
 * levelSelectSO's terrains. Three separate level-start assets cover the challenge, endless and
 * practice modes.
 */
using Brarevio.Example;
using Brarevio.UI;
using MelroBex.OutGame;
using MelroBex.View;
using UnityEngine;

public class ScriptableObjectHolder : SingletonMonoBehaviour<ScriptableObjectHolder> {
    public KFLevelSelectPrefabSO levelSelectSO;
    
    public SpriteListSO spriteListSO;

    public TerrainsSO terrainsSO;

    public UnitInfoListSO unitInfoListSO;
    
    public EnemyInfoListSO enemyInfoListSO;
    
    public GameModeInfoListSO gameModeInfoListSO;
    
    public TipsListSO tipsListSO;
    
    public LocalizeTextListSO localizeTextListSO;

    public EnemyIconsSO enemyIconsSO;
    
    public DialogsSO dialogsSO;
    
    public CanvasSO canvasSO;

    public ViewSO viewSO;
    
    public LevelStartInfosSO challengeStartInfosSO;
    
    public LevelStartInfosSO endlessStartInfosSO;
    
    public LevelStartInfosSO practiceStartInfosSO;


}
