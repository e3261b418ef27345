/// <summary>
/// Base of a config class T read by ConfigData.GetDataMap&lt;T&gt;.
/// </summary>
public abstract class ConfigDataT<T> : ConfigData where T : ConfigDataT<T>
{
}
