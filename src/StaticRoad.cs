/*
 * Concrete RoadBase that adds nothing; all road behaviour comes from RoadBase.
 */
using UnityEngine;

public class StaticRoad : RoadBase
{
    public StaticRoad()
    {
        
    }
}
