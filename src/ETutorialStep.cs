/// <summary>
/// 新手引导步骤，按顺序进行
/// </summary>
public enum ETutorialStep
{
    /// <summary>
    /// As the first member, None is 0, the default of any unset step.
    /// </summary>
    None,
    StartGame,
    SelectLevel,
    StartLevel,
    StartJump,
    StartAttack,
    FinishAll
}
