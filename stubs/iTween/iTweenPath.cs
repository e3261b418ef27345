// Stand-in for the iTween plugin's iTweenPath component: a path marker that GoPathTriggerPoint names in a field;
// the game reads its path from the trigger's children instead, so it holds nothing.
using UnityEngine;

public class iTweenPath : MonoBehaviour
{
}
