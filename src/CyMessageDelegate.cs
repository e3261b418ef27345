/*
 * Callback with a single parameter; BindingWatcher's handlers use it with object.
 */
namespace Common.Tool.Message
{
    public delegate void CyMessageDelegate<T>(T param);
}
