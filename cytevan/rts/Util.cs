namespace cytevan.rts
{
    /// <summary>
    /// Has no members.
    /// </summary>
    public class Util
    {
    }
}
