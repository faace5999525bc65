/*
 * Moves an enemy each frame along the facing that the checkpoint logic set. At 1.5 units per
 * second it flies forward, climbs up, or falls down, and it drifts forward slowly while climbing
 * or grounded.
 */
using UnityEngine;

public class DummyEnemyMoveUseCase
{
    private float speed = 1.5f;

    public void Move(DummyEnemyVO vo, DummyEnemyView view)
    {
        view.transform.eulerAngles = vo.direction;
        if (vo.moveState == MoveState.Flying)
        {
            view.transform.position += view.transform.forward * speed * Time.deltaTime;
        }
        else if (vo.moveState == MoveState.Climbing)
        {
            // For example, per second the enemy rises 1.5 and moves forward 0.15, a tenth of the
            // speed.
            view.transform.position += (Vector3.up * speed + view.transform.forward * (speed / 10)) * Time.deltaTime;
        }
        else
        {
            view.transform.position += (Vector3.down * speed + view.transform.forward * (speed / 10)) * Time.deltaTime;
        }
    }
}
