/*
 * Returns the LevelSelectView already in the scene if one is found; otherwise it instantiates the
 * level select objects prefab.
 */
using UnityEngine;

public class InstantiateLevelSelectViewUseCase
{
    public LevelSelectView Instantiate()
    {
        var levelSelectView = Object.FindObjectOfType<LevelSelectView>();
        if ( levelSelectView == null)
        {
            return SingletonMonoBehaviour<PrefabHolder>.Instance.Instantiate<LevelSelectView>(MyPrefabType.LevelSelectObjects);
        }
        else
        {
            return levelSelectView;
        }
    }
}
