/*
 * Converts a unit's joint rig to and from a serializable record. The record stores part types with
 * their world joint positions. For each option joint it stores the index of its parent in a
 * combined list: part joints in sorted part order, then option joints. Rebuilding creates fresh
 * joints, parents each part by a fixed body hierarchy rooted at Base, then parents options by
 * those indices; reading back recovers each option's parent index by matching world positions.
 */
using System.Collections.Generic;
using System.Linq;
using Sirenix.OdinInspector;
using UnityEngine;

[System.Serializable]
public class UEUnitViewData
{
    public UnitType unitType;
    public List<UEPartType> partTypes = new List<UEPartType>();
    public List<Vector3> partJointPositions = new List<Vector3>();

    public List<int> optionParentNumbers = new List<int>();
    public List<Vector3> optionJointPositions = new List<Vector3>();

    private UEUnitViewData()
    {
        // jsonを使うためprivate
    }

    public void SetParamsToUnitView(UEUnitView unitView)
    {
        unitView.importUnitType = unitType;

        // パーツの初期化
        unitView.parts = new SortedDictionary<UEPartType, GameObject>();

        // partTypes and partJointPositions are parallel lists. A repeated part type makes the
        // dictionary Add throw.
        for (int i = 0; i < partTypes.Count; i++)
        {
            GameObject jointObj = new GameObject($"{partTypes[i].ToString()}Joint");
            jointObj.transform.position = partJointPositions[i];
            unitView.parts.Add(partTypes[i], jointObj);
        }
        
        // 親オブジェクト（ゲームオブジェクト）をセット
        unitView.parts.ToList().ForEach(kvp =>
        {
            Transform parent = null;

            if (kvp.Key == UEPartType.Base)
            {
                parent = unitView.transform;
            }
            else
            {
                parent = unitView.parts[UEUnitView.defaultParent[kvp.Key]].transform;
            }

            // SetParent keeps world position, so joints stay at their stored positions after being
            // nested.
            kvp.Value.transform.SetParent(parent);
        });

        // オプションの初期化
        int optionNumber = 0;
        // The captured counter names options Option0, Option1 and so on, in list order.
        unitView.options = optionJointPositions
            .Select(p => new GameObject($"Option{optionNumber++}")
            {
                transform =
                {
                    position = p
                }
            })
            .ToList();

        // オプションの親オブジェクトを子に設定
        for (int i = 0; i < unitView.options.Count; i++)
        {
            // An index below parts.Count picks a part joint; a larger index picks an option in the
            // combined list.
            unitView.options[i].transform.SetParent(unitView.FindOptionParent(optionParentNumbers[i]).transform);
        }
    }

    public static UEUnitViewData FromUnitView(UEUnitView unitView)
    {
        UEUnitViewData data = new UEUnitViewData();

        data.unitType = unitView.importUnitType;

        // SortedDictionary enumerates by part type, which gives the same order FindOptionParent
        // uses.
        foreach (KeyValuePair<UEPartType, GameObject> part in unitView.parts)
        {
            data.partTypes.Add(part.Key);
            data.partJointPositions.Add(part.Value.transform.position);
        }

        data.optionParentNumbers = unitView.FindOptionParentNumbers();
        data.optionJointPositions = unitView.options.Select(o => o.transform.position).ToList();

        return data;
    }
}

public class UEUnitView : SerializedMonoBehaviour
{
    public UnitType importUnitType;
    public static readonly Dictionary<UEPartType, UEPartType> defaultParent;
    public SortedDictionary<UEPartType, GameObject> parts = new SortedDictionary<UEPartType, GameObject>();
    public List<GameObject> options = new List<GameObject>();

    /// <summary>
    /// Indices cover parts in sorted key order, then options. For example, with 3 parts, number 4
    /// is the second option.
    /// </summary>
    public GameObject FindOptionParent(int number)
    {
        List<GameObject> allJoints = new List<GameObject>();
        allJoints.AddRange(parts.Values);
        allJoints.AddRange(options);

        return allJoints[number];
    }

    public List<int> FindOptionParentNumbers()
    {
        List<GameObject> allJoints = new List<GameObject>();
        allJoints.AddRange(parts.Values);
        allJoints.AddRange(options);

        List<int> result = new List<int>();

        // Parents are matched by exact world position. When several joints share that position,
        // the first one wins; an option whose parent matches no joint adds no entry.
        options.ForEach(o =>
        {
            Vector3 parentPos = o.transform.parent.position;
            for (int i = 0; i < allJoints.Count; i++)
            {
                if (allJoints[i].transform.position == parentPos)
                {
                    result.Add(i);
                    return;
                }
            }
        });

        return result;
    }

    /// <summary>
    /// Fixed body hierarchy for rebuilding: Spine under Base; Head, Chest and Hips under Spine;
    /// arms under Chest; legs under Hips.
    /// </summary>
    static UEUnitView()
    {
        defaultParent = new Dictionary<UEPartType, UEPartType>();

        defaultParent.Add(UEPartType.Spine    , UEPartType.Base   );

        defaultParent.Add(UEPartType.Head     , UEPartType.Spine  );
        defaultParent.Add(UEPartType.Chest    , UEPartType.Spine  );


        defaultParent.Add(UEPartType.LeftArm  , UEPartType.Chest  );
        defaultParent.Add(UEPartType.RightArm , UEPartType.Chest  );


        defaultParent.Add(UEPartType.Hips     , UEPartType.Spine  );

        defaultParent.Add(UEPartType.LeftLeg  , UEPartType.Hips   );
        defaultParent.Add(UEPartType.RightLeg , UEPartType.Hips   );
    }
}
