/*
 * Scene singleton that creates prefabs from serialized lists, indexing each list by an enum cast
 * to int. Each list's order must match its enum's order, and an out-of-range value throws. The
 * overloads differ in their post-setup: units get their attack hit boxes off and their eyes
 * initialised, the tutorial lookup returns null when nothing matches, and the generic methods
 * return a component from the new root.
 */
using System.Collections.Generic;
using UnityEngine;

public class PrefabHolder : SingletonMonoBehaviour<PrefabHolder>
{
    public Dictionary<UnitType, Material> modedMaterials = new Dictionary<UnitType, Material>();

    [SerializeField]
    private MyPrefabType prefabType =default;
    [SerializeField]
    private List<GameObject> prefabs =default;

    [SerializeField]
    private UnitType unitType = default;
    [SerializeField]
    private List<Unit> units = default;

    [SerializeField]
    private EnemyType enemyType = default;
    [SerializeField]
    private List<EnemyPresenter> enemies = default;

    [SerializeField]
    private UIType uiType = default;
    [SerializeField]
    private List<UIAnimation> uis = default;

    [SerializeField]
    private LevelObjectType levelObjectType = default;
    [SerializeField]
    private List<GameObject> levelObjects = default;

    [SerializeField]
    private ParticleSystemType particleSystemType = default;
    [SerializeField]
    private List<ParticleSystem> particleSystems = default;

    [SerializeField]
    private List<Canvas> tutorialCanvas = default;

    private void Awake()
    {
        // Forwards to the base singleton Awake, which this private method would otherwise hide.
        base.Awake();
    }

    public Unit Instantiate(UnitType type, Vector3 position, Quaternion quaternion)
    {
        // The clone is placed after creation, then attack hit boxes are disabled and the eyes are
        // given the unit type.
        var data = Instantiate(units[(int)type]);
        data.transform.position = position;
        data.transform.rotation = quaternion;
        data.baseView.ActivateAttackHitBoxes(false);
        data.GetComponentInChildren<UnitEyes>().Initialize(type);
        return data;
    }

    public UnitBaseView InstantiateUnitBody(UnitType type, Vector3 position, Quaternion quaternion,bool isActivateAttackRange = false)
    {
        // Clones only the unit's base view, not the whole Unit; the hit boxes stay off unless the
        // caller asks for them.
        var data = Instantiate(units[(int)type].baseView, position, quaternion);
        data.transform.position = position;
        data.transform.rotation = quaternion;
        data.ActivateAttackHitBoxes(isActivateAttackRange);
        data.GetComponentInChildren<UnitEyes>().Initialize(type);
        return data;
    }

    public EnemyPresenter Instantiate(EnemyType type, Vector3 position, Quaternion quaternion)
    {
        return Instantiate(enemies[(int)type], position, quaternion);
    }

    public GameObject InstantiateEnemyBody(EnemyType type, Vector3 position, Quaternion quaternion)
    {
        // Clones just the enemy's body object, without the presenter.
        return Instantiate(enemies[(int)type].GetBody(), position, quaternion);
    }

    public UIAnimation Instantiate(UIType type, Vector3 position, Quaternion quaternion)
    {
        return Instantiate(uis[(int)type], position, quaternion);
    }

    public GameObject Instantiate(LevelObjectType type, Vector3 position, Quaternion quaternion)
    {
        return Instantiate(levelObjects[(int)type], position, quaternion);
    }

    public ParticleSystem Instantiate(ParticleSystemType type, Vector3 position, Quaternion quaternion)
    {
        return Instantiate(particleSystems[(int)type], position, quaternion);
    }

    public Canvas InstantiateTutorialCanvas(int level)
    {
        // Gaps are allowed: a level past the end or a null entry returns null, e.g. with 3 entries
        // level 5 gives null.
        if (level < tutorialCanvas.Count && tutorialCanvas[level] != null)
        {
            return  Instantiate(tutorialCanvas[level]);
        }
        return null;
    }

    public T Instantiate<T>(MyPrefabType type)
    {
        var obj = Instantiate(prefabs[(int)type]);
        // Looks only on the new root; if it lacks T the object still exists but the result is
        // null.
        return obj.GetComponent<T>();
    }

    public T FindOrInstantiate<T>(MyPrefabType type) where T:Component
    {
        // Reuses an existing active T if one exists, so repeated calls create at most one while it
        // stays.
        var obj = FindObjectOfType<T>();
        if (obj == null)
        {
            var newobj = Instantiate(prefabs[(int)type]);
            return newobj.GetComponent<T>();
        }

        return obj;
    }
}
