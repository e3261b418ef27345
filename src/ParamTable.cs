using System.Collections.Generic;

/// <summary>
/// Named arguments handed to a MonoCoroutine through GameInterface.DoCoroutine.
/// </summary>
public class ParamTable : Dictionary<string, object>
{
}
