/*
 * Round-trips values through OptionsClass and through SettingsXML files in the company folder.
 * Each test uses its own settings name, so the tests do not read each other's files.
 */
using System;
using System.IO;
using Booter.Settings;
using Xunit;

namespace Booter.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void OptionsSavedAreWhatLoadGivesBack()
        {
            // Every option gets a set value, so each Assert.Equal below checks a round trip
            // through the file.
            OptionsClass saved = new OptionsClass
            {
                Baud = 9600,
                BeepOnReceive = false,
                CommPortName = "/dev/ttyUSB7",
                CommsType = TransmitTypeDef.IP,
                ConvertToUpper = false,
                FormHeight = 640,
                FormWidth = 520,
                Interval_mS = 250.5f,
                IpAddress = "127.0.0.1",
                IpPort = 10002,
                LogComms = true,
                ShowTimeStamp = true,
                ShowTransmitCommand = true,
                LogPath = "/tmp/booter-log",
                Filename = "Card log",
                SendAsBinary = true,
                ActivateTimeout = false,
            };
            // Save shows a modal "Settings saved." box, so the timer must be armed first or Save
            // would block.
            CardListener.CloseMessageBoxSoon();
            saved.Save();

            // A fresh object, so the values can only come from what Save wrote.
            OptionsClass loaded = new OptionsClass();
            loaded.Load();

            Assert.Equal(saved.Baud, loaded.Baud);
            Assert.Equal(saved.BeepOnReceive, loaded.BeepOnReceive);
            Assert.Equal(saved.CommPortName, loaded.CommPortName);
            Assert.Equal(saved.CommsType, loaded.CommsType);
            Assert.Equal(saved.ConvertToUpper, loaded.ConvertToUpper);
            Assert.Equal(saved.FormHeight, loaded.FormHeight);
            Assert.Equal(saved.FormWidth, loaded.FormWidth);
            // 250.5 is exact in binary floating point, so direct equality holds if the file keeps
            // the value.
            Assert.Equal(saved.Interval_mS, loaded.Interval_mS);
            Assert.Equal(saved.IpAddress, loaded.IpAddress);
            Assert.Equal(saved.IpPort, loaded.IpPort);
            Assert.Equal(saved.LogComms, loaded.LogComms);
            Assert.Equal(saved.ShowTimeStamp, loaded.ShowTimeStamp);
            Assert.Equal(saved.ShowTransmitCommand, loaded.ShowTransmitCommand);
            Assert.Equal(saved.LogPath, loaded.LogPath);
            Assert.Equal(saved.Filename, loaded.Filename);
            Assert.Equal(saved.SendAsBinary, loaded.SendAsBinary);
            Assert.Equal(saved.ActivateTimeout, loaded.ActivateTimeout);
            // The values are in the file too, where the next run reads them.
            Assert.Equal(9600, new SettingsXML("Booter", Properties.Settings.Default.Company).GetInt(SavedSettings.LocalBaud));
        }

        [Fact]
        public void EachInstanceReadsAndSavesItsOwnFile()
        {
            SettingsXML settings = new SettingsXML("BooterInstances", Properties.Settings.Default.Company);
            Assert.True(settings.Save("Unit", 5));
            // Instance 2 has a file of its own, BooterInstances2.XML, which no one has written.
            Assert.Equal(0, settings.GetByte("0", "Unit", 2));
            // Saving on the same object after it has read instance 2 must still write the default
            // file, and the fresh object below checks that Unit is still 5 there.
            Assert.True(settings.Save("Other", 1));
            Assert.Equal(5, new SettingsXML("BooterInstances", Properties.Settings.Default.Company).GetInt("Unit"));
        }

        [Fact]
        public void UnreadableFileIsWrittenAnewOnSave()
        {
            // The path where the test expects SettingsXML to keep the file for this name, under
            // the company folder.
            string strFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                Properties.Settings.Default.Company, "Peeker", "Settings", "BooterUnreadable.XML");
            Directory.CreateDirectory(Path.GetDirectoryName(strFile));
            // Truncated XML that cannot be parsed.
            File.WriteAllText(strFile, "<?xml version=\"1.0\"?><NewDataSet><broken");
            SettingsXML settings = new SettingsXML("BooterUnreadable", Properties.Settings.Default.Company);
            // The default 7 comes back when the file cannot be read.
            Assert.Equal(7, settings.GetInt("Unit", 7));
            Assert.True(settings.Save("Unit", 5));
            // A fresh object reading 5 shows that Save replaced the broken file.
            Assert.Equal(5, new SettingsXML("BooterUnreadable", Properties.Settings.Default.Company).GetInt("Unit"));
        }
    }
}
