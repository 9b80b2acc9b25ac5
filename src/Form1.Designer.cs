namespace WindowsFormsApplication1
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.SetAddressBox = new System.Windows.Forms.TextBox();
            this.btnInitialize = new System.Windows.Forms.Button();
            this.btnEstablishTransmitter = new System.Windows.Forms.Button();
            this.labelE = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblTransmitterInitialized = new System.Windows.Forms.Label();
            this.labelC = new System.Windows.Forms.Label();
            this.labelA = new System.Windows.Forms.Label();
            this.UserGroupBox = new System.Windows.Forms.GroupBox();
            this.tbMasterRemAddr = new System.Windows.Forms.TextBox();
            this.btnGetConnections = new System.Windows.Forms.Button();
            this.cmbbxComPorts = new System.Windows.Forms.ComboBox();
            this.btnOpenPort = new System.Windows.Forms.Button();
            this.btnSetAddress = new System.Windows.Forms.Button();
            this.labelB = new System.Windows.Forms.Label();
            this.TransmitterGroupBox = new System.Windows.Forms.GroupBox();
            this.tbMasterAddr = new System.Windows.Forms.TextBox();
            this.tbTransmitterVersion = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.ReceiverGroupBox = new System.Windows.Forms.GroupBox();
            this.tbSlaveAddr = new System.Windows.Forms.TextBox();
            this.tbReceiverVersion = new System.Windows.Forms.TextBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnTransmitterReset = new System.Windows.Forms.Button();
            this.btnReceiverReset = new System.Windows.Forms.Button();
            this.btnTestConnection = new System.Windows.Forms.Button();
            this.UserGroupBox.SuspendLayout();
            this.TransmitterGroupBox.SuspendLayout();
            this.ReceiverGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // SetAddressBox
            // 
            this.SetAddressBox.Location = new System.Drawing.Point(6, 62);
            this.SetAddressBox.Name = "SetAddressBox";
            this.SetAddressBox.Size = new System.Drawing.Size(106, 20);
            this.SetAddressBox.TabIndex = 14;
            this.SetAddressBox.Text = "Enter Address";
            // 
            // btnInitialize
            // 
            this.btnInitialize.Location = new System.Drawing.Point(6, 154);
            this.btnInitialize.Name = "btnInitialize";
            this.btnInitialize.Size = new System.Drawing.Size(123, 40);
            this.btnInitialize.TabIndex = 17;
            this.btnInitialize.Text = "Initialize";
            this.toolTip1.SetToolTip(this.btnInitialize, "First time use only. This initializes the repeater");
            this.btnInitialize.UseVisualStyleBackColor = true;
            this.btnInitialize.Click += new System.EventHandler(this.Initialize);
            // 
            // btnEstablishTransmitter
            // 
            this.btnEstablishTransmitter.Location = new System.Drawing.Point(133, 108);
            this.btnEstablishTransmitter.Name = "btnEstablishTransmitter";
            this.btnEstablishTransmitter.Size = new System.Drawing.Size(123, 40);
            this.btnEstablishTransmitter.TabIndex = 18;
            this.btnEstablishTransmitter.Text = "Establish Connection";
            this.toolTip1.SetToolTip(this.btnEstablishTransmitter, "This connects the master transceiver to the master remote device ");
            this.btnEstablishTransmitter.UseVisualStyleBackColor = true;
            this.btnEstablishTransmitter.Click += new System.EventHandler(this.btnEstablishTransmitter_Click);
            // 
            // labelE
            // 
            this.labelE.AutoSize = true;
            this.labelE.Location = new System.Drawing.Point(6, 40);
            this.labelE.Name = "labelE";
            this.labelE.Size = new System.Drawing.Size(80, 13);
            this.labelE.TabIndex = 23;
            this.labelE.Text = "Master Version:";
            this.toolTip1.SetToolTip(this.labelE, "This is the current software version of the master transceiver");
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 40);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(75, 13);
            this.label2.TabIndex = 24;
            this.label2.Text = "Slave Version:";
            this.toolTip1.SetToolTip(this.label2, "This is the current software version of the slave transceiver");
            // 
            // lblTransmitterInitialized
            // 
            this.lblTransmitterInitialized.AutoSize = true;
            this.lblTransmitterInitialized.Location = new System.Drawing.Point(65, 202);
            this.lblTransmitterInitialized.Name = "lblTransmitterInitialized";
            this.lblTransmitterInitialized.Size = new System.Drawing.Size(53, 13);
            this.lblTransmitterInitialized.TabIndex = 30;
            this.lblTransmitterInitialized.Text = "Unknown";
            // 
            // labelC
            // 
            this.labelC.AutoSize = true;
            this.labelC.Location = new System.Drawing.Point(6, 202);
            this.labelC.Name = "labelC";
            this.labelC.Size = new System.Drawing.Size(53, 13);
            this.labelC.TabIndex = 29;
            this.labelC.Text = "Initialized:";
            // 
            // labelA
            // 
            this.labelA.AutoSize = true;
            this.labelA.Location = new System.Drawing.Point(6, 108);
            this.labelA.Name = "labelA";
            this.labelA.Size = new System.Drawing.Size(123, 13);
            this.labelA.TabIndex = 27;
            this.labelA.Text = "Master Remote Address:";
            this.toolTip1.SetToolTip(this.labelA, "This is the address that the master transceiver communicates with");
            // 
            // UserGroupBox
            // 
            this.UserGroupBox.Controls.Add(this.tbMasterRemAddr);
            this.UserGroupBox.Controls.Add(this.labelC);
            this.UserGroupBox.Controls.Add(this.lblTransmitterInitialized);
            this.UserGroupBox.Controls.Add(this.btnGetConnections);
            this.UserGroupBox.Controls.Add(this.cmbbxComPorts);
            this.UserGroupBox.Controls.Add(this.labelA);
            this.UserGroupBox.Controls.Add(this.btnOpenPort);
            this.UserGroupBox.Controls.Add(this.btnSetAddress);
            this.UserGroupBox.Controls.Add(this.btnEstablishTransmitter);
            this.UserGroupBox.Controls.Add(this.SetAddressBox);
            this.UserGroupBox.Controls.Add(this.btnInitialize);
            this.UserGroupBox.Controls.Add(this.btnTestConnection);
            this.UserGroupBox.Controls.Add(this.btnTransmitterReset);
            this.UserGroupBox.Controls.Add(this.btnReceiverReset);
            this.UserGroupBox.Location = new System.Drawing.Point(12, 12);
            this.UserGroupBox.Name = "UserGroupBox";
            this.UserGroupBox.Size = new System.Drawing.Size(263, 272);
            this.UserGroupBox.TabIndex = 31;
            this.UserGroupBox.TabStop = false;
            // 
            // tbMasterRemAddr
            // 
            this.tbMasterRemAddr.BackColor = System.Drawing.SystemColors.Menu;
            this.tbMasterRemAddr.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbMasterRemAddr.Location = new System.Drawing.Point(9, 129);
            this.tbMasterRemAddr.Name = "tbMasterRemAddr";
            this.tbMasterRemAddr.Size = new System.Drawing.Size(106, 13);
            this.tbMasterRemAddr.TabIndex = 38;
            this.tbMasterRemAddr.Text = "Unknown";
            // 
            // btnGetConnections
            // 
            this.btnGetConnections.Location = new System.Drawing.Point(133, 154);
            this.btnGetConnections.Name = "btnGetConnections";
            this.btnGetConnections.Size = new System.Drawing.Size(123, 40);
            this.btnGetConnections.TabIndex = 37;
            this.btnGetConnections.Text = "Scan for Devices";
            this.toolTip1.SetToolTip(this.btnGetConnections, "This creates a list of all the BT connections within range");
            this.btnGetConnections.UseVisualStyleBackColor = true;
            this.btnGetConnections.Click += new System.EventHandler(this.btnGetConnections_Click);
            // 
            // cmbbxComPorts
            // 
            this.cmbbxComPorts.FormattingEnabled = true;
            this.cmbbxComPorts.Location = new System.Drawing.Point(6, 19);
            this.cmbbxComPorts.Name = "cmbbxComPorts";
            this.cmbbxComPorts.Size = new System.Drawing.Size(106, 21);
            this.cmbbxComPorts.TabIndex = 0;
            this.cmbbxComPorts.Click += new System.EventHandler(this.cmbbxComPorts_Click);
            // 
            // btnOpenPort
            // 
            this.btnOpenPort.Location = new System.Drawing.Point(133, 17);
            this.btnOpenPort.Name = "btnOpenPort";
            this.btnOpenPort.Size = new System.Drawing.Size(75, 23);
            this.btnOpenPort.TabIndex = 2;
            this.btnOpenPort.Text = "Open Port";
            this.toolTip1.SetToolTip(this.btnOpenPort, "This opens the selected USB port");
            this.btnOpenPort.UseVisualStyleBackColor = true;
            this.btnOpenPort.Click += new System.EventHandler(this.btnOpenPort_Click);
            // 
            // btnSetAddress
            // 
            this.btnSetAddress.Location = new System.Drawing.Point(133, 62);
            this.btnSetAddress.Name = "btnSetAddress";
            this.btnSetAddress.Size = new System.Drawing.Size(123, 40);
            this.btnSetAddress.TabIndex = 15;
            this.btnSetAddress.Text = "Set Master Remote Address";
            this.toolTip1.SetToolTip(this.btnSetAddress, "This sets the master remote address");
            this.btnSetAddress.UseVisualStyleBackColor = true;
            this.btnSetAddress.Click += new System.EventHandler(this.btnSetAddress_Click);
            // 
            // labelB
            // 
            this.labelB.AutoSize = true;
            this.labelB.Location = new System.Drawing.Point(6, 19);
            this.labelB.Name = "labelB";
            this.labelB.Size = new System.Drawing.Size(78, 13);
            this.labelB.TabIndex = 34;
            this.labelB.Text = "Slave Address:";
            this.toolTip1.SetToolTip(this.labelB, "This is the address of the slave transceiver");
            // 
            // TransmitterGroupBox
            // 
            this.TransmitterGroupBox.Controls.Add(this.tbMasterAddr);
            this.TransmitterGroupBox.Controls.Add(this.tbTransmitterVersion);
            this.TransmitterGroupBox.Controls.Add(this.label1);
            this.TransmitterGroupBox.Controls.Add(this.labelE);
            this.TransmitterGroupBox.Location = new System.Drawing.Point(281, 12);
            this.TransmitterGroupBox.Name = "TransmitterGroupBox";
            this.TransmitterGroupBox.Size = new System.Drawing.Size(180, 64);
            this.TransmitterGroupBox.TabIndex = 36;
            this.TransmitterGroupBox.TabStop = false;
            this.TransmitterGroupBox.Text = "Master Settings";
            // 
            // tbMasterAddr
            // 
            this.tbMasterAddr.BackColor = System.Drawing.SystemColors.Menu;
            this.tbMasterAddr.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbMasterAddr.Location = new System.Drawing.Point(92, 19);
            this.tbMasterAddr.Name = "tbMasterAddr";
            this.tbMasterAddr.Size = new System.Drawing.Size(76, 13);
            this.tbMasterAddr.TabIndex = 37;
            this.tbMasterAddr.Text = "Unknown";
            // 
            // tbTransmitterVersion
            // 
            this.tbTransmitterVersion.BackColor = System.Drawing.SystemColors.Menu;
            this.tbTransmitterVersion.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbTransmitterVersion.Location = new System.Drawing.Point(92, 40);
            this.tbTransmitterVersion.Name = "tbTransmitterVersion";
            this.tbTransmitterVersion.Size = new System.Drawing.Size(76, 13);
            this.tbTransmitterVersion.TabIndex = 31;
            this.tbTransmitterVersion.Text = "Unknown";
            this.tbTransmitterVersion.TextChanged += new System.EventHandler(this.tbTransmitterVersion_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(83, 13);
            this.label1.TabIndex = 29;
            this.label1.Text = "Master Address:";
            this.toolTip1.SetToolTip(this.label1, "This is the address of the master transceiver");
            // 
            // ReceiverGroupBox
            // 
            this.ReceiverGroupBox.Controls.Add(this.tbSlaveAddr);
            this.ReceiverGroupBox.Controls.Add(this.tbReceiverVersion);
            this.ReceiverGroupBox.Controls.Add(this.labelB);
            this.ReceiverGroupBox.Controls.Add(this.label2);
            this.ReceiverGroupBox.Location = new System.Drawing.Point(467, 12);
            this.ReceiverGroupBox.Name = "ReceiverGroupBox";
            this.ReceiverGroupBox.Size = new System.Drawing.Size(180, 64);
            this.ReceiverGroupBox.TabIndex = 37;
            this.ReceiverGroupBox.TabStop = false;
            this.ReceiverGroupBox.Text = "Slave Settings";
            // 
            // tbSlaveAddr
            // 
            this.tbSlaveAddr.BackColor = System.Drawing.SystemColors.Menu;
            this.tbSlaveAddr.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbSlaveAddr.Location = new System.Drawing.Point(87, 19);
            this.tbSlaveAddr.Name = "tbSlaveAddr";
            this.tbSlaveAddr.Size = new System.Drawing.Size(80, 13);
            this.tbSlaveAddr.TabIndex = 37;
            this.tbSlaveAddr.Text = "Unknown";
            // 
            // tbReceiverVersion
            // 
            this.tbReceiverVersion.BackColor = System.Drawing.SystemColors.Menu;
            this.tbReceiverVersion.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbReceiverVersion.Location = new System.Drawing.Point(87, 40);
            this.tbReceiverVersion.Name = "tbReceiverVersion";
            this.tbReceiverVersion.Size = new System.Drawing.Size(80, 13);
            this.tbReceiverVersion.TabIndex = 36;
            this.tbReceiverVersion.Text = "Unknown";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(281, 82);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox1.Size = new System.Drawing.Size(366, 264);
            this.textBox1.TabIndex = 16;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(60, 290);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(160, 105);
            this.pictureBox1.TabIndex = 39;
            this.pictureBox1.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBox1, "Help me! Im being held prisoner by QZ, being forced to program against my will");
            // 
            // btnTestConnection
            // 
            this.btnTestConnection.Location = new System.Drawing.Point(133, 197);
            this.btnTestConnection.Name = "btnTestConnection";
            this.btnTestConnection.Size = new System.Drawing.Size(123, 23);
            this.btnTestConnection.TabIndex = 40;
            this.btnTestConnection.Text = "Test Connection";
            this.toolTip1.SetToolTip(this.btnTestConnection, "This shows the connection status of the transceiver on the line");
            this.btnTestConnection.UseVisualStyleBackColor = true;
            this.btnTestConnection.Click += new System.EventHandler(this.btnTestConnection_Click);
            // 
            // btnTransmitterReset
            // 
            this.btnTransmitterReset.Location = new System.Drawing.Point(6, 226);
            this.btnTransmitterReset.Name = "btnTransmitterReset";
            this.btnTransmitterReset.Size = new System.Drawing.Size(123, 40);
            this.btnTransmitterReset.TabIndex = 41;
            this.btnTransmitterReset.Text = "Reset Master";
            this.toolTip1.SetToolTip(this.btnTransmitterReset, "This resets the master transceiver to its factory settings");
            this.btnTransmitterReset.UseVisualStyleBackColor = true;
            this.btnTransmitterReset.Click += new System.EventHandler(this.btnTransmitterReset_Click);
            // 
            // btnReceiverReset
            // 
            this.btnReceiverReset.Location = new System.Drawing.Point(133, 226);
            this.btnReceiverReset.Name = "btnReceiverReset";
            this.btnReceiverReset.Size = new System.Drawing.Size(123, 40);
            this.btnReceiverReset.TabIndex = 42;
            this.btnReceiverReset.Text = "Reset Slave";
            this.toolTip1.SetToolTip(this.btnReceiverReset, "This resets the slave transceiver to its factory settings");
            this.btnReceiverReset.UseVisualStyleBackColor = true;
            this.btnReceiverReset.Click += new System.EventHandler(this.btnReceiverReset_Click);
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 10000;
            this.toolTip1.InitialDelay = 500;
            this.toolTip1.ReshowDelay = 100;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(652, 409);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.ReceiverGroupBox);
            this.Controls.Add(this.TransmitterGroupBox);
            this.Controls.Add(this.UserGroupBox);
            this.Controls.Add(this.textBox1);
            this.Name = "Form1";
            this.Text = "Repeater Setup 0.02";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Resize += new System.EventHandler(this.Form1_Resize);
            this.UserGroupBox.ResumeLayout(false);
            this.UserGroupBox.PerformLayout();
            this.TransmitterGroupBox.ResumeLayout(false);
            this.TransmitterGroupBox.PerformLayout();
            this.ReceiverGroupBox.ResumeLayout(false);
            this.ReceiverGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.TextBox SetAddressBox;
        private System.Windows.Forms.Button btnInitialize;
        private System.Windows.Forms.Button btnEstablishTransmitter;
        private System.Windows.Forms.Label labelE;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label labelC;
        private System.Windows.Forms.Label labelA;
        private System.Windows.Forms.GroupBox UserGroupBox;
        private System.Windows.Forms.ComboBox cmbbxComPorts;
        private System.Windows.Forms.Button btnOpenPort;
        private System.Windows.Forms.Label labelB;
        private System.Windows.Forms.GroupBox TransmitterGroupBox;
        private System.Windows.Forms.GroupBox ReceiverGroupBox;
        private System.Windows.Forms.Button btnGetConnections;
        private System.Windows.Forms.TextBox textBox1;
        internal System.Windows.Forms.Label lblTransmitterInitialized;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.TextBox tbTransmitterVersion;
        private System.Windows.Forms.TextBox tbReceiverVersion;
        internal System.Windows.Forms.TextBox tbMasterAddr;
        internal System.Windows.Forms.TextBox tbSlaveAddr;
        private System.Windows.Forms.TextBox tbMasterRemAddr;
        private System.Windows.Forms.Button btnSetAddress;
        private System.Windows.Forms.Button btnTransmitterReset;
        private System.Windows.Forms.Button btnReceiverReset;
        private System.Windows.Forms.Button btnTestConnection;
    }
}
