/// <summary>
/// Exposes one static, assembly-wide hashtable shared by all callers.
/// </summary>
class Cache
{
    /// <summary>
    /// Starts null, so callers must assign or null-check it before use.
    /// </summary>
    internal static System.Collections.Hashtable Entries = null;
}
