using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Booter.Comms;
using Booter.Settings;

namespace Booter
{
    /// <summary>
    /// Main window: connects to the card, sends commands and the boot command, and shows the replies
    /// </summary>
    public partial class Form1 : Form
    {
        /// <summary>
        /// Saved options
        /// </summary>
        private OptionsClass Options = new OptionsClass();

        /// <summary>
        /// Link to the card, made on Connect
        /// </summary>
        private BooterComms Comms;

        /// <summary>
        /// Set up new form
        /// </summary>
        public Form1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Serial port name: the key of a listed port, else the text typed
        /// </summary>
        private string PortName
        {
            get
            {
                return cboPort.SelectedItem is KeyValuePair<string, string> port ? port.Key : cboPort.Text;
            }
        }

        /// <summary>
        /// Baud rate typed or picked, 0 when it is not a number
        /// </summary>
        private int Baud
        {
            get
            {
                int intBaud;
                int.TryParse(cboBaud.Text, out intBaud);
                return intBaud;
            }
        }

        /// <summary>
        /// Load options and show the link fields
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            Options.Load();
            this.Icon = Properties.Resources.booter;
            this.Size = new System.Drawing.Size(Options.FormWidth, Options.FormHeight);
            FillPortList();
            rbSerial.Checked = Options.CommsType == TransmitTypeDef.SERIAL;
            rbEthernet.Checked = Options.CommsType == TransmitTypeDef.IP;
            cboPort.Text = Options.CommPortName;
            cboBaud.Text = Options.Baud.ToString();
            txtIpAddress.Text = Options.IpAddress;
            nudIpPort.Value = Options.IpPort;
        }

        /// <summary>
        /// Disconnect and save the link fields and window size
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (Comms != null)
                Comms.Disconnect(1);
            Options.CommsType = rbEthernet.Checked ? TransmitTypeDef.IP : TransmitTypeDef.SERIAL;
            Options.CommPortName = PortName;
            Options.Baud = Baud;
            Options.IpAddress = txtIpAddress.Text;
            Options.IpPort = (int)nudIpPort.Value;
            Options.FormWidth = this.Width;
            Options.FormHeight = this.Height;
            Options.Save();
        }

        /// <summary>
        /// Fill the serial port list
        /// </summary>
        private void FillPortList()
        {
            cboPort.Items.Clear();
            BooterComms.GetSerialPortList();
            if (BooterComms.SerialPortList != null)
            {
                cboPort.DisplayMember = "Value";
                foreach (KeyValuePair<string, string> port in BooterComms.SerialPortList)
                    cboPort.Items.Add(port);
            }
            else
                cboPort.Items.AddRange(new BooterComms(ConnectorType.Serial, string.Empty, 0).AvailableCOMPorts);
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            FillPortList();
        }

        /// <summary>
        /// Connect to the card over the link picked
        /// </summary>
        private void btnConnect_Click(object sender, EventArgs e)
        {
            if (Comms != null)
                Comms.Disconnect(1);
            if (rbEthernet.Checked)
                Comms = new BooterComms(ConnectorType.Ethernet, txtIpAddress.Text, (int)nudIpPort.Value);
            else
                Comms = new BooterComms(ConnectorType.Serial, PortName, Baud);
            Comms.IgnoreTimeout = !Options.ActivateTimeout;
            Comms.ResponseAvailable += Comms_ResponseAvailable;
            Comms.ConnectionStateChanged += Comms_ConnectionStateChanged;
            lblStatus.Text = Comms.Connect() ? "Connected" : "Connection failed";
        }

        private void btnDisconnect_Click(object sender, EventArgs e)
        {
            if (Comms != null)
                Comms.Disconnect(1);
        }

        /// <summary>
        /// Send the typed command
        /// </summary>
        private void btnTransmit_Click(object sender, EventArgs e)
        {
            string strCommand = Options.ConvertToUpper ? txtCommand.Text.ToUpper() : txtCommand.Text;
            byte[] bytCommand = Encoding.ASCII.GetBytes(strCommand + DEFS.NewLineChar);
            if (Comms == null || !Comms.Send(bytCommand, 0, bytCommand.Length, 1))
                lblStatus.Text = "Not connected";
        }

        /// <summary>
        /// Send the boot command that resets the DSP; no reply is awaited
        /// </summary>
        private void btnBoot_Click(object sender, EventArgs e)
        {
            byte[] bytBoot = Encoding.ASCII.GetBytes(Properties.Settings.Default.BootCommand + DEFS.NewLineChar);
            if (Comms == null || !Comms.Write(bytBoot))
                lblStatus.Text = "Not connected";
        }

        private void btnBootCommand_Click(object sender, EventArgs e)
        {
            using (frmBootCommand frm = new frmBootCommand())
            {
                frm.ShowDialog(this);
            }
        }

        private void btnClearCommand_Click(object sender, EventArgs e)
        {
            txtCommand.Clear();
        }

        private void btnClearResponse_Click(object sender, EventArgs e)
        {
            txtResponse.Clear();
        }

        /// <summary>
        /// A reply or "Timed Out", raised off the UI thread
        /// </summary>
        private void Comms_ResponseAvailable(string Response)
        {
            BeginInvoke(new Action(() => txtResponse.AppendText(Response.TrimEnd(DEFS.NewLineChar[0]).Replace(DEFS.NewLineChar, Environment.NewLine) + Environment.NewLine)));
        }

        private void Comms_ConnectionStateChanged(int intIndex)
        {
            BeginInvoke(new Action(() => lblStatus.Text = Comms.Connected ? "Connected" : "Disconnected"));
        }
    }
}
