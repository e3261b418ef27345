/*
 * Empty abstract base that the plain data record classes derive from.
 */
using UnityEngine;

public abstract class AbstractStruct
{
	protected AbstractStruct()
	{
	}
}
