using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The player's effects. Each EFFECT is made once from its prefab under Prefabs/Effect/ and kept hidden;
/// PlayEffect shows and plays it, StopEffect hides it. A one-shot effect hides itself after its play time
/// through its EffectTimer; a looping one plays until stopped. Child effects follow their sender and grow
/// with it while it is bigger.
/// </summary>
public class EffectManager : MonoBehaviour
{
    public static EffectManager Instance;

    private const string EffectPath = "Prefabs/Effect/";

    private class EffectUnit
    {
        public GameObject effect;
        public Transform sender;
        public IEffectTimer timer;
        public bool isLoop;
    }

    private Dictionary<EnumDataDef.EFFECT, EffectUnit> effectDic = new Dictionary<EnumDataDef.EFFECT, EffectUnit>();

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// isChild: the effect hangs under the sender and moves with it; otherwise it is left where the sender
    /// was when it played. isLoop: it plays until StopEffect instead of hiding after its play time.
    /// </summary>
    public void RegisterEffect(EnumDataDef.EFFECT type, Transform sender, bool isChild, bool isLoop)
    {
        if (type == EnumDataDef.EFFECT.NAGATIVE)
        {
            return;
        }
        EffectUnit unit;
        if (effectDic.TryGetValue(type, out unit))
        {
            // Registered again for the same sender: the effect made before is kept.
            if (unit.effect != null && unit.sender == sender)
            {
                return;
            }
            if (unit.effect != null)
            {
                Destroy(unit.effect);
            }
            effectDic.Remove(type);
        }
        GameObject prefab = Resources.Load<GameObject>(EffectPath + type.ToString());
        if (prefab == null)
        {
            Debug.LogError("Effect prefab missing: " + EffectPath + type.ToString());
            return;
        }
        GameObject effect = Instantiate(prefab);
        effect.name = type.ToString();
        if (isChild)
        {
            effect.transform.SetParent(sender, false);
            effect.transform.localPosition = Vector3.zero;
        }
        else
        {
            effect.transform.SetParent(transform, false);
            effect.transform.position = sender.position;
        }
        EffectTimer timer = effect.GetComponent<EffectTimer>();
        if (timer == null)
        {
            timer = effect.AddComponent<EffectTimer>();
        }
        unit = new EffectUnit();
        unit.effect = effect;
        unit.sender = sender;
        unit.timer = timer;
        unit.isLoop = isLoop;
        // SetRecoverTime also hides the effect until it is played.
        unit.timer.SetRecoverTime(sender, ParticleUtil.GetPSPlayTime(effect.transform), isChild);
        effectDic.Add(type, unit);
    }

    public void PlayEffect(EnumDataDef.EFFECT type)
    {
        EffectUnit unit;
        if (!effectDic.TryGetValue(type, out unit) || unit.effect == null)
        {
            return;
        }
        if (!unit.timer.GetIsChild())
        {
            unit.effect.transform.position = unit.sender.position;
        }
        unit.effect.SetActive(true);
        ParticleSystem ps = unit.effect.GetComponent<ParticleSystem>();
        if (ps != null)
        {
            ps.Play(true);
        }
        if (!unit.isLoop)
        {
            unit.timer.CallRecoverEffect();
        }
    }

    public void StopEffect(EnumDataDef.EFFECT type)
    {
        EffectUnit unit;
        if (!effectDic.TryGetValue(type, out unit) || unit.effect == null)
        {
            return;
        }
        ParticleSystem ps = unit.effect.GetComponent<ParticleSystem>();
        if (ps != null)
        {
            ps.Stop();
        }
        unit.effect.SetActive(false);
    }

    public void StopAllEffect()
    {
        foreach (EnumDataDef.EFFECT type in effectDic.Keys)
        {
            StopEffect(type);
        }
    }

    /// <summary>
    /// Destroys every effect made here; the next run registers its own.
    /// </summary>
    public void ClearAllEffect()
    {
        foreach (EffectUnit unit in effectDic.Values)
        {
            if (unit.effect != null)
            {
                Destroy(unit.effect);
            }
        }
        effectDic.Clear();
    }

    //变大时跟随角色的特效同样变大
    public void SetBiggerEffect(float scale)
    {
        ScaleChildEffects(scale);
    }

    public void RecoverAllBigger()
    {
        ScaleChildEffects(1f);
    }

    void ScaleChildEffects(float scale)
    {
        foreach (EffectUnit unit in effectDic.Values)
        {
            if (unit.effect != null && unit.timer.GetIsChild())
            {
                unit.effect.transform.localScale = new Vector3(scale, scale, scale);
            }
        }
    }
}
