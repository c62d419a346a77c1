/*
 * Holds the user settings in memory and persists them through the SavedSettings.Instance
 * singleton. Load reads each stored value, falling back to a built-in default for any missing key,
 * and Save writes the same set back. Callers change the properties between those two calls.
 * SettingsChanged and Encoding are not part of either pass.
 */
using System;
using System.IO.Ports;
using System.Text;

namespace Booter.Settings
{
    public class OptionsClass
    {
        // Communications variables
        public OptionsClass() {
            // Only this constructor sets SettingsChanged, because Load and Save never touch it, so
            // it starts false on every new instance.
            SettingsChanged = false;
        }
        public int Baud { get; set; }
        public bool BeepOnReceive { get; set; }
        public string CommPortName { get; set; }
        public TransmitTypeDef CommsType { get; set; }
        public bool ConvertToUpper { get; set; }
        public byte Encoding { get; set; }
        public int FormHeight { get; set; }
        public int FormWidth { get; set; }
        public float Interval_mS { get; set; }
        public string IpAddress { get; set; }
        public int IpPort { get; set; }
        public bool LogComms { get; set; }
        public bool Repeat { get; set; }
        public bool SettingsChanged { get; set; }
        public bool ShowTimeStamp { get; set; }
        public bool ShowTransmitCommand { get; set; }

        public string LogPath { get; set; }
        public string Filename { get; set; }

        public bool SendAsBinary { get; set; }

        public bool ActivateTimeout { get; set; }

        /// <summary>
        /// Every property read here is replaced outright, so calling Load after edits discards any
        /// unsaved values. The second argument to each getter is the value used when nothing is
        /// stored, for example 115200 baud and IP port 10001.
        /// </summary>
        public void Load()
        {
            this.Baud = SavedSettings.Instance.GetInt(SavedSettings.LocalBaud, 115200);
            this.CommPortName = SavedSettings.Instance.GetString(SavedSettings.CommPortName, "COM1");
            this.ConvertToUpper = SavedSettings.Instance.GetBool(SavedSettings.ConvertToUpper, true);
            this.BeepOnReceive = SavedSettings.Instance.GetBool(SavedSettings.BeepOnReceive, true);
            this.Interval_mS = SavedSettings.Instance.GetFloat(SavedSettings.Interval_mS, 1000);
            this.IpAddress = SavedSettings.Instance.GetString(SavedSettings.IpAddress, "");
            this.IpPort = SavedSettings.Instance.GetInt(SavedSettings.IpPort, 10001);

            this.LogComms = SavedSettings.Instance.GetBool(SavedSettings.LogComms, false);

            // The enum is stored as an int, and the cast does not check the range, so any stored
            // number becomes a TransmitTypeDef; 0 is the fallback.
            this.CommsType = (TransmitTypeDef)SavedSettings.Instance.GetInt(SavedSettings.CommsType, 0);
            this.FormWidth = SavedSettings.Instance.GetInt(SavedSettings.FormWidth, 475);
            this.FormHeight = SavedSettings.Instance.GetInt(SavedSettings.FormHeight, 600);

            this.ShowTimeStamp = SavedSettings.Instance.GetBool(SavedSettings.ShowTimeStamp, false);
            this.ShowTransmitCommand = SavedSettings.Instance.GetBool(SavedSettings.ShowTransmitCommand, false);

            // The default log folder is a Peeker Comms subfolder of the user's Personal folder,
            // joined with a literal backslash.
            this.LogPath = SavedSettings.Instance.GetString(SavedSettings.LogPath, System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Peeker Comms");
            // The default file name keeps its trailing space.
            this.Filename = SavedSettings.Instance.GetString(SavedSettings.Filename, "Peeker Comms ");

            this.SendAsBinary = SavedSettings.Instance.GetBool(SavedSettings.SendAsBinary, false);

            this.ActivateTimeout = SavedSettings.Instance.GetBool(SavedSettings.ActivateTimeout, true);
        }

        public void Save()
        {
            SavedSettings.Instance.Save(SavedSettings.LocalBaud, Baud);
            SavedSettings.Instance.Save(SavedSettings.CommPortName, CommPortName);
            SavedSettings.Instance.Save(SavedSettings.ConvertToUpper, this.ConvertToUpper);
            SavedSettings.Instance.Save(SavedSettings.BeepOnReceive, this.BeepOnReceive);
            SavedSettings.Instance.Save(SavedSettings.IpAddress, this.IpAddress);
            SavedSettings.Instance.Save(SavedSettings.IpPort, this.IpPort);
            // This is the only Save call here that passes a third argument.
            SavedSettings.Instance.Save(SavedSettings.Interval_mS, this.Interval_mS, true);

            SavedSettings.Instance.Save(SavedSettings.LogComms, this.LogComms);

            // Saved as an int so that the GetInt read in Load can cast it back to the enum.
            SavedSettings.Instance.Save(SavedSettings.CommsType, (int)this.CommsType);
            SavedSettings.Instance.Save(SavedSettings.FormWidth, this.FormWidth);
            SavedSettings.Instance.Save(SavedSettings.FormHeight, this.FormHeight);

            SavedSettings.Instance.Save(SavedSettings.ShowTimeStamp, this.ShowTimeStamp);
            SavedSettings.Instance.Save(SavedSettings.ShowTransmitCommand, this.ShowTransmitCommand);

            SavedSettings.Instance.Save(SavedSettings.LogPath, this.LogPath);
            SavedSettings.Instance.Save(SavedSettings.Filename, this.Filename);

            SavedSettings.Instance.Save(SavedSettings.SendAsBinary, this.SendAsBinary);

            SavedSettings.Instance.Save(SavedSettings.ActivateTimeout, this.ActivateTimeout);

        }
    }
}
