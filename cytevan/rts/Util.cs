namespace cytevan.rts
{
    /// <summary>
    /// Empty type kept under this name.
    /// </summary>
    public class Util
    {
    }
}
