/*
 * Subclasses override InternalLoadCfg, run by the public LoadCfg, and InternalClearCfg, run after
 * base cleanup in OnDestroy; both default to no-ops.
 */
using UnityEngine;

public abstract class CfgCollector : ObjectBase
{

    protected CfgCollector()
    {
    }

    // Methods
    public void LoadCfg()
    {
        InternalLoadCfg();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        InternalClearCfg();
    }

    protected virtual void InternalLoadCfg()
    {
    }

    protected virtual void InternalClearCfg()
    {
    }
}
