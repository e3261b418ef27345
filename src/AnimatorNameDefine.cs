/*
 * Holds precomputed Animator hashes so callers can drive animation by int instead of hashing
 * strings on each call. Each value comes from Animator.StringToHash when the class initializes, so
 * it matches only an exactly equal, case-sensitive name in the controller. Entries prefixed with
 * Character. are in layer-qualified state path form; the rest are bare names.
 */
using UnityEngine;

public class AnimatorNameDefine {
	
	public static readonly int Climb = Animator.StringToHash("Character.climb");
	
	public static readonly int Behit = Animator.StringToHash("behit");
	
	public static readonly int JumpSpringState = Animator.StringToHash("Character.jumpspring");

	public static readonly int StandState = Animator.StringToHash("Character.stand");
	
	public static readonly int Win = Animator.StringToHash("win");
	
	public static readonly int Dead = Animator.StringToHash("dead");

	public static readonly int Show = Animator.StringToHash("show");

	public static readonly int Run = Animator.StringToHash("run");
	
	public static readonly int Attack1 = Animator.StringToHash("attack1");

	public static readonly int Attack2 = Animator.StringToHash("attack2");
	
	public static readonly int Attack3 = Animator.StringToHash("attack3");

	public static readonly int AttackEnd = Animator.StringToHash("Character");

	public static readonly int Attack1Back = Animator.StringToHash("attack1Back");
	
	public static readonly int Attack2Back = Animator.StringToHash("attack2Back");
	
	public static readonly int Attack3Back = Animator.StringToHash("attack3Back");

	public static readonly int Rise1 = Animator.StringToHash("rise1");

	public static readonly int Peak1 = Animator.StringToHash("peak1");

	public static readonly int Drop1 = Animator.StringToHash("drop1");

	public static readonly int Land1 = Animator.StringToHash("land1");

	public static readonly int Takeoff2 = Animator.StringToHash("takeoff2");

	public static readonly int Rise2 = Animator.StringToHash("rise2");

	public static readonly int Peak2 = Animator.StringToHash("peak2");

	public static readonly int Drop2 = Animator.StringToHash("drop2");

	public static readonly int Land2 = Animator.StringToHash("land2");

	/// <summary>
	/// Land1 and JumpLand1 hash different strings, so they are distinct values even though both end
	/// in land1; use the one that matches how the lookup names it.
	/// </summary>
	public static readonly int JumpLand1 = Animator.StringToHash("Character.land1");

	public static readonly int Startrun = Animator.StringToHash("startrun");
}
