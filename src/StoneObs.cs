/*
 * An obstacle that uses ObstacleBase's behavior unchanged.
 */
using UnityEngine;

public class StoneObs : ObstacleBase {
}
