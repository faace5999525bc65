/*
 * Holds the state of the level select screen: camera, screen state, the chosen level of each mode,
 * the level data waiting to load, and the unit and enemy models shown in the info panels. The
 * field initializers give the same starting values as Initialize, apart from the camera. That lets
 * the repository be used without calling Initialize.
 */
using System.Collections.Generic;
using UnityEngine;
using UniRx;
using Brarevio.UI;

/// <summary>
/// Keeps references to two scene objects of the level select screen, one for progress and one for
/// the current level.
/// </summary>
public class LevelSelectLevelModelsVO
{
	public GameObject progressModel;
	public GameObject currentLevelModel;
}

public class LevelSelectRepository
{
	public CameraVO CameraVO { get; private set; } = new CameraVO();

	public ReactiveProperty<KFLevelSelectState> state = new ReactiveProperty<KFLevelSelectState>(KFLevelSelectState.Start);
	/// <summary>
	/// A value of -1 stands for no level chosen; valid selections are expected to be 0 or above.
	/// </summary>
	public IntReactiveProperty challengeLevel = new IntReactiveProperty(-1);
	public IntReactiveProperty endlessLevel = new IntReactiveProperty(-1);
	public IntReactiveProperty extraLevel = new IntReactiveProperty(-1);
	public LevelSelectLevelModelsVO modelsVO = new LevelSelectLevelModelsVO();
	/// <summary>
	/// Stays null until a level is picked, so subscribers need to skip null values.
	/// </summary>
	public ReactiveProperty<LevelData> toLoadLevelData = new ReactiveProperty<LevelData>(null);
	public ReactiveProperty<LevelSelectSubButtonType> subButtonTypes = new ReactiveProperty<LevelSelectSubButtonType>();
	public ReactiveProperty<UnitType> selectedUnitTypeInfo = new ReactiveProperty<UnitType>();
	public ReactiveProperty<EnemyType> selectedEnemyTypeInfo = new ReactiveProperty<EnemyType>();
	/// <summary>
	/// One model per unit or enemy type. Dictionary.Add with a type already present throws, so
	/// entries are set by indexer or checked first.
	/// </summary>
	public Dictionary<UnitType, GameObject> unitModels = new Dictionary<UnitType, GameObject>();
	public Dictionary<EnemyType, GameObject> enemyModels = new Dictionary<EnemyType, GameObject>();


	public void Initialize()
	{
		// Only Initialize stops camera input; the field initializer leaves it in the default
		// state.
		CameraVO = new CameraVO() { isStopInput = true };
		state = new ReactiveProperty<KFLevelSelectState>(KFLevelSelectState.Start);
		challengeLevel = new IntReactiveProperty(-1);
		endlessLevel = new IntReactiveProperty(-1);
		extraLevel = new IntReactiveProperty(-1);
		modelsVO = new LevelSelectLevelModelsVO();
		toLoadLevelData = new ReactiveProperty<LevelData>(null);
		subButtonTypes = new ReactiveProperty<LevelSelectSubButtonType>();
		selectedUnitTypeInfo = new ReactiveProperty<UnitType>();
		selectedEnemyTypeInfo = new ReactiveProperty<EnemyType>();
		unitModels = new Dictionary<UnitType, GameObject>();
		enemyModels = new Dictionary<EnemyType, GameObject>();
	}
}
