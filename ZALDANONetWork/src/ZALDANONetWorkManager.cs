namespace ZALDANONetWork
{
    /// <summary>
    /// The window only creates one; no member of it is called.
    /// </summary>
    public class ZALDANONetWorkManager
    {
    }
}
