namespace Booter.Settings
{
    using System;
    using System.Data;
    using System.Windows.Forms;
    using System.Xml;

    /// <summary>
    /// Settings XML
    /// </summary>
    public class SettingsXML
    {
        /// <summary>
        /// Events
        /// </summary>
        public delegate void LocalSettingsChangedEventHandler();

        /// <summary>
        /// File Name
        /// </summary>
        private string _FileName = string.Empty;

        /// <summary>
        /// Instance number
        /// </summary>
        private int InstanceIndex;

        /// <summary>
        /// Company folder
        /// </summary>
        private string CompanyFolder = string.Empty;

        /// <summary>
        /// Locking device
        /// </summary>
        private object FileLock = new object();

        /// <summary>
        /// Settins table
        /// </summary>
        private DataTable SettingsTable = new DataTable();

        /// <summary>
        /// true when loaded
        /// </summary>
        private bool blTableLoaded;

        /// <summary>
        /// File name the table was loaded or created for
        /// </summary>
        private string LoadedFileName;

        /// <summary>
        /// Events
        /// </summary>
        public event LocalSettingsChangedEventHandler LocalSettingsChanged;

        /// <summary>
        /// Initializes a new instance of the <see cref="SettingsXML"/> class.
        /// </summary>
        /// <param name="prmFileName">Name of file</param>
        /// <param name="prmCompany">Company folder</param>
        public SettingsXML(string prmFileName, string prmCompany)
        {
            // This is a base name. FileName appends the instance number and ".XML".
            this._FileName = prmFileName;
            this.CompanyFolder = prmCompany;
        }

        /// <summary>
        /// Gets the file name
        /// </summary>
        private string FileName
        {
            get
            {
                // For example, base "Unit" gives "Unit.XML" for instance 0 and "Unit2.XML" for
                // instance 2.
                var Instance = this.InstanceIndex > 0 ? this.InstanceIndex.ToString() : string.Empty;
                return this._FileName + Instance + ".XML";
            }
        }

        /// <summary>
        /// Get string
        /// </summary>
        /// <param name="strSetting">Name of setting</param>
        /// <param name="Default">Default value</param>
        /// <returns>In string format</returns>
        public string GetString(string strSetting, string Default = "")
        {
            try
            {
                // GetString, GetBool, GetInt and GetFloat always read instance 0 with unit ID "0",
                // which is the same key Save writes.
                this.InstanceIndex = 0;
                var stored = this.GetSetting(this.InstanceIndex.ToString(), strSetting);

                // A missing setting and a stored empty string both return Default.
                if (stored.Length > 0)
                {
                    return stored;
                }
                else
                {
                    return Default;
                }
            }
            catch (Exception)
            {
                return Default;
            }
        }

        /// <summary>
        /// Get boolean
        /// </summary>
        /// <param name="strSetting">Name of setting</param>
        /// <param name="Default">Default value</param>
        /// <returns>In boolean format</returns>
        public bool GetBool(string strSetting, bool Default = false)
        {
            var Parsed = Default;

            try
            {
                this.InstanceIndex = 0;
                var stored = this.GetSetting(this.InstanceIndex.ToString(), strSetting);

                // Save writes a bool with ToString() as "True" or "False". TryParse reads these
                // back case-insensitively.
                if (!bool.TryParse(stored, out Parsed))
                {
                    return Default;
                }
                else
                {
                    return Parsed;
                }
            }
            catch (Exception)
            {
                return Parsed;
            }
        }

        /// <summary>
        /// Get Byte
        /// </summary>
        /// <param name="strID">ID</param>
        /// <param name="strSetting">Name of setting</param>
        /// <param name="intInstance">Instance</param>
        /// <param name="Default">Default value</param>
        /// <returns>In Byte format</returns>
        public byte GetByte(string strID, string strSetting, int intInstance = 0, byte Default = 0)
        {
            var Parsed = Default;

            try
            {
                // Here the caller picks the unit ID, and intInstance selects the file name through
                // InstanceIndex.
                this.InstanceIndex = intInstance;
                var stored = this.GetSetting(strID, strSetting);

                // Values outside 0..255, for example "256" or "-1", fail to parse and return
                // Default.
                if (!byte.TryParse(stored, out Parsed))
                {
                    return Default;
                }
                else
                {
                    return Parsed;
                }
            }
            catch (Exception)
            {
                return Parsed;
            }
        }

        /// <summary>
        /// Get SByte
        /// </summary>
        /// <param name="strID">ID</param>
        /// <param name="strSetting">Name of setting</param>
        /// <param name="intInstance">Instance</param>
        /// <param name="Default">Default value</param>
        /// <returns>In SByte format</returns>
        public sbyte GetSByte(string strID, string strSetting, int intInstance = 0, sbyte Default = 0)
        {
            var Parsed = Default;

            try
            {
                this.InstanceIndex = intInstance;
                var stored = this.GetSetting(strID, strSetting);

                // Values outside -128..127 fail to parse and return Default.
                if (!sbyte.TryParse(stored, out Parsed))
                {
                    return Default;
                }
                else
                {
                    return Parsed;
                }
            }
            catch (Exception)
            {
                return Parsed;
            }
        }
        /// <summary>
        /// Get Integer
        /// </summary>
        /// <param name="strSetting">Name of setting</param>
        /// <param name="Default">Default value</param>
        /// <returns>In integer format</returns>
        public int GetInt(string strSetting, int Default = 0)
        {
            var Parsed = Default;

            try
            {
                this.InstanceIndex = 0;
                var stored = this.GetSetting(this.InstanceIndex.ToString(), strSetting);

                if (!int.TryParse(stored, out Parsed))
                {
                    return Default;
                }
                else
                {
                    return Parsed;
                }
            }
            catch (Exception)
            {
                return Parsed;
            }
        }
        /// <summary>
        /// Get Float
        /// </summary>
        /// <param name="strSetting">Name of setting</param>
        /// <param name="Default">Default value</param>
        /// <returns>In float format</returns>
        public float GetFloat(string strSetting, float Default = 0)
        {
            var Parsed = Default;

            try
            {
                this.InstanceIndex = 0;
                var stored = this.GetSetting(this.InstanceIndex.ToString(), strSetting);

                // Both this parse and Value.ToString() in Save use the current culture. A value
                // written with a comma decimal separator is not read back the same way under a
                // culture that uses a dot.
                if (!float.TryParse(stored, out Parsed))
                {
                    return Default;
                }
                else
                {
                    return Parsed;
                }
            }
            catch (Exception)
            {
                return Parsed;
            }
        }

        /// <summary>
        /// Save setting
        /// </summary>
        /// <param name="Setting">Setting</param>
        /// <param name="Value">Value</param>
        /// <param name="ShowMessage">Show message box true/false</param>
        /// <param name="FireEvent">Fire event true/false</param>
        /// <returns>True if saved, otherwise false</returns>
        public bool Save(string Setting, object Value, bool ShowMessage = false, bool FireEvent = false)
        {
            try
            {
                // only use of first instance
                this.InstanceIndex = 0;

                this.LoadSettingsTable();

                var ID = this.StripID(this.InstanceIndex.ToString());
                // This is a DataTable.Select filter. Single quotes are doubled so that a name like
                // O'Brien becomes 'O''Brien' and does not break the expression.
                var SettingsID = "UnitID ='" + ID.Replace("'", "''") + "' AND SettingName = '" + Setting.Replace("'", "''") + "'";
                var Found = this.SettingsTable.Select(SettingsID);

                // Only the first match is updated. Save updates rather than adding, so a key
                // should occur only once.
                if (Found.Length > 0)
                {
                    // Setting already exists
                    // Every value is stored as text via ToString(). A null Value throws, and the
                    // catch returns false.
                    Found[0]["SettingValue"] = Value.ToString();
                }
                else
                {
                    var NewRow = this.SettingsTable.NewRow();

                    NewRow["UnitID"] = ID;
                    NewRow["SettingName"] = Setting;
                    NewRow["SettingValue"] = Value.ToString();
                    this.SettingsTable.Rows.Add(NewRow);
                    // Row state does not affect what WriteXml writes. The whole table is written
                    // either way.
                    this.SettingsTable.AcceptChanges();
                }

                // The whole file is rewritten on every Save. The event fires only after a
                // successful write and only when FireEvent is true.
                if (this.SaveSettingsTable())
                {
                    if (ShowMessage)
                    {
                        System.Windows.Forms.MessageBox.Show("Settings saved.");
                    }

                    if (FireEvent)
                    {
                        this.FireSettingsChangeEvent();
                    }

                    return true;
                }
                else
                {
                    if (ShowMessage)
                    {
                        System.Windows.Forms.MessageBox.Show("Error saving settings.");
                    }

                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Strip the return Line feed from an ID
        /// </summary>
        /// <param name="strID">ID</param>
        /// <returns>New ID</returns>
        private string StripID(string strID)
        {
            // clean the ID before searching or inserting into the table
            return strID.TrimEnd('\r', '\n');
        }

        /// <summary>
        /// Load from file
        /// </summary>
        private void LoadSettingsTable()

        {
            // The table is read from disk once per object and instance file. Later reads and saves
            // of the same instance use the in-memory copy.
            if (!this.blTableLoaded || this.LoadedFileName != this.FileName)
            {
                var Path = this.GetSettingsPath(this.FileName);
                this.LoadedFileName = this.FileName;

                if (System.IO.File.Exists(Path) && this.LoadDataTable(Path))
                {
                    this.blTableLoaded = true;
                }
                else
                {
                    // With no file yet, or one that cannot be read, an empty table with the three
                    // columns is used. The file is written anew on the first Save.
                    this.CreateTable();
                }
            }
        }

        /// <summary>
        /// Save modified table to file
        /// </summary>
        /// <returns>True if saved</returns>
        private bool SaveSettingsTable()
        {
            try
            {
                // The lock belongs to this object, so it only serialises loads and saves made
                // through this instance.
                lock (this.FileLock)
                {
                    string strPath;

                    strPath = this.GetSettingsDirectory();
                    // Saving needs a settings directory and a table that has been loaded or
                    // created. Otherwise it returns false.
                    if (strPath.Length > 0 && this.blTableLoaded)
                    {
                        return this.SaveDataTable(strPath, this.FileName);
                    }
                }

                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Create a new table
        /// </summary>
        private void CreateTable()
        {
            this.SettingsTable = new DataTable();

            if (this.SettingsTable != null)
            {
                // DataTable.WriteXml throws when TableName is empty, so the name must be set
                // before any save.
                this.SettingsTable.TableName = "UnitSettings";
                // The column names must match the names used in the Select filters and row
                // indexers.
                this.SettingsTable.Columns.Add(new DataColumn("UnitID", typeof(string)));
                this.SettingsTable.Columns.Add(new DataColumn("SettingName", typeof(string)));
                this.SettingsTable.Columns.Add(new DataColumn("SettingValue", typeof(string)));
                this.blTableLoaded = true;
            }
        }

        /// <summary>
        /// Get Settings path
        /// </summary>
        /// <param name="strFileName">File Name</param>
        /// <returns>path of file including file name</returns>
        private string GetSettingsPath(string strFileName)
        {
            try
            {
                return this.GetSettingsDirectory() + "\\\\" + strFileName;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Get Settings directory
        /// </summary>
        /// <returns>Directory</returns>
        private string GetSettingsDirectory()
        {
            var strPath = string.Empty;

            try
            {
                // For example, a CommonApplicationData of C:\ProgramData gives
                // C:\\ProgramData\\<company>\\Peeker\\Settings.
                strPath = this.SpecialFolder().Replace("\\", "\\\\") + "\\\\" + this.CompanyFolder + "\\\\Peeker\\\\Settings";
                Pubs.PublicDirectoryCreated(strPath);

                return strPath;
            }
            catch (Exception)
            {
                // An empty result makes SaveSettingsTable return false.
                return string.Empty;
            }
        }

        /// <summary>
        /// Get special folder
        /// </summary>
        /// <returns>Special folder</returns>
        private string SpecialFolder()
        {
            // CommonApplicationData is shared by all users of the machine.
            return System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
        }

        /// <summary>
        /// Load from file
        /// </summary>
        /// <param name="strFilename">Path and file name</param>
        /// <returns>True when loaded</returns>
        private bool LoadDataTable(string strFilename)
        {
            try
            {
                lock (this.FileLock)
                {
                    if (strFilename.Length > 0 && System.IO.File.Exists(strFilename))
                    {
                        // Clear removes the rows but keeps any existing columns.
                        this.SettingsTable.Clear();

                        using (XmlReader reader = XmlReader.Create(strFilename))
                        {
                            // The file is written with WriteSchema, so ReadXml takes the column
                            // definitions from the embedded schema.
                            this.SettingsTable.ReadXml(reader);
                        }

                        return true;
                    }
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Save data table to XML
        /// </summary>
        /// <param name="strPath">Path</param>
        /// <param name="strFilename">File Name</param>
        /// <returns>True if saved</returns>
        private bool SaveDataTable(string strPath, string strFilename)
        {
            try
            {
                var strFile = strPath + "\\" + strFilename;

                if (strFilename.Length > 0)
                {
                    // The directory is checked only when the file does not exist yet.
                    if (!System.IO.File.Exists(strFile))
                    {
                        if (!this.CheckDirectory(strPath))
                        {
                            return false;
                        }
                    }

                    // The embedded schema lets a later load rebuild the three string columns even
                    // when the table starts empty.
                    this.SettingsTable.WriteXml(strFile, System.Data.XmlWriteMode.WriteSchema, true);

                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Check directory and create if it cannot be found
        /// </summary>
        /// <param name="strPath">Path</param>
        /// <returns>True if exists otherwise false</returns>
        private bool CheckDirectory(string strPath)
        {
            try
            {
                Pubs.PublicDirectoryCreated(strPath);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Fires an event to all subscribers
        /// </summary>
        private void FireSettingsChangeEvent()
        {
            // The handler is copied first, so a subscriber removed after the null check cannot
            // cause a null call.
            LocalSettingsChangedEventHandler handler = this.LocalSettingsChanged;

            if (handler != null)
            {
                handler();
            }
        }

        /// <summary>
        /// Get setting value for a setting
        /// </summary>
        /// <param name="strID">ID of unit</param>
        /// <param name="strSetting">Name of setting</param>
        /// <returns>Setting value</returns>
        private string GetSetting(string strID, string strSetting)
        {
            string SettingsID;
            string strSetID;

            try
            {
                // The first read on this object may trigger the load from disk.
                this.LoadSettingsTable();

                strSetID = this.StripID(strID);

                SettingsID = "UnitID ='" + strSetID.Replace("'", "''") + "' AND SettingName = '" + strSetting.Replace("'", "''") + "'";

                var Found = this.SettingsTable.Select(SettingsID);

                if (Found.Length > 0)
                {
                    return Found[0]["SettingValue"].ToString();
                }
                else
                {
                    // Callers see an empty string for a missing setting and substitute their own
                    // default.
                    return string.Empty;
                }
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
    }
}
