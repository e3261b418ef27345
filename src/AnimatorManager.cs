/*
 * Drives the character's Animator and keeps its own record of the last played state in curState.
 * Init must run before any other call, because it looks up the Animator and the attack trigger.
 * IsLocked blocks most state changes after dead or win, and only Born or StandUp play a new state
 * that lifts the lock. Each attack is numbered by attackSerial, so only the newest attack's
 * coroutine clears the attack flags. The isStopped flag is set by Walk, StopRun and MovingForward,
 * and GoOnRunning reads it.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Sits on the character prefab and drives its Animator: states by AnimatorNameDefine's names, the lasting
/// poses (dash, slide, fly, climb, bounce, sudden stop, run, ground) as bool parameters. The steps the
/// attack clips' events would take are timed here: the hit (its particle and AttackEffectTrigger's check)
/// after attackHitTime, the end of the attack after attackTime.
/// </summary>
public class AnimatorManager : MonoBehaviour
{
    //当前状态（AnimatorNameDefine 中的哈希）
    public int curState;

    //是否在跳跃
    public bool isJumping = false;

    //本次离地后的空中攻击次数，落地清零
    public int FlyAttackCount = 0;

    //攻击命中时间与整段攻击时间（秒）
    public float attackHitTime = 0.15f;
    /// <summary>
    /// The attack ends attackTime - attackHitTime after the hit: with 0.4 and 0.15 the end comes
    /// 0.25 s after the hit.
    /// </summary>
    private float attackTime = 0.4f;

    //攻击检测距离
    private float attackDistance = 3f;

    private Animator animator;
    private AttackEffectTrigger attackTrigger;
    private bool isAttackPlaying = false;
    private int attackIndex = 0;
    /// <summary>
    /// Raised by each Attack and handed to its coroutine, which checks it to learn whether a newer
    /// attack has started since.
    /// </summary>
    private int attackSerial = 0;
    /// <summary>
    /// Starts true, so GoOnRunning does nothing until Walk or MovingForward(true) clears it.
    /// </summary>
    private bool isStopped = true;

    public void Init()
    {
        animator = GetComponent<Animator>();
        if (animator == null)
        {
            // The Animator may sit on a child model rather than on this object.
            animator = GetComponentInChildren<Animator>();
        }
        // PlayerController.Instance must already be set when Init runs.
        attackTrigger = PlayerController.Instance.GetComponent<AttackEffectTrigger>();
        // Drops any attack coroutine left from before, so it cannot clear the player's attack
        // flags later.
        StopAllCoroutines();
        isJumping = false;
        FlyAttackCount = 0;
        isAttackPlaying = false;
        attackIndex = 0;
        isStopped = true;
        animator.speed = 1f;
        PlayState("Character.stand");
    }

    public AnimatorStateInfo GetCurrentStateInfo(int layerIndex)
    {
        return animator.GetCurrentAnimatorStateInfo(layerIndex);
    }

    void PlayState(string stateName)
    {
        animator.Play(stateName);
        // curState holds the hash of the exact string passed, so it matches an AnimatorNameDefine
        // value only if that value was hashed from the same string.
        curState = Animator.StringToHash(stateName);
    }

    //死亡和胜利之后只有出生或起身能改变状态
    bool IsLocked()
    {
        return curState == AnimatorNameDefine.Dead || curState == AnimatorNameDefine.Win;
    }

    /// <summary>
    /// In the air each attack is the next of the three (FlyAttackCount); on the ground an attack made while
    /// the last one still plays continues the combo, otherwise the combo starts again.
    /// </summary>
    public void Attack()
    {
        if (IsLocked())
        {
            return;
        }
        if (isJumping)
        {
            FlyAttackCount++;
            // The first air attack gives 1; the fourth and any later one in the same jump repeat
            // attack3.
            attackIndex = Mathf.Clamp(FlyAttackCount, 1, 3);
        }
        else
        {
            // Cycles 1→2→3→1 while attacks chain, e.g. pressing during attack3 gives 3 % 3 + 1 =
            // 1; an attack after the last one ended starts again at 1.
            attackIndex = isAttackPlaying ? attackIndex % 3 + 1 : 1;
        }
        isAttackPlaying = true;
        attackSerial++;
        PlayState("attack" + attackIndex);
        // Earlier attacks' coroutines keep running, so each still plays its own hit.
        StartCoroutine(AttackEvent(attackIndex, attackSerial));
    }

    IEnumerator AttackEvent(int index, int serial)
    {
        yield return new WaitForSeconds(attackHitTime);
        PlayerController player = PlayerController.Instance;
        // If the character died or won after the attack began, no particle plays and no hit is
        // checked.
        if (!IsLocked())
        {
            if (index == 1)
            {
                player.PlayAttack1Particle();
            }
            else if (index == 2)
            {
                player.PlayAttack2Particle();
            }
            else
            {
                player.PlayAttack3Particle();
            }
            attackTrigger.CheckColliders(attackDistance);
        }
        yield return new WaitForSeconds(attackTime - attackHitTime);
        // A later attack has taken over and ends itself.
        if (serial != attackSerial)
        {
            yield break;
        }
        isAttackPlaying = false;
        player.isAttacking = false;
        player.isAttackAnimating = false;
        if (!IsLocked())
        {
            // While running, GoOnRunning at once replaces the Back state with run; the Back state
            // stays only when jumping or stopped.
            PlayState("attack" + index + "Back");
            GoOnRunning();
        }
    }

    //中断进行中的攻击，角色的攻击标记一并清除
    void CancelAttack()
    {
        // This stops every coroutine on this component, not only the attack ones; the flags are
        // cleared only if an attack was on.
        StopAllCoroutines();
        if (isAttackPlaying)
        {
            isAttackPlaying = false;
            PlayerController.Instance.isAttacking = false;
            PlayerController.Instance.isAttackAnimating = false;
        }
    }

    public void Behit()
    {
        // A hit reaction never interrupts an attack.
        if (IsLocked() || isAttackPlaying)
        {
            return;
        }
        PlayState("behit");
    }

    public void Born()
    {
        CancelAttack();
        isJumping = false;
        animator.SetBool("IsDead", false);
        animator.SetBool("IsWin", false);
        // Playing show changes curState, so IsLocked is false again.
        PlayState("show");
    }

    public void Bounce()
    {
        animator.SetBool("IsBounce", true);
        PlayState("Character.jumpspring");
    }

    public void QuitBounce()
    {
        animator.SetBool("IsBounce", false);
    }

    public void Climb()
    {
        animator.SetBool("IsClimb", true);
        PlayState("Character.climb");
    }

    public void QuitClimb()
    {
        animator.SetBool("IsClimb", false);
    }

    public void Dash()
    {
        animator.SetBool("IsDash", true);
    }

    public void DeDash()
    {
        animator.SetBool("IsDash", false);
    }

    public void Dead()
    {
        CancelAttack();
        animator.SetBool("IsDead", true);
        PlayState("dead");
    }

    public void Fly()
    {
        animator.SetBool("IsFly", true);
    }

    public void StopFly()
    {
        animator.SetBool("IsFly", false);
    }

    /// <summary>
    /// Back to the run loop, unless an attack, a jump or a stop is still on.
    /// </summary>
    public void GoOnRunning()
    {
        if (IsLocked() || isAttackPlaying || isJumping || isStopped)
        {
            return;
        }
        // Skips the call if run is already playing, so repeated calls do not restart the clip.
        if (curState != AnimatorNameDefine.Run)
        {
            PlayState("run");
        }
    }

    public void Ground()
    {
        animator.SetBool("IsGround", true);
    }

    public void NotGround()
    {
        animator.SetBool("IsGround", false);
    }

    public void Jump()
    {
        isJumping = true;
        if (!IsLocked())
        {
            PlayState("rise1");
        }
    }

    /// <summary>
    /// The second jump's take-off also plays its particle, as its clip's event would.
    /// </summary>
    public void JumpSecond()
    {
        isJumping = true;
        if (!IsLocked())
        {
            PlayState("takeoff2");
            PlayerController.Instance.PlayJumpSecondParticle();
        }
    }

    public void Land1()
    {
        // Ignored unless a first-jump state is current; isJumping is left for the caller to clear.
        if (curState == AnimatorNameDefine.Rise1 || curState == AnimatorNameDefine.Peak1 || curState == AnimatorNameDefine.Drop1)
        {
            PlayState("land1");
        }
    }

    public void Land2()
    {
        if (curState == AnimatorNameDefine.Takeoff2 || curState == AnimatorNameDefine.Rise2 || curState == AnimatorNameDefine.Peak2 || curState == AnimatorNameDefine.Drop2)
        {
            PlayState("land2");
        }
    }

    public void MovingForward(bool moving)
    {
        // Returns when nothing changes: moving true with isStopped false, or moving false with
        // isStopped true.
        if (moving != isStopped)
        {
            return;
        }
        isStopped = !moving;
        animator.SetBool("IsRun", moving);
        GoOnRunning();
    }

    public void SetSpeed(float speed)
    {
        // Scales every clip; the attack coroutines' WaitForSeconds timings do not follow
        // animator.speed.
        animator.speed = speed;
    }

    public void Slide()
    {
        animator.SetBool("IsSlide", true);
    }

    public void StopSlide()
    {
        animator.SetBool("IsSlide", false);
    }

    //掉路后起身
    public void StandUp()
    {
        animator.SetBool("IsDead", false);
        // IsWin stays as it was; only IsDead is cleared.
        PlayState("Character.stand");
    }

    public void StopRun()
    {
        isStopped = true;
        animator.SetBool("IsRun", false);
        // During an attack stand is not played, and the attack's end leaves its Back state because
        // isStopped is now set.
        if (!IsLocked() && !isAttackPlaying)
        {
            PlayState("Character.stand");
        }
    }

    public void Strope()
    {
        animator.SetBool("IsStrope", true);
    }

    public void StopStrop()
    {
        animator.SetBool("IsStrope", false);
    }

    public void Walk()
    {
        isStopped = false;
        animator.SetBool("IsRun", true);
        if (!IsLocked() && !isAttackPlaying)
        {
            PlayState("startrun");
        }
    }

    public void Win()
    {
        // Stops any pending attack coroutine before the win lock, which leaves only Born or
        // StandUp able to play a new state.
        CancelAttack();
        animator.SetBool("IsWin", true);
        PlayState("win");
    }
}
