namespace Booter.Settings
{
    /// <summary>
    /// Log Status codes
    /// </summary>
    public enum LOG_STATUS
    {
        /// <summary>
        /// Status Ok
        /// </summary>
        OK,

        /// <summary>
        /// Cancelled
        /// </summary>
        ERROR_CANCELLED,

        /// <summary>
        /// Problem saving to file
        /// </summary>
        ERROR_SAVING,
    }
}
