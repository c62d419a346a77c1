namespace Booter.Comms
{
    /// <summary>
    /// Connection information
    /// </summary>
    public class ConnectionInfo
    {
        /// <summary>
        /// Error message
        /// </summary>
        public string ErrorMessage;

        /// <summary>
        /// Connection description
        /// </summary>
        public string Description;

        /// <summary>
        /// Connection stattus
        /// </summary>
        public ConnectionStatus Status;

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectionInfo"/> class.
        /// </summary>
        /// <param name="Status">Status</param>
        /// <param name="description">Description</param>
        /// <param name="errorMessage">Error Message</param>
        public ConnectionInfo(ConnectionStatus Status, string description, string errorMessage = "")
        {
            // This is a plain holder returned by connection calls. ErrorMessage is empty when a
            // send is queued successfully.
            this.Status = Status;
            this.Description = description;
            this.ErrorMessage = errorMessage;
        }
    }
}
