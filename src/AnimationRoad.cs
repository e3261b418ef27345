/**
 * @Desc 道路动画
 */

using UnityEngine;

public class AnimationRoad : RoadBase {
    /// <summary>
    /// The base version does nothing, so calling it on a plain AnimationRoad has no effect;
    /// subclasses may override it.
    /// </summary>
    public virtual void ShowAnimation () {

    }
}
