namespace Booter
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support
        /// </summary>
        private void InitializeComponent()
        {
            this.rbSerial = new System.Windows.Forms.RadioButton();
            this.rbEthernet = new System.Windows.Forms.RadioButton();
            this.lblPort = new System.Windows.Forms.Label();
            this.cboPort = new System.Windows.Forms.ComboBox();
            this.lblBaud = new System.Windows.Forms.Label();
            this.cboBaud = new System.Windows.Forms.ComboBox();
            this.btnSearch = new System.Windows.Forms.Button();
            this.lblIpAddress = new System.Windows.Forms.Label();
            this.txtIpAddress = new System.Windows.Forms.TextBox();
            this.lblIpPort = new System.Windows.Forms.Label();
            this.nudIpPort = new System.Windows.Forms.NumericUpDown();
            this.btnConnect = new System.Windows.Forms.Button();
            this.btnDisconnect = new System.Windows.Forms.Button();
            this.lblStatus = new System.Windows.Forms.Label();
            this.txtCommand = new System.Windows.Forms.TextBox();
            this.btnTransmit = new System.Windows.Forms.Button();
            this.btnClearCommand = new System.Windows.Forms.Button();
            this.btnBootCommand = new System.Windows.Forms.Button();
            this.btnBoot = new System.Windows.Forms.Button();
            this.txtResponse = new System.Windows.Forms.TextBox();
            this.btnClearResponse = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudIpPort)).BeginInit();
            this.SuspendLayout();
            // 
            // rbSerial
            // 
            this.rbSerial.Image = global::Booter.Properties.Resources.Serial;
            this.rbSerial.Location = new System.Drawing.Point(12, 12);
            this.rbSerial.Name = "rbSerial";
            this.rbSerial.Size = new System.Drawing.Size(80, 24);
            this.rbSerial.Text = "Serial";
            this.rbSerial.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rbSerial.TabIndex = 0;
            // 
            // rbEthernet
            // 
            this.rbEthernet.Image = global::Booter.Properties.Resources.Ethernet;
            this.rbEthernet.Location = new System.Drawing.Point(100, 12);
            this.rbEthernet.Name = "rbEthernet";
            this.rbEthernet.Size = new System.Drawing.Size(90, 24);
            this.rbEthernet.Text = "Ethernet";
            this.rbEthernet.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rbEthernet.TabIndex = 1;
            // 
            // lblPort
            // 
            this.lblPort.AutoSize = true;
            this.lblPort.Location = new System.Drawing.Point(12, 47);
            this.lblPort.Name = "lblPort";
            this.lblPort.Text = "COM port";
            this.lblPort.TabIndex = 2;
            // 
            // cboPort
            // 
            this.cboPort.Location = new System.Drawing.Point(75, 44);
            this.cboPort.Name = "cboPort";
            this.cboPort.Size = new System.Drawing.Size(105, 21);
            this.cboPort.TabIndex = 3;
            // 
            // lblBaud
            // 
            this.lblBaud.AutoSize = true;
            this.lblBaud.Location = new System.Drawing.Point(188, 47);
            this.lblBaud.Name = "lblBaud";
            this.lblBaud.Text = "Baud";
            this.lblBaud.TabIndex = 4;
            // 
            // cboBaud
            // 
            this.cboBaud.Items.AddRange(new object[] {
            "9600",
            "19200",
            "38400",
            "57600",
            "115200"});
            this.cboBaud.Location = new System.Drawing.Point(225, 44);
            this.cboBaud.Name = "cboBaud";
            this.cboBaud.Size = new System.Drawing.Size(70, 21);
            this.cboBaud.TabIndex = 5;
            // 
            // btnSearch
            // 
            this.btnSearch.Image = global::Booter.Properties.Resources.Search;
            this.btnSearch.Location = new System.Drawing.Point(302, 42);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(80, 26);
            this.btnSearch.Text = "Search";
            this.btnSearch.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSearch.TabIndex = 6;
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // lblIpAddress
            // 
            this.lblIpAddress.AutoSize = true;
            this.lblIpAddress.Location = new System.Drawing.Point(12, 79);
            this.lblIpAddress.Name = "lblIpAddress";
            this.lblIpAddress.Text = "IP address";
            this.lblIpAddress.TabIndex = 7;
            // 
            // txtIpAddress
            // 
            this.txtIpAddress.Location = new System.Drawing.Point(75, 76);
            this.txtIpAddress.Name = "txtIpAddress";
            this.txtIpAddress.Size = new System.Drawing.Size(105, 20);
            this.txtIpAddress.TabIndex = 8;
            // 
            // lblIpPort
            // 
            this.lblIpPort.AutoSize = true;
            this.lblIpPort.Location = new System.Drawing.Point(188, 79);
            this.lblIpPort.Name = "lblIpPort";
            this.lblIpPort.Text = "Port";
            this.lblIpPort.TabIndex = 9;
            // 
            // nudIpPort
            // 
            this.nudIpPort.Location = new System.Drawing.Point(225, 76);
            this.nudIpPort.Name = "nudIpPort";
            this.nudIpPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.nudIpPort.Size = new System.Drawing.Size(70, 20);
            this.nudIpPort.TabIndex = 10;
            // 
            // btnConnect
            // 
            this.btnConnect.Image = global::Booter.Properties.Resources.Connect;
            this.btnConnect.Location = new System.Drawing.Point(12, 106);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(100, 30);
            this.btnConnect.Text = "Connect";
            this.btnConnect.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnConnect.TabIndex = 11;
            this.btnConnect.UseVisualStyleBackColor = true;
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // btnDisconnect
            // 
            this.btnDisconnect.Image = global::Booter.Properties.Resources.Disconnect;
            this.btnDisconnect.Location = new System.Drawing.Point(118, 106);
            this.btnDisconnect.Name = "btnDisconnect";
            this.btnDisconnect.Size = new System.Drawing.Size(100, 30);
            this.btnDisconnect.Text = "Disconnect";
            this.btnDisconnect.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnDisconnect.TabIndex = 12;
            this.btnDisconnect.UseVisualStyleBackColor = true;
            this.btnDisconnect.Click += new System.EventHandler(this.btnDisconnect_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(230, 115);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Text = "Not connected";
            this.lblStatus.TabIndex = 13;
            // 
            // txtCommand
            // 
            this.txtCommand.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.txtCommand.Location = new System.Drawing.Point(12, 146);
            this.txtCommand.Name = "txtCommand";
            this.txtCommand.Size = new System.Drawing.Size(300, 20);
            this.txtCommand.TabIndex = 14;
            // 
            // btnTransmit
            // 
            this.btnTransmit.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.btnTransmit.Image = global::Booter.Properties.Resources.Transmit;
            this.btnTransmit.Location = new System.Drawing.Point(320, 144);
            this.btnTransmit.Name = "btnTransmit";
            this.btnTransmit.Size = new System.Drawing.Size(130, 26);
            this.btnTransmit.Text = "Transmit";
            this.btnTransmit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnTransmit.TabIndex = 15;
            this.btnTransmit.UseVisualStyleBackColor = true;
            this.btnTransmit.Click += new System.EventHandler(this.btnTransmit_Click);
            // 
            // btnClearCommand
            // 
            this.btnClearCommand.Image = global::Booter.Properties.Resources.Delete_Requests;
            this.btnClearCommand.Location = new System.Drawing.Point(12, 176);
            this.btnClearCommand.Name = "btnClearCommand";
            this.btnClearCommand.Size = new System.Drawing.Size(120, 28);
            this.btnClearCommand.Text = "Clear command";
            this.btnClearCommand.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnClearCommand.TabIndex = 16;
            this.btnClearCommand.UseVisualStyleBackColor = true;
            this.btnClearCommand.Click += new System.EventHandler(this.btnClearCommand_Click);
            // 
            // btnBootCommand
            // 
            this.btnBootCommand.Location = new System.Drawing.Point(140, 176);
            this.btnBootCommand.Name = "btnBootCommand";
            this.btnBootCommand.Size = new System.Drawing.Size(110, 28);
            this.btnBootCommand.Text = "Boot command...";
            this.btnBootCommand.TabIndex = 17;
            this.btnBootCommand.UseVisualStyleBackColor = true;
            this.btnBootCommand.Click += new System.EventHandler(this.btnBootCommand_Click);
            // 
            // btnBoot
            // 
            this.btnBoot.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.btnBoot.Location = new System.Drawing.Point(320, 176);
            this.btnBoot.Name = "btnBoot";
            this.btnBoot.Size = new System.Drawing.Size(130, 28);
            this.btnBoot.Text = "Boot";
            this.btnBoot.TabIndex = 18;
            this.btnBoot.UseVisualStyleBackColor = true;
            this.btnBoot.Click += new System.EventHandler(this.btnBoot_Click);
            // 
            // txtResponse
            // 
            this.txtResponse.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.txtResponse.Location = new System.Drawing.Point(12, 212);
            this.txtResponse.Name = "txtResponse";
            this.txtResponse.Multiline = true;
            this.txtResponse.ReadOnly = true;
            this.txtResponse.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtResponse.Size = new System.Drawing.Size(438, 300);
            this.txtResponse.TabIndex = 19;
            // 
            // btnClearResponse
            // 
            this.btnClearResponse.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.btnClearResponse.Image = global::Booter.Properties.Resources.Delete_Response;
            this.btnClearResponse.Location = new System.Drawing.Point(12, 520);
            this.btnClearResponse.Name = "btnClearResponse";
            this.btnClearResponse.Size = new System.Drawing.Size(130, 28);
            this.btnClearResponse.Text = "Clear response";
            this.btnClearResponse.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnClearResponse.TabIndex = 20;
            this.btnClearResponse.UseVisualStyleBackColor = true;
            this.btnClearResponse.Click += new System.EventHandler(this.btnClearResponse_Click);
            // 
            // Form1
            // 
            this.AcceptButton = this.btnTransmit;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(459, 561);
            this.Controls.Add(this.btnClearResponse);
            this.Controls.Add(this.txtResponse);
            this.Controls.Add(this.btnBoot);
            this.Controls.Add(this.btnBootCommand);
            this.Controls.Add(this.btnClearCommand);
            this.Controls.Add(this.btnTransmit);
            this.Controls.Add(this.txtCommand);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.btnDisconnect);
            this.Controls.Add(this.btnConnect);
            this.Controls.Add(this.nudIpPort);
            this.Controls.Add(this.lblIpPort);
            this.Controls.Add(this.txtIpAddress);
            this.Controls.Add(this.lblIpAddress);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.cboBaud);
            this.Controls.Add(this.lblBaud);
            this.Controls.Add(this.cboPort);
            this.Controls.Add(this.lblPort);
            this.Controls.Add(this.rbEthernet);
            this.Controls.Add(this.rbSerial);
            this.Name = "Form1";
            this.Text = "Booter";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            ((System.ComponentModel.ISupportInitialize)(this.nudIpPort)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.RadioButton rbSerial;
        private System.Windows.Forms.RadioButton rbEthernet;
        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.ComboBox cboPort;
        private System.Windows.Forms.Label lblBaud;
        private System.Windows.Forms.ComboBox cboBaud;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.Label lblIpAddress;
        private System.Windows.Forms.TextBox txtIpAddress;
        private System.Windows.Forms.Label lblIpPort;
        private System.Windows.Forms.NumericUpDown nudIpPort;
        private System.Windows.Forms.Button btnConnect;
        private System.Windows.Forms.Button btnDisconnect;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.TextBox txtCommand;
        private System.Windows.Forms.Button btnTransmit;
        private System.Windows.Forms.Button btnClearCommand;
        private System.Windows.Forms.Button btnBootCommand;
        private System.Windows.Forms.Button btnBoot;
        private System.Windows.Forms.TextBox txtResponse;
        private System.Windows.Forms.Button btnClearResponse;
    }
}
