using UnityEngine;

/// <summary>
/// The timer on a registered effect (EffectTimer): it hides the effect, and after a one-shot play hides it
/// again and puts it back at its sender.
/// </summary>
public interface IEffectTimer
{
    void SetRecoverTime(Transform sender, float recoverTm, bool isChild);

    bool GetIsChild();

    void CallRecoverEffect();
}
