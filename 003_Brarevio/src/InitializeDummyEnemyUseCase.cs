/*
 * Instantiates a DummyEnemyController prefab through the PrefabHolder singleton and initializes it
 * with the game-state and level-data VOs.
 */
using DG.Tweening;
using UniRx;
using UnityEngine;

public class InitializeDummyEnemyUseCase : ILevelUseCase
{
    public void Initialize(
        GameStateVO waveStateVO,
        LevelDataVO levelDataVO)
    {
        var dummyEnemyController = SingletonMonoBehaviour<PrefabHolder>.Instance.Instantiate<DummyEnemyController>(MyPrefabType.DummyEnemyController);
        dummyEnemyController.Initialize(waveStateVO, levelDataVO);
    }
}
