using cytevan.core;

namespace cytevan.core
{
    /// <summary>
    /// Has no members.
    /// </summary>
    public class Trees
    {
    }
}
