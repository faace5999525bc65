/*
 * Chooses each enemy's next checkpoint and the axis-aligned heading toward it. It also installs a
 * closure that reports when that checkpoint has been passed. A forced call starts the route at the
 * first checkpoint. A normal call does nothing until the current closure reports arrival, then
 * either moves to the next checkpoint or destroys the view after the last one.
 */
using UnityEngine;

#pragma warning disable 0618
public class DummyEnemyUpdateCheckpointUseCase
{
    public Vector3 forwardAngle = new Vector3(0, 0, 0);
    public Vector3 rightAngle = new Vector3(0, 90, 0);
    public Vector3 backAngle = new Vector3(0, 180, 0);
    public Vector3 leftAngle = new Vector3(0, 270, 0);

    public void UpdateCheckpointOrDestroy(DummyEnemyVO vo, DummyEnemyView view, bool forceUpdate)
    {
        Vector3 currentPosition = view.transform.position;
        if (!forceUpdate)
        {
            // Arrival is judged only along the chosen axis, by whether the position has passed the
            // destination's coordinate, not by distance.
            if (!vo.hasReachedCheckpointDelegate(currentPosition))
            {
                return;
            }
            else if (vo.checkpoints.Count - 1 <= vo.checkpointIndex)
            {
                UnityEngine.Object.Destroy(view.gameObject);
                return;
            }
        }

        if (forceUpdate)
        {
            // A forced start requires at least one checkpoint; the list is indexed without a
            // check.
            vo.checkpointIndex = 0;
        }
        else
        {
            vo.checkpointIndex += 1;
        }
        vo.destination = vo.checkpoints[vo.checkpointIndex];
        float diffX = vo.destination.x - currentPosition.x;
        float diffZ = vo.destination.z - currentPosition.z;
        // The dominant axis wins, and ties go to Z. From (0,0,0) to (5,0,2), |2|<|5| and diffX>0,
        // so the heading is 90 degrees and arrival is x>=5.
        if (Mathf.Abs(diffZ) < Mathf.Abs(diffX))
        {
            if (0 < diffX)
            {
                vo.direction = rightAngle;
                // The closure captures vo and reads vo.destination when it is called, so it always
                // tests the current destination.
                vo.hasReachedCheckpointDelegate = delegate (Vector3 position)
                {
                    return vo.destination.x <= position.x;
                };
            }
            else
            {
                vo.direction = leftAngle;
                vo.hasReachedCheckpointDelegate = delegate (Vector3 position)
                {
                    return position.x <= vo.destination.x;
                };
            }
        }
        else
        {
            if (0 < diffZ)
            {
                vo.direction = forwardAngle;
                vo.hasReachedCheckpointDelegate = delegate (Vector3 position)
                {
                    return vo.destination.z <= position.z;
                };
            }
            else
            {
                vo.direction = backAngle;
                vo.hasReachedCheckpointDelegate = delegate (Vector3 position)
                {
                    return position.z <= vo.destination.z;
                };
            }
        }
    }
}
#pragma warning restore 0618
