using UnityEngine;

/// <summary>
/// How long an effect plays: the longest of its particle systems (the root's and every child's), each
/// counted from its start delay to the end of its duration or of its particles' lifetime.
/// </summary>
public class ParticleUtil
{
    public static float GetPSPlayTime(Transform trans)
    {
        float playTime = 0f;
        ParticleSystem ps = trans.GetComponent<ParticleSystem>();
        if (ps != null)
        {
            playTime = ps.startDelay + Mathf.Max(ps.duration, ps.startLifetime);
        }
        for (int i = 0; i < trans.childCount; i++)
        {
            playTime = Mathf.Max(playTime, GetPSPlayTime(trans.GetChild(i)));
        }
        return playTime;
    }
}
