using System.Collections;

/// <summary>
/// A coroutine that code outside any MonoBehaviour runs on GameInterface through DoCoroutine.
/// </summary>
public delegate IEnumerator MonoCoroutine(ParamTable table);
