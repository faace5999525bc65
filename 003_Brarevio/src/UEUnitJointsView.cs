/*
 * Inspector-filled references to a unit's joint objects by part type, plus extra option objects;
 * the Odin base lets the Dictionary be edited.
 */
using System.Collections.Generic;
using UnityEngine;
using Sirenix.OdinInspector;

public class UEUnitJointsView : SerializedMonoBehaviour
{
    public Dictionary<UEPartType, GameObject> mainJoints = new Dictionary<UEPartType, GameObject>();
    public List<GameObject> options = new List<GameObject>();
}
