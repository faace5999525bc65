/*
 * Tracks enemies inside a unit's trigger collider through a ColliderManager. It can pick the
 * nearest one as a target or list the enemies that pass the range rule for the configured find
 * type. Destroyed colliders are filtered out before use.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class EnemyFinder : MonoBehaviour
{
    [SerializeField] private Unit unit = default;
    [SerializeField] EnemyFindType enemyFindType = default;
    [SerializeField] ColliderManager colliderManager = default;
    [SerializeField] float range = default;

	[HideInInspector] public Transform nearestEnemyTransform;

    [HideInInspector] public Transform initialTransform;

    void Start()
    {
        // When a DummyEnemyController exists in the scene, the target starts at initialTransform
        // rather than null.
        if(FindObjectOfType<DummyEnemyController>() != null)
        {
            this.nearestEnemyTransform = this.initialTransform;
        }
    }

	public void UpdateNearestTarget()
	{
		// With an empty trigger, the previous target is kept and is not cleared.
		if (this.IsAnyEnemyInTrigger())
		{
			var nearest = this.colliderManager.Colliders
				.Where(c => c != null)
				.OrderBy(c => Vector3.Distance(this.transform.position, c.transform.position))
				.FirstOrDefault();
			if (nearest != null)
			{
				this.nearestEnemyTransform = nearest.transform;
			}
		}
	}

	bool IsAnyEnemyInTrigger()
	{
		return 0 < this.colliderManager.Colliders.Count;
	}

	bool IsInRange(Vector3 target)
	{
		switch (this.enemyFindType)
		{
			case EnemyFindType.Front:
				return this.IsInRangeFront(target);
			case EnemyFindType.All:
				return true;
			case EnemyFindType.Points:
				return this.IsInRangePoints(target);
			default: return false;
		}
	}
	
	bool IsInRangeFront(Vector3 target)
	{
		// Heights are flattened so that only the horizontal offset counts toward the angle and
		// distance.
		target.y = 0;
		var ownPosition = this.transform.position;
		ownPosition.y = 0;

		var toTarget = target - ownPosition;
		var forward = this.unit.baseView.transform.forward;
		var angle = Vector3.Angle(toTarget, forward);

		// Targets more than 90 degrees off the unit's forward direction are behind it and are
		// rejected.
		if(90 < angle)
        {
			return false;
        }

		// This is the sideways distance from the unit's forward line. A target 10 away at 30
		// degrees gives 10*sin(30°)=5, which is accepted when range>=5.
		var distance = toTarget.magnitude * Mathf.Sin(angle * Mathf.PI / 180);

		return distance <= this.range;
	}

	bool IsInRangePoints(Vector3 target)
	{
		return false;
	}

	public List<EnemyPresenter> GetEnemiesInRange()
	{
		if (this.IsAnyEnemyInTrigger())
        {
			// Each collider is mapped to the EnemyPresenter on its hierarchy root; GetComponent
			// yields null where the root has none.
			return this.colliderManager.Colliders
				.Where(c => c != null)
				.Where(c => IsInRange(c.transform.position))
				.Select(c => c.transform.root.GetComponent<EnemyPresenter>())
				.ToList();
        }

		return new List<EnemyPresenter>();
	}
}
