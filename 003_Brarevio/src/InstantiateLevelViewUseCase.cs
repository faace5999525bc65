/*
 * Instantiates a fresh LevelView prefab through the prefab holder on every call.
 */
using UnityEngine;

public class InstantiateLevelViewUseCase
{
    public LevelView Instantiate()
    {   
        return SingletonMonoBehaviour<PrefabHolder>.Instance.Instantiate<LevelView>(MyPrefabType.LevelView);
    }
}
