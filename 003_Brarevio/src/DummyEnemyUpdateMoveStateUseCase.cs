/// <summary>
/// Climbing takes precedence over grounded; with neither flag set, the enemy is flying.
/// </summary>
public class DummyEnemyUpdateMoveStateUseCase
{
    public void UpdateMoveState(DummyEnemyVO vo)
    {
        if (vo.isClimbReactiveProperty.Value)
        {
            vo.moveState = MoveState.Climbing;
        }
        else if (vo.isGroundReactiveProperty.Value)
        {
            vo.moveState = MoveState.Grounding;
        }
        else
        {
            vo.moveState = MoveState.Flying;
        }
    }
}
