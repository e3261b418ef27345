/*
 * A UI Graphic that clears its mesh and so draws no geometry.
 */
using UnityEngine;
using UnityEngine.UI;

public class EmptyGraphic : Graphic
{
    protected override void OnPopulateMesh(Mesh m)
    {
        m.Clear(false);
        return;
    }




}
