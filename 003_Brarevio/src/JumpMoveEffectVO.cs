/*
 * Drives a periodic hop for an enemy by swapping the view's grounding and flying vectors and
 * pushing them into the move model. Initialize must run first: it stores the view's normal vectors
 * and primes both counters. After that, UpdateOnPhysicsFrame is called once per physics step, and
 * ConsumeIsStartJump reports a jump start exactly once.
 */
using UnityEngine;

public class JumpMoveEffectVO
{
    int maxCooldown = 25;
    int maxJumpCount = 7;
    Vector2 jumpGroundingVector = new Vector2(0.12f, 0.12f);
    Vector2 jumpFlyingVector = new Vector2(0.12f, 0.12f);

    EnemyView view;
    EnemyMoveModel moveModel;

    bool isSpendCooldown;
    bool isStartJump;
    int cooldown;
    int jumpCount;

    Vector2 initialGroundingVector;
    Vector2 initialFlyingVector;

    public void Initialize(EnemyView view, EnemyMoveModel moveModel)
    {
        this.view = view;
        this.moveModel = moveModel;
        this.initialGroundingVector = view.groundingVector;
        this.initialFlyingVector = view.flyingVector;
        cooldown = maxCooldown;
        jumpCount = maxJumpCount;
    }

    public bool ConsumeIsStartJump()
    {
        if (isStartJump)
        {
            isStartJump = false;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Trace with defaults: cooldown reaches -1 on the 26th call, and if grounded the jump starts
    /// with jumpCount 7, which drops to 6 in the same call; six calls later it hits 0 and
    /// FinishJump restores the vectors and cooldown.
    /// </summary>
    public void UpdateOnPhysicsFrame(bool isOnGround)
    {
        cooldown--;

        if (cooldown < 0 && !isSpendCooldown)
        {
            if (!isOnGround)
            {
                // While airborne after the cooldown has run out, the call returns early, so the
                // jump waits for the next grounded frame.
                return;
            }
            StartJump();
        }

        jumpCount--;
        if (jumpCount <= 0 && isSpendCooldown)
        {
            FinishJump();
        }
    }

    public void StartJump()
    {
        isStartJump = true;
        isSpendCooldown = true;
        cooldown = maxCooldown;
        jumpCount = maxJumpCount;
        SetJumpVector();
    }

    public void FinishJump()
    {
        // The guard makes a repeated FinishJump harmless, as it does nothing once the jump has
        // already ended.
        if (isSpendCooldown)
        {
            SetInitialVector();
            cooldown = maxCooldown;
            isSpendCooldown = false;
        }
    }

    public void CancelJump()
    {
        // Leaves at most one frame, so the next UpdateOnPhysicsFrame ends the jump; a count
        // already below 1 is kept.
        jumpCount = Mathf.Min(jumpCount, 1);
    }

    private void SetInitialVector()
    {
        view.groundingVector = this.initialGroundingVector;
        view.flyingVector = this.initialFlyingVector;
        moveModel.UpdateVelocity(view.groundingVector, view.flyingVector, view.climbingVector);
    }

    private void SetJumpVector()
    {
        this.view.groundingVector = this.jumpGroundingVector;
        this.view.flyingVector = this.jumpFlyingVector;
        moveModel.UpdateVelocity(view.groundingVector, view.flyingVector, view.climbingVector);
    }
}
