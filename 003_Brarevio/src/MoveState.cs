/// <summary>
/// Movement states: grounded, flying, climbing, none, or on a unit.
/// </summary>
public enum MoveState {
    Grounding,Flying,Climbing,None,OnUnit
}
