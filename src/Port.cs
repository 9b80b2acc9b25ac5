/*
 * Drives a serial-attached Bluetooth module by writing short text commands and reacting to each
 * reply in the DataReceived handler. Every command method stores its text in the shared static
 * currentCommand before writing, and port_DataReceived switches on that value to choose how to
 * read the reply and which command to send next. Replies thereby chain into sequences such as baud
 * and authentication setup, the device-info pass, inquiry and factory reset. Progress through
 * those sequences lives in static flags and counters on Form1, and results reach the form through
 * helpers that marshal onto the UI thread. On Mono a polling thread stands in for the DataReceived
 * event.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace WindowsFormsApplication1
{
    class Port
    {
        /// <summary>
        /// The port opens at BAUDRATE_HIGH and is switched to this rate right after Open succeeds;
        /// all command traffic then runs at this rate.
        /// </summary>
        private static readonly int BAUDRATE_ACTUAL = 9600;
        private static readonly int BAUDRATE_HIGH = 460800;
        /// <summary>
        /// Static, so it is shared by every Port instance; each command method sets it before
        /// writing, and the next reply is interpreted by the switch case that matches it.
        /// </summary>
        static string currentCommand = "";
        /// <summary>
        /// Replaced by each call to Open; the parameterless constructor gives an unopened instance
        /// so the getters have an object before Open is called.
        /// </summary>
        SerialPort port;

        public Port() {
            port = new SerialPort();
        }
        public Port(string name) {
        }

        /// <summary>
        /// Any exception during setup is swallowed after closing the port, so callers learn the
        /// outcome only through isOpen or IsPortOpen.
        /// </summary>
        public void Open(string name) {
            try {
                port = new SerialPort();
                port.PortName = name;
                port.BaudRate = BAUDRATE_HIGH;
                port.Handshake = Handshake.RequestToSend;
                // A threshold of 1 makes DataReceived fire as soon as any byte arrives; Mono skips
                // this because watch replaces the event there.
                if (!onMono) port.ReceivedBytesThreshold = 1;
                port.RtsEnable = true;
                port.StopBits = StopBits.One;
                port.Parity = Parity.None;
                port.ReadTimeout = 500;
                port.WriteTimeout = 500;
                // The handler is attached before Open so it is in place as soon as the port starts
                // receiving.
                port.DataReceived += new SerialDataReceivedEventHandler(port_DataReceived);
                port.Open();
                // The rate is changed on the already open port, so the remaining traffic uses
                // BAUDRATE_ACTUAL.
                port.BaudRate = BAUDRATE_ACTUAL;
                if (onMono) watch(port);
            }
            catch {
                port.Close();
            }
        }
        /// <summary>
        /// Evaluated once, when the type is first used, by checking whether the Mono runtime type
        /// can be found.
        /// </summary>
        private static readonly bool onMono = Type.GetType("Mono.Runtime") != null;
        /// <summary>
        /// Mono never raises DataReceived, so this thread raises it as Windows does: whenever the
        /// count of bytes waiting has grown since its last look, port_DataReceived is queued on
        /// the thread pool. It ends when the port closes.
        /// </summary>
        private void watch(SerialPort p) {
            new System.Threading.Thread(() => {
                int seen = 0;
                try {
                    while (p.IsOpen) {
                        int waiting = p.BytesToRead;
                        if (waiting > seen)
                            System.Threading.ThreadPool.QueueUserWorkItem(state => port_DataReceived(p, null));
                        // Storing the new count even when it shrank lets fresh bytes trigger
                        // again: with seen at 5, a handler that drains the buffer gives waiting 0
                        // and seen 0, so 3 new bytes queue another call.
                        seen = waiting;
                        System.Threading.Thread.Sleep(10);
                    }
                } catch {
                }
            }) { IsBackground = true }.Start();
        }
        public void close() { port.Close(); }
        public string getPortName() { return port.PortName; }
        public bool isOpen() { return port.IsOpen; }

        /// <summary>
        /// Unlike isOpen, this also treats a null port as closed.
        /// </summary>
        public bool IsPortOpen()
        {
            if((port == null) || (!port.IsOpen)) {
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Reads whole lines while bytes are waiting; a line without a newline makes ReadLine time
        /// out after the 500 ms set in Open, and the exception text is logged instead.
        /// </summary>
        public void response() {
            try {
                while (port.BytesToRead != 0) { 
                    updateLog(port.ReadLine(), Program.this_form.gettextBox1());
                }
            } catch (Exception e) {
                updateLog(e.ToString(), Program.this_form.gettextBox1());
            }
        }
        
        public void updateLog(string LogInfo, TextBox box)
        {
            // A line read by ReadLine keeps its '\r'; Mono's TextBox loses what follows "\r\r\n".
            LogInfo = LogInfo.TrimEnd('\r');
            // Serial events arrive off the UI thread; BeginInvoke queues the append on the form's
            // thread without waiting, so the serial thread is not blocked.
            if (box.InvokeRequired) {
                box.BeginInvoke((MethodInvoker)(()=>
                    {
                        box.AppendText(System.DateTime.Now.ToLongTimeString() + ": INFO: " + LogInfo + "\r\n");
                    }));
            } else box.AppendText(System.DateTime.Now.ToLongTimeString() + ": INFO: " + LogInfo + "\r\n");
        }

        /// <summary>
        /// Same marshalling as updateLog, but replaces the label text.
        /// </summary>
        public void updateLabel(string text, Label l)
        {
            if (l.InvokeRequired) {
                l.BeginInvoke((MethodInvoker)(()=>
                    {
                        l.Text = text;
                    }));
            }
            else l.Text = text;
        }
        /// <summary>
        /// Same marshalling as updateLog, but replaces the whole text box content rather than
        /// appending.
        /// </summary>
        public void updateTextBox(string text, TextBox box)
        {
            if (box.InvokeRequired) {
                box.BeginInvoke((MethodInvoker)(()=>
                    {
                        box.Text = text;
                    }));
            }
            else box.Text = text;
        }

        /// <summary>
        /// Neither sender nor e is read, which is why the Mono path can pass null for e. Branches
        /// that send a further command overwrite currentCommand, so the next reply lands in that
        /// command's case.
        /// </summary>
        public void port_DataReceived(object sender, SerialDataReceivedEventArgs e){
            string line;
            string auth;
            string settingBaud;

            switch(currentCommand){
                // At start-up the reply to entering command mode begins the device-info pass with
                // GR; at any other time it is discarded.
                case "$$$":
                    if (Form1.startUp) {
                        Form1.startUp = false;
                        Form1.gettingDeviceInfo = true;
                        getRemoteAddress();
                    }
                    else port.DiscardInBuffer();
                break;
                case "---":
                    port.DiscardInBuffer();
                break;
                // The reply to T,1 is dropped and the first set flag picks the next step;
                // initializing takes priority over gettingDeviceInfo, connectionQuery and
                // factoryReset.
                case "T,1":
                    port.DiscardInBuffer();
                    if (Form1.initializing) setBaud();
                    else if (Form1.gettingDeviceInfo) getBluetoothAddress();
                    else if (Form1.connectionQuery) connectionQuery();
                    else if (Form1.factoryReset) factoryReset();
                break;
                case "D":
                    if (Form1.gettingDeviceInfo) {
                        while (port.BytesToRead > 0){
                            line = port.ReadLine();
                            System.Threading.Thread.Sleep(100);
                            Program.this_form.Log(line);
                            // The character right after "Authen=" is parsed as the mode, so
                            // "Authen=4" stores 4 in t_auth or r_auth depending on which module is
                            // addressed.
                            if (line.StartsWith("Authen=")) {
                                if (Form1.mode == MODE.MASTER) {
                                    Form1.t_auth = int.Parse(line.Substring(7, 1));   
                                } else if (Form1.mode == MODE.SLAVE) {
                                    Form1.r_auth = int.Parse(line.Substring(7, 1));
                                }
                            } else if (line.StartsWith("BTA=")) {
                                if (Form1.mode == MODE.MASTER) {
                                    // The 12 characters after "BTA=" are taken as the address.
                                    updateTextBox(line.Substring(4, 12), Program.this_form.tbMasterAddr);
                                }
                            }
                        }
                    }
                    // The slave's D reply ends the device-info pass; the label reads Yes only when
                    // both stored authentication values are 4, then the other module is addressed.
                    if (Form1.mode == MODE.SLAVE) Form1.gettingDeviceInfo = false;
                    if (Form1.t_auth == 4 && Form1.r_auth == 4) updateLabel("Yes", Program.this_form.lblTransmitterInitialized);
                    else updateLabel("No", Program.this_form.lblTransmitterInitialized);
                    changeSides();
                break;
                // After setting the remote address, the address is read back with GR after a 200
                // ms pause.
                case "SR,":
                    port.DiscardInBuffer();
                    System.Threading.Thread.Sleep(200);
                    getRemoteAddress();
                break;
                case "GR":
                    try {
                        if (Form1.mode == MODE.MASTER) {
                            while (port.BytesToRead != 0) { 
                                // Each line replaces the box content, so the last line read is
                                // what remains shown.
                                updateTextBox(port.ReadLine(), Program.this_form.gettbRemoteAddress());
                            }
                        }
                    }
                    catch (Exception ex) {
                        updateLog(ex.ToString(), Program.this_form.gettextBox1());
                    }
                    // During the device-info pass, version info is requested next; a read
                    // failure is logged and the pass goes on to the version.
                    if (Form1.gettingDeviceInfo) getVersionInfo();
                    port.DiscardInBuffer();
                break;
                case "GB":
                    try {
                        if (Form1.mode == MODE.SLAVE) {
                                // Only one line is read for the slave's address before the version
                                // is requested.
                                updateTextBox(port.ReadLine(), Program.this_form.gettbBTAddress());
                        }
                    }
                    catch (Exception ex) {
                        updateLog(ex.ToString(), Program.this_form.gettextBox1());
                    }
                    if (Form1.mode == MODE.SLAVE) getVersionInfo();
                    port.DiscardInBuffer();
                break;
                case "SZ,":
                settingBaud = port.ReadLine();
                    // ReadLine keeps the trailing '\r', so the success reply is matched with it
                    // included.
                    if (settingBaud == "AOK\r") {
                        if (Form1.mode == MODE.MASTER){
                            Program.this_form.Log("Transmitter baud rate set to:" + Form1.BTBaud + " Bd");
                            // A successful baud change in either mode moves on to setting
                            // authentication mode 4.
                            setMode(4);
                        } else if (Form1.mode == MODE.SLAVE) {
                            Program.this_form.Log("Receiver baud rate set to: " + Form1.BTBaud + " Bd");
                            setMode(4);
                        }
                    } else {
                        if (Form1.mode == MODE.MASTER)
                            Program.this_form.Log("Transmitter baud rate unable to be set");
                        else if (Form1.mode == MODE.SLAVE)
                            Program.this_form.Log("Receiver baud rate unable to be set");
                        // On failure the chain stops here and the form is re-enabled.
                        Form1.Enable();
                    }
                    port.DiscardInBuffer();
                break;
                case "SA,4":
                    auth = port.ReadLine();
                    if (auth == "AOK\r") {
                        if (Form1.mode == MODE.MASTER) {
                            Program.this_form.Log("Transmitter authentication mode set to pin code mode.");
                            Form1.t_auth = 4;
                        } else if (Form1.mode == MODE.SLAVE) {
                            Program.this_form.Log("Receiver authentication mode set to pin code mode.");
                            Form1.r_auth = 4;
                            // Only the slave's success ends initialization, because the master is
                            // set first and changeSides then addresses the slave.
                            Form1.initializing = false;
                        }
                    } else {
                        if (Form1.mode == MODE.MASTER)
                            Program.this_form.Log("transmitter authentication mode unable to be set.");
                        else if (Form1.mode == MODE.SLAVE)
                            Program.this_form.Log("receiver  authentication mode unable to be set.");
                        // A failure ends initialization in either mode.
                        Form1.initializing = false;
                    }
                    if (Form1.t_auth == 4 && Form1.r_auth == 4) updateLabel("Yes", Program.this_form.lblTransmitterInitialized);
                    else updateLabel("No", Program.this_form.lblTransmitterInitialized);
                    changeSides();
                break;
                case "V":
                    if (Form1.mode == MODE.MASTER){
                        // The first ReadTo discards text up to the first space and the second
                        // returns the next word, so a reply "A B C" shows "B".
                        port.ReadTo(" ");
                        updateTextBox(port.ReadTo(" "), Program.this_form.gettbTransmitterVersion());
                    }
                    if (Form1.mode == MODE.SLAVE) {
                        port.ReadTo(" ");
                        updateTextBox(port.ReadTo(" "), Program.this_form.gettbReceiverVersion());
                        Form1.Enable();
                    }
                    // Both modes follow the version with a D request, which continues the
                    // device-info pass.
                    getDeviceInfo();
                break;
                case "C":
                    port.DiscardInBuffer();
                break;
                case "IQ":
                    while(port.BytesToRead > 0) { 
                        line = port.ReadLine();
                        // Lines other than the two end markers are logged as inquiry results.
                        if (line != "Inquiry Done\r" && line != "No Devices Found\r")
                            updateLog(line, Program.this_form.gettextBox1());
                        else {
                            Form1.connectionQuery = true;
                            // In slave mode the query flag stays set and changeSides sends T,1,
                            // whose reply runs the inquiry on the other module; in master mode the
                            // pass ends and the form is re-enabled.
                            if (Form1.mode == MODE.SLAVE) changeSides();
                            else {
                                Form1.connectionQuery = false;
                                Form1.Enable();
                                port.DiscardInBuffer();
                            }
                        }
                    }
                break;
                case "SF,1":
                    if (Form1.factoryReset) {
                        Form1.factoryReset = false;
                        // After the reset reply, SwitchModes addresses the other module and clears
                        // factoryReset first so the next reset reply does not switch again.
                        SwitchModes();
                    }
                    port.DiscardInBuffer();
                break;
                case "S*,":
                    port.DiscardInBuffer();
                break;
                default:
                    // Any command without its own case, including "Test", an empty command and SA
                    // values other than 4, is logged by name and its reply lines drained.
                    updateLog(currentCommand, Program.this_form.gettextBox1());
                    response();
                break;
            }
        }

        //generic commands
        public void enterCommandMode(){
            currentCommand = "$$$";
            // Write sends "$$$" with no line ending, unlike the other commands; the 500 ms pause
            // follows the write before anything else is sent.
            port.Write(currentCommand);
            System.Threading.Thread.Sleep(500);
        }

        public void leaveCommandMode(){
            currentCommand = "---";
            port.WriteLine(currentCommand);
        }

        public void setToRespond(){
            currentCommand = "T,1";
            port.WriteLine(currentCommand);
        }

        public void setBaud() {
            // currentCommand omits the baud value so the reply matches the "SZ," case whatever
            // Form1.BTBaud holds.
            currentCommand = "SZ,";
            port.WriteLine(currentCommand + Form1.BTBaud.ToString());
        }

        public void setMode(int m){
            // Only m = 4 produces a command with its own case; other values reach the default
            // branch.
            currentCommand = "SA," + m.ToString();
            port.WriteLine(currentCommand);
        }

        public void setRemoteAddress(string address) {
            // The address is left out of currentCommand so the reply matches the "SR," case.
            currentCommand = "SR,";
            port.WriteLine(currentCommand + address);
        }

        public void getRemoteAddress() {
            currentCommand = "GR";
            port.WriteLine(currentCommand);
        }

        public void getBluetoothAddress() {
            currentCommand = "GB";
            port.WriteLine(currentCommand);
        }

        public void getDeviceInfo() {
            currentCommand = "D";
            port.WriteLine(currentCommand);
        }

        public void getVersionInfo() {
            currentCommand = "V";
            port.WriteLine(currentCommand);
        }

        public void factoryReset() {
            currentCommand = "SF,1";
            port.WriteLine(currentCommand);
        }

        public void SwitchModes(){
            // The counters make the addressed module alternate: from both at 0, successive calls
            // give SLAVE with "0808", MASTER with "0808", SLAVE with "0800", MASTER with "0800",
            // then repeat from both at 0.
            if (Form1.TransmitterCount == Form1.ReceiverCount) {
                Form1.mode = MODE.SLAVE;
                if (Form1.TransmitterCount == 0) {
                    Form1.TransmitterCount++;
                    currentCommand = "S*,";
                    port.WriteLine(currentCommand + "0808");
                }
                else {
                    Form1.TransmitterCount--;
                    currentCommand = "S*,";
                    port.WriteLine(currentCommand + "0800");
                }   
            } else {
                Form1.mode = MODE.MASTER;
                if (Form1.ReceiverCount == 0) {
                    Form1.ReceiverCount++;
                    currentCommand = "S*,";
                    port.WriteLine(currentCommand + "0808");
                }
                else {
                    Form1.ReceiverCount--;
                    currentCommand = "S*,";
                    port.WriteLine(currentCommand + "0800");
                }
            }           
        }

        /// <summary>
        /// Addresses the other module, enters command mode only on the first switch, then sends T,1
        /// so its reply drives the next step through the Form1 flags; any exception drains pending
        /// lines and is logged.
        /// </summary>
        public void changeSides(){
            try {
                SwitchModes();
                System.Threading.Thread.Sleep(500);
                if (Form1.firstSwitch) {
                    Form1.firstSwitch = false;
                    enterCommandMode();
                    System.Threading.Thread.Sleep(500);
                }
                setToRespond();
                System.Threading.Thread.Sleep(500);
            } catch (Exception e) {
                response();
                updateLog(e.ToString(), Program.this_form.gettextBox1());
            }  
        }

        public void connect(){
            currentCommand = "C";
            port.WriteLine(currentCommand);
        }

        /// <summary>
        /// The flag is set before SZ is sent so that each T,1 reply calls setBaud again, repeating
        /// SZ, then SA,4 then changeSides on the other module until an SA,4 reply clears it.
        /// </summary>
        public void Initialize()
        {
            Form1.initializing = true;
            setBaud();
        }

        public void connectionQuery()
        {
            // The reply lines are handled in the "IQ" case until an end marker arrives.
            currentCommand = "IQ";
            port.WriteLine(currentCommand);
        }

        public void testConnection()
        {
            // currentCommand is set to "Test" while GK is what is sent, so the reply falls through
            // to the default case and is logged under "Test".
            currentCommand = "Test";
            port.WriteLine("GK");
        }
    }
}
