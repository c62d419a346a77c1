namespace Booter.Settings
{
    /// <summary>
    /// Status change delegate
    /// </summary>
    /// <param name="Message">Status message</param>
    /// <param name="Code">Status code change event</param>
    public delegate void StatusChangeDelegate(string Message, int Code);
}
