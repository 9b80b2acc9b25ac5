/*
 * Form1 lets the user pick a serial port, or "FIND" to try every port, and open it through one
 * shared Port object. The buttons then send device commands through that Port: set the remote
 * address, connect, test, scan and factory reset. Opening a port sets the startUp and firstSwitch
 * flags and enters command mode. Closing leaves command mode, closes the port and zeroes the
 * device counts. Log writes timestamped lines to the output box from any thread, and getter
 * methods return the form's status controls to callers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO.Ports;

namespace WindowsFormsApplication1
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Sits first in the port list; when it is selected, or nothing is, OpenPort tries every
        /// port name the system reports instead of one.
        /// </summary>
        public static readonly string FIND_TEXT = "FIND";
    
        public static MODE mode = MODE.MASTER;
        public static int BTBaud = 4096;

        /// <summary>
        /// Every handler sends its commands through this one instance, created along with the form.
        /// </summary>
        private Port USBPort = new Port();    

        public static int TransmitterCount = 0, ReceiverCount = 0;
        public static bool initializing = false;
        public static bool gettingDeviceInfo = false;
        public static bool startUp = false;
        public static bool firstSwitch = true;
      
        public static bool factoryReset = false;
        public static bool connectionQuery = false;

        public static int t_auth = 5;
        public static int r_auth = 5;

        private string address = "";

        public Form1()
        {
            InitializeComponent();
            cmbbxComPorts.Items.Clear();
            cmbbxComPorts.Items.Add(FIND_TEXT);
            cmbbxComPorts.Items.AddRange(SerialPort.GetPortNames());
            // Index 0 is FIND_TEXT, so by default opening a port searches all ports.
            cmbbxComPorts.SelectedIndex = 0;
        }
        public static void Disable()
        {
            
        }
        public static void Enable()
        {
            
        }
        private void btnOpenPort_Click(object sender, EventArgs e)
        {
            // The same button opens or closes, depending on the port's current state.
            if (USBPort.isOpen())
                ClosePort();
            else
                OpenPort();
        }
        private void OpenPort()
        {        
            List<string> portNames = new List<string>();

           if (cmbbxComPorts.SelectedItem == null || cmbbxComPorts.SelectedItem.ToString().Equals(FIND_TEXT))
            {
                foreach (string name in SerialPort.GetPortNames())
                    portNames.Add(name);
            }    
            else
                portNames.Add(cmbbxComPorts.SelectedItem.ToString());
  
            // Candidates are tried in order and the loop stops at the first that opens; each
            // failed one is closed before the next. With FIND and ports COM1 and COM3, a failure
            // on COM1 moves on to COM3. If none opens, nothing is logged and the UI stays as it
            // was.
            foreach (string name in portNames)
            {
                USBPort.Open(name);
                if (USBPort.IsPortOpen())
                {
                    PortOpened();
                    break;
                }
                else
                    USBPort.close();
            }   
        }
        private void ClosePort()
        {
            PortClosed();
        }
        private void PortOpened()
        {
            btnOpenPort.Text = "Close Port";
            // Shows the port that actually opened, which matters when FIND was selected, and locks
            // the list while the port is open.
            cmbbxComPorts.SelectedItem = USBPort.getPortName();
            cmbbxComPorts.Enabled = false;   
            firstSwitch = true;
            startUp = true;
            // Command mode is entered last, after the flags are set.
            USBPort.enterCommandMode();
            
        }
        private void PortClosed()
        {
            // Command mode is left while the port is still open, before it is closed.
            USBPort.leaveCommandMode();
            USBPort.close();

            // The UI and counters are reset only if the port really reports closed; otherwise just
            // a failure line is logged.
            if (!USBPort.isOpen())
            {
                btnOpenPort.Text = "Open Port";
                cmbbxComPorts.Enabled = true;
                Log(USBPort.getPortName() + " closed");
                TransmitterCount = ReceiverCount = 0;
                Log("Please Disconnect device.");           
                Enable();
            }
            else
                Log("Could not close port");
        }

        public  void Log(string LogInfo)
        {
            // Each line is stamped with the local long time and ends in CRLF, which the multiline
            // TextBox needs to break lines.
            // A line read by ReadLine keeps its '\r'; Mono's TextBox loses what follows "\r\r\n".
            LogInfo = LogInfo.TrimEnd('\r');
            string logLine = System.String.Format("{0:G}: INFO: {1}" + "\r\n", System.DateTime.Now.ToLongTimeString(), LogInfo);
            // Calls from another thread are queued with BeginInvoke, so Log returns without
            // waiting for the text to appear.
            if (textBox1.InvokeRequired)
            {
                textBox1.BeginInvoke((MethodInvoker)delegate() { textBox1.AppendText(logLine); });
            }
            else
                textBox1.AppendText(logLine );
           
        }
        /// <summary>
        /// Runs on every click of the list, so it shows the ports present at that moment; unlike
        /// the constructor it selects no item.
        /// </summary>
        private void refreshUSBPorts()
        {
            cmbbxComPorts.Items.Clear();
            cmbbxComPorts.Items.Add(FIND_TEXT);
            cmbbxComPorts.Items.AddRange(SerialPort.GetPortNames());
        }
        private void Initialize(object sender, EventArgs e)
        {
            lblTransmitterInitialized.Text = "No"; 
            Disable();
            USBPort.Initialize();
        }
        private void btnSetAddress_Click(object sender, EventArgs e)
        {
            Disable();
            try
            {
                // Only the length is checked: a 12-character entry is sent as-is, while the
                // 13-character placeholder "Enter Address" is rejected. Any exception from
                // setRemoteAddress is logged, and Enable runs on every path.
                if (SetAddressBox.TextLength == 12)
                {
                    address = SetAddressBox.Text;
                    USBPort.setRemoteAddress(address);
                }
                else
                    Log("Invalid Address");
            }
            catch
            {
                Log("Could not remote address.");
            }
            
            Enable();
        }
        private void btnEstablishTransmitter_Click(object sender, EventArgs e)
        {
            USBPort.connect();
        }
       
        private void btnGetConnections_Click(object sender, EventArgs e)
        {
            // The log is cleared even when the port is closed, in which case nothing else happens.
            textBox1.Clear();
            if (USBPort != null && USBPort.isOpen())
            {
                Disable();
                connectionQuery = true;
                // In slave mode the query is sent directly; in master mode changeSides is called
                // instead, with connectionQuery already set.
                if (mode == MODE.SLAVE)
                    USBPort.connectionQuery();
                else
                {
                    USBPort.changeSides();
                }
            }
        }     
        private void btnTestConnection_Click(object sender, EventArgs e)
        {
            USBPort.testConnection();
        }

        private void btnReceiverReset_Click(object sender, EventArgs e)
        {
            // The flag is set before changeSides, unlike the master reset, which calls
            // factoryReset directly.
            factoryReset = true;
            USBPort.changeSides();
        }

        private void btnTransmitterReset_Click(object sender, EventArgs e)
        {
            USBPort.factoryReset();
        }

        /// <summary>
        /// These getters return the form's own controls so code holding the form can update them.
        /// </summary>
        public TextBox gettbTransmitterVersion()
        {
            return this.tbTransmitterVersion;
        }
        public TextBox gettbReceiverVersion()
        {
            return this.tbReceiverVersion;
        }
        public Label getlblTransmitterInitialized()
        {
            return this.lblTransmitterInitialized;
        }
        public TextBox gettbRemoteAddress()
        {
            return tbMasterRemAddr;
        }
        public TextBox gettbBTAddress()
        {
            return this.tbSlaveAddr;
        }
        public TextBox gettextBox1()
        {
            return this.textBox1;
        }

        private void Form1_Resize(object sender, EventArgs e)
        {
            // Ties the log box height to the window height: a form height of 700 gives a box 405
            // tall.
            textBox1.Height = this.Height - 295;
        }
        private void cmbbxComPorts_Click(object sender, EventArgs e)
        {
            refreshUSBPorts();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            USBPort.getDeviceInfo();
        }

        private void button1_Click_1(object sender, EventArgs e)
        {
            USBPort.factoryReset();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            
        }

        private void tbTransmitterVersion_TextChanged(object sender, EventArgs e)
        {

        }
      }
}
