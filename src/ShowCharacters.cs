/*
 * Empty component with no fields or methods, so it adds no behaviour.
 */
using UnityEngine;
using EnumDataDef;

public class ShowCharacters : MonoBehaviour
{
}
