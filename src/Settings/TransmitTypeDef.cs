namespace Booter.Settings
{
    /// <summary>
    /// Transmit Type
    /// </summary>
    public enum TransmitTypeDef
    {
        /// <summary>
        /// Serial
        /// </summary>
        SERIAL,

        /// <summary>
        /// IP
        /// </summary>
        IP
    }
}
