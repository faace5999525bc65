/*
 * Base for attack behaviours; Execute gets enemies and returns whether it attacked.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class AbstractAttackBehaviour : MonoBehaviour
{
    public abstract bool Execute(List<EnemyPresenter> enemies);
}
