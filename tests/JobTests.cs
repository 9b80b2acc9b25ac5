/*
 * Drives Form1's job buttons (set remote address, initialize, scan, reset, connect, test) against
 * the repeater.py script and checks two things: the form's log and the commands the script
 * printed. Each test first opens the port through PortTests.Open. It then clicks buttons through
 * helpers that poll with Repeater.Eventually until a label, a text box or the last command shows
 * the job has finished. Reopen closes and reopens the port, so the form reads both modules again
 * and the asserts that follow show what each job left stored on them.
 */
using System.Linq;
using WindowsFormsApplication1;
using Xunit;

namespace RepeaterSetup.Tests
{
    public class JobTests
    {
        /// <summary>
        /// Polls textBox1, the form's log, for a substring, so the line may also sit inside a
        /// longer logged line.
        /// </summary>
        static void WaitForLog(App app, string line)
        {
            Repeater.Eventually(() => app.Text("textBox1").Contains(line), "\"" + line + "\" in the log");
        }

        /// <summary>
        /// Get runs the assignment on the UI thread, and the assigned text is its throwaway result;
        /// the click itself is not waited on, so callers that need its effect check or poll
        /// afterwards.
        /// </summary>
        static void SetAddress(App app, string address)
        {
            app.Get(f => f.Controls.Find("SetAddressBox", true)[0].Text = address);
            app.Click("btnSetAddress");
        }

        /// <summary>
        /// The form shows the module's reply with its trailing carriage return, so "0006664A1B02"
        /// reads back as "0006664A1B02\r".
        /// </summary>
        static void SetRemoteAddress(App app, string address)
        {
            SetAddress(app, address);
            Repeater.Eventually(() => app.Text("tbMasterRemAddr") == address + "\r", "the remote address read back");
        }

        /// <summary>
        /// Waits for the label and also for the master's T,1 as the last command, because the
        /// initialize chain ends by switching back to the master; the 500 ms pause lets the reply
        /// to that T,1 arrive before the next click.
        /// </summary>
        static void Initialize(App app, Repeater repeater)
        {
            app.Click("btnInitialize");
            Repeater.Eventually(() => app.Text("lblTransmitterInitialized") == "Yes", "Initialized: Yes");
            Repeater.Eventually(() => repeater.Commands.Last() == "master: T,1", "the chain to end on the master");
            System.Threading.Thread.Sleep(500);
        }

        /// <summary>
        /// Two log lines holding Phone mean both the master's and the slave's inquiry reported the
        /// device given to the script.
        /// </summary>
        static void WaitForScan(App app)
        {
            Repeater.Eventually(() => app.Text("textBox1").Split('\n').Count(l => l.Contains(Repeater.Phone)) == 2, "the phone found by both modules");
        }

        /// <summary>
        /// The first click closes the port; t_auth and r_auth are then set to 5, so an assert after
        /// reopening, such as t_auth being 4, passes only if opening loaded the value again.
        /// </summary>
        static void Reopen(App app, Repeater repeater)
        {
            app.Click("btnOpenPort");
            Form1.t_auth = Form1.r_auth = 5;
            PortTests.Open(app, repeater);
        }

        /// <summary>
        /// Before the port opens, the set only logs a failure; after opening, a 4-character address
        /// is rejected. Skip(1) drops the first SR or GR command the filter finds, so the compare
        /// covers only the set's SR and the GR after it, and it also proves that no SR,12AB was
        /// sent.
        /// </summary>
        [Fact]
        public void SetMasterRemoteAddressSendsOnlyTwelveCharactersAndShowsWhatTheModuleHolds()
        {
            using (var repeater = new Repeater())
            using (var app = new App())
            {
                SetAddress(app, "0006664A1B02");
                Assert.Contains("Could not remote address.", app.Text("textBox1"));

                PortTests.Open(app, repeater);
                SetAddress(app, "12AB");
                Assert.Contains("Invalid Address", app.Text("textBox1"));

                SetRemoteAddress(app, "0006664A1B02");
                Assert.Equal(new[] { "master: SR,0006664A1B02", "master: GR" }, repeater.Commands.Where(c => c.Contains("SR,") || c.EndsWith("GR")).Skip(1));
            }
        }

        /// <summary>
        /// Besides the four log lines, the slave must have received SZ,4096; after Reopen the
        /// Initialized label still reads Yes, so the state survives closing and reopening.
        /// </summary>
        [Fact]
        public void InitializeSetsBothModulesToPinCodeMode()
        {
            using (var repeater = new Repeater())
            using (var app = new App())
            {
                PortTests.Open(app, repeater);
                Initialize(app, repeater);
                foreach (string line in new[] { "Transmitter baud rate set to:4096 Bd", "Transmitter authentication mode set to pin code mode.",
                                                "Receiver baud rate set to: 4096 Bd", "Receiver authentication mode set to pin code mode." })
                    Assert.Contains(line, app.Text("textBox1"));
                Assert.Contains("slave: SZ,4096", repeater.Commands);

                Reopen(app, repeater);
                Assert.Equal("Yes", app.Text("lblTransmitterInitialized"));
            }
        }

        [Fact]
        public void ScanListsWhatEachModuleFindsAndALaterInitializeScansNothing()
        {
            using (var repeater = new Repeater())
            using (var app = new App())
            {
                PortTests.Open(app, repeater);
                app.Click("btnGetConnections");
                Repeater.Eventually(() => repeater.Commands.Last() == "master: IQ", "the master's inquiry");
                WaitForScan(app);
                string log = app.Text("textBox1");
                // The log must list only the found devices, with no Settings text and no carriage
                // return doubled before a line break.
                Assert.DoesNotContain("Settings", log);
                Assert.DoesNotContain("\r\r\n", log);
                Assert.Contains("0006664A1B01,RN42-1B01", log);
                Assert.Contains("0006664A1B02,RN42-1B02", log);
                Assert.Equal(MODE.MASTER, Form1.mode);

                Initialize(app, repeater);
                log = app.Text("textBox1");
                // Only the log from Initialize's first line onward is searched, so the scan's own
                // Inquiry text is excluded; an Initialize after a scan must not start another
                // inquiry.
                Assert.DoesNotContain("Inquiry", log.Substring(log.IndexOf("Transmitter baud rate")));
            }
        }

        [Fact]
        public void ResetMasterPutsTheMastersSettingsBackToDefaults()
        {
            using (var repeater = new Repeater())
            using (var app = new App())
            {
                PortTests.Open(app, repeater);
                SetRemoteAddress(app, Repeater.Phone);
                Initialize(app, repeater);
                app.Click("btnTransmitterReset");
                Repeater.Eventually(() => repeater.Commands.Last() == "master: SF,1", "SF,1 on the master");

                // After reopening, the master's remote address reads back as all zeros and the
                // Initialized label shows No.
                Reopen(app, repeater);
                Assert.Equal("000000000000\r", app.Text("tbMasterRemAddr"));
                Assert.Equal("No", app.Text("lblTransmitterInitialized"));
            }
        }

        [Fact]
        public void ResetSlaveAfterAScanResetsOnlyTheSlaveAndEndsOnTheMaster()
        {
            using (var repeater = new Repeater())
            using (var app = new App())
            {
                PortTests.Open(app, repeater);
                SetRemoteAddress(app, Repeater.Phone);
                Initialize(app, repeater);
                app.Click("btnGetConnections");
                WaitForScan(app);

                app.Click("btnReceiverReset");
                // The reset chain ends with an S*, command on the slave, after which the form is
                // back in master mode; SF,1 went only to the slave.
                Repeater.Eventually(() => repeater.Commands.Last().StartsWith("slave: S*,"), "the switch back to the master");
                Assert.Equal(MODE.MASTER, Form1.mode);
                Assert.Contains("slave: SF,1", repeater.Commands);
                Assert.DoesNotContain("master: SF,1", repeater.Commands);

                Reopen(app, repeater);
                // Closing the port inside Reopen sends --- to the master. The master keeps the
                // remote address it was given, and t_auth is reloaded as 4 over the 5 that Reopen
                // set.
                Assert.Contains("master: ---", repeater.Commands);
                Assert.Equal(Repeater.Phone + "\r", app.Text("tbMasterRemAddr"));
                Assert.Equal("No", app.Text("lblTransmitterInitialized"));
                Assert.Equal(4, Form1.t_auth);
            }
        }

        /// <summary>
        /// Before any connect the status reads 0,0,0; after C on the master and a 500 ms pause, the
        /// first field reads 1.
        /// </summary>
        [Fact]
        public void EstablishConnectionConnectsTheMasterAndTestConnectionLogsItsStatus()
        {
            using (var repeater = new Repeater())
            using (var app = new App())
            {
                PortTests.Open(app, repeater);
                app.Click("btnTestConnection");
                WaitForLog(app, "INFO: 0,0,0");
                Assert.Contains("INFO: Test", app.Text("textBox1"));

                SetRemoteAddress(app, Repeater.Phone);
                app.Click("btnEstablishTransmitter");
                Repeater.Eventually(() => repeater.Commands.Last() == "master: C", "C on the master");
                System.Threading.Thread.Sleep(500);
                app.Click("btnTestConnection");
                WaitForLog(app, "INFO: 1,0,0");
            }
        }
    }
}
