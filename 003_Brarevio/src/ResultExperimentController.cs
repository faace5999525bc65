/*
 * On Start, constructs a LevelResultVO and a LevelDataVO and keeps neither; nothing else runs.
 */
using Sirenix.Serialization;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.Exceptions;
using UnityEngine.ResourceManagement.ResourceLocations;
using UnityEngine.ResourceManagement.Util;

public class ResultExperimentController : MonoBehaviour
{
    private void Start()
    {

        var result = new LevelResultVO();
        new LevelDataVO();
    }
}
