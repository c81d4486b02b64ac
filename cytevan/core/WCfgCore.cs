using corelib;
namespace cytevan.core
{
    /// <summary>
    /// Has no members.
    /// </summary>
    public class WCfgCore
    {
    }
}
