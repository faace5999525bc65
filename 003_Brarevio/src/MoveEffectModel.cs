/*
 * Tracks one temporary vertical-movement effect per enemy as a reactive MoveEffectType with a
 * frame countdown. OverwriteMoveEffect admits a new effect only if the move state suits it, and
 * OnMoveStateChanged clears an effect the new state does not keep. UpdateLifetime expires the
 * effect, and the UpdateVelocity helpers give the y speed to apply.
 */
using UniRx;
using UnityEngine;

public class MoveEffectModel 
{
    public ReactiveProperty<MoveEffectType> moveEffectType;

    int lifetime;
    public MoveEffectModel()
    {
        moveEffectType = new ReactiveProperty<MoveEffectType>();
        moveEffectType.Value = MoveEffectType.None;
        SetLifetime();
        // SetLifetime yields 0 for None anyway; the explicit zero keeps the starting lifetime at 0
        // whatever SetLifetime does.
        lifetime = 0;
    }

    public void UpdateLifetime()
    {
        // The cast truncates the time scale: at 2 each call subtracts 2, while below 1 it
        // subtracts 0 and the effect never expires.
        lifetime -= (int)Time.timeScale;
        if (lifetime <= 0 && moveEffectType.Value != MoveEffectType.None)
        {
            moveEffectType.Value = MoveEffectType.None;
        }
    }

    /// <summary>
    /// Each helper replaces only y and keeps x and z.
    /// </summary>
    public Vector3 UpdateVelocityStay(Vector3 velocity)
    {
        velocity.y = 0.0f;
        return velocity;
    }

    public Vector3 UpdateVelocityUp(Vector3 velocity)
    {
        velocity.y = 0.2f;
        return velocity;
    }

    public Vector3 UpdateVelocityDown(Vector3 velocity)
    {
        velocity.y = -0.3f;
        return velocity;
    }

    /// <summary>
    /// Lifetimes are in UpdateLifetime calls at time scale 1, e.g. Up lasts 12. The value comes
    /// from the current effect, so set the effect before calling this.
    /// </summary>
    public void SetLifetime()
    {
        switch(moveEffectType.Value)
        {
            case MoveEffectType.Stay:
                lifetime = 52;
                break;
            case MoveEffectType.Up:
                lifetime = 12;
                break;
            case MoveEffectType.Down:
                lifetime = 28;
                break;
            case MoveEffectType.None:
                lifetime = 0;
                break;
        }
    }

    public void OverwriteMoveEffect(MoveEffectType type, MoveState state)
    {
        int nowValue = (int)moveEffectType.Value;
        // Only a type whose numeric enum value is lower than the current one replaces it, and None
        // is never admitted since its canOverwrite stays false. The lifetime is not reset here.
        bool isLargerThanNow = (int)type < nowValue;
        bool canOverwrite = false;

        switch(type)
        {
            case MoveEffectType.Stay:
                canOverwrite = (state == MoveState.Flying);
                break;
            case MoveEffectType.Up:
                canOverwrite = (state == MoveState.Grounding);
                break;
            case MoveEffectType.Down:
                canOverwrite = (state == MoveState.Flying);
                break;
            case MoveEffectType.None:
                break;
        }

        if (isLargerThanNow && canOverwrite)
        {
            moveEffectType.Value = type;
        }
    }

    public void OnMoveStateChanged(MoveState state)
    {
        bool finish = false;
        switch (moveEffectType.Value)
        {
            case MoveEffectType.Stay:
                finish = (state == MoveState.Flying);
                break;
            case MoveEffectType.Up:
                // finish is true when the state keeps the effect, e.g. Up survives Grounding or
                // Flying, while Stay and Down survive only Flying.
                finish = ((state == MoveState.Grounding) || (state == MoveState.Flying));
                break;
            case MoveEffectType.Down:
                finish = (state == MoveState.Flying);
                break;
            case MoveEffectType.None:
                break;
        }

        // When finish is false the effect is dropped; for None this assigns None again.
        if (!finish)
        {
            moveEffectType.Value = MoveEffectType.None;
        }
    }
}
