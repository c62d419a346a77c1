namespace Booter
{
    using System.IO;

    /// <summary>
    /// Shared helpers
    /// </summary>
    public static class Pubs
    {
        /// <summary>
        /// Create a directory when it does not exist
        /// </summary>
        /// <param name="strPath">Path of directory</param>
        /// <returns>True when the directory exists</returns>
        public static bool PublicDirectoryCreated(string strPath)
        {
            if (!Directory.Exists(strPath))
            {
                Directory.CreateDirectory(strPath);
            }

            return Directory.Exists(strPath);
        }
    }
}
