namespace Booter.Settings
{
    /// <summary>
    /// Keys of the options that OptionsClass reads and writes, and the settings file that holds them
    /// </summary>
    public static class SavedSettings
    {
        public const string ActivateTimeout = "ActivateTimeout";
        public const string BeepOnReceive = "BeepOnReceive";
        public const string CommPortName = "CommPortName";
        public const string CommsType = "CommsType";
        public const string ConvertToUpper = "ConvertToUpper";
        public const string Filename = "Filename";
        public const string FormHeight = "FormHeight";
        public const string FormWidth = "FormWidth";
        public const string Interval_mS = "Interval_mS";
        public const string IpAddress = "IpAddress";
        public const string IpPort = "IpPort";
        public const string LocalBaud = "LocalBaud";
        public const string LogComms = "LogComms";
        public const string LogPath = "LogPath";
        public const string SendAsBinary = "SendAsBinary";
        public const string ShowTimeStamp = "ShowTimeStamp";
        public const string ShowTransmitCommand = "ShowTransmitCommand";

        /// <summary>
        /// Settings file Booter.XML in the company folder
        /// </summary>
        public static readonly SettingsXML Instance = new SettingsXML("Booter", Properties.Settings.Default.Company);
    }
}
