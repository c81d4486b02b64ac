using cytevan.core;

namespace cytevan.core
{
    /// <summary>
    /// Empty type kept under this name.
    /// </summary>
    public class Trees
    {
    }
}
