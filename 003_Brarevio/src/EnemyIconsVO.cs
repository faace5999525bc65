/*
 * Icon GameObjects keyed by enemy information, plus a flag to stop rotation and a spawn
 * notification subject.
 */
using UnityEngine;
using UniRx;

public class EnemyIconsVO
{
    public ReactiveDictionary<EnemyInformationVO, GameObject> icons = new ReactiveDictionary<EnemyInformationVO, GameObject>();
    public bool isStopRotate = false;
    public Subject<bool> spawnSubject = new Subject<bool>();
}
