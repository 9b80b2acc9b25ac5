using System.Linq;
using WindowsFormsApplication1;
using Xunit;

namespace RepeaterSetup.Tests
{
    public class JobTests
    {
        static void WaitForLog(App app, string line)
        {
            Repeater.Eventually(() => app.Text("textBox1").Contains(line), "\"" + line + "\" in the log");
        }

        [Fact]
        public void SetMasterRemoteAddressSendsOnlyTwelveCharactersAndShowsWhatTheModuleHolds()
        {
            using (var repeater = new Repeater())
            using (var app = new App())
            {
                app.Get(f => f.Controls.Find("SetAddressBox", true)[0].Text = "0006664A1B02");
                app.Click("btnSetAddress");
                Assert.Contains("Could not remote address.", app.Text("textBox1"));

                PortTests.Open(app, repeater);
                app.Get(f => f.Controls.Find("SetAddressBox", true)[0].Text = "12AB");
                app.Click("btnSetAddress");
                Assert.Contains("Invalid Address", app.Text("textBox1"));

                app.Get(f => f.Controls.Find("SetAddressBox", true)[0].Text = "0006664A1B02");
                app.Click("btnSetAddress");
                Repeater.Eventually(() => app.Text("tbMasterRemAddr") == "0006664A1B02\r", "the remote address read back");
                Assert.Equal(new[] { "master: SR,0006664A1B02", "master: GR" }, repeater.Commands.Where(c => c.Contains("SR,") || c.EndsWith("GR")).Skip(1));
            }
        }

        [Fact]
        public void InitializeSetsBothModulesToPinCodeMode()
        {
            using (var repeater = new Repeater())
            using (var app = new App())
            {
                PortTests.Open(app, repeater);
                app.Click("btnInitialize");
                Repeater.Eventually(() => app.Text("lblTransmitterInitialized") == "Yes", "Initialized: Yes");
                foreach (string line in new[] { "Transmitter baud rate set to:4096 Bd", "Transmitter authentication mode set to pin code mode.",
                                                "Receiver baud rate set to: 4096 Bd", "Receiver authentication mode set to pin code mode." })
                    Assert.Contains(line, app.Text("textBox1"));
                Assert.Contains("slave: SZ,4096", repeater.Commands);
                Repeater.Eventually(() => repeater.Commands.Last() == "master: T,1", "the chain to end on the master");

                app.Click("btnOpenPort");
                Form1.t_auth = Form1.r_auth = 5;
                PortTests.Open(app, repeater);
                Assert.Equal("Yes", app.Text("lblTransmitterInitialized"));
            }
        }

        [Fact]
        public void EstablishConnectionSendsConnectToTheMaster()
        {
            using (var repeater = new Repeater())
            using (var app = new App())
            {
                PortTests.Open(app, repeater);
                app.Click("btnEstablishTransmitter");
                Repeater.Eventually(() => repeater.Commands.Last() == "master: C", "C on the master");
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
                Repeater.Eventually(() => app.Text("textBox1").Split('\n').Count(l => l.Contains(Repeater.Phone)) == 2, "the phone found by both modules");
                string log = app.Text("textBox1");
                Assert.DoesNotContain("Settings", log);
                Assert.DoesNotContain("\r\r\n", log);
                Assert.Contains("0006664A1B01,RN42-1B01", log);
                Assert.Contains("0006664A1B02,RN42-1B02", log);
                Assert.Equal(MODE.MASTER, Form1.mode);

                app.Click("btnInitialize");
                WaitForLog(app, "Receiver authentication mode set to pin code mode.");
                Repeater.Eventually(() => repeater.Commands.Last() == "master: T,1", "the chain to end on the master");
                System.Threading.Thread.Sleep(1000);
                log = app.Text("textBox1");
                Assert.DoesNotContain("Inquiry", log.Substring(log.IndexOf("Transmitter baud rate")));
            }
        }
    }
}
