/*
 * Opens and closes the serial port through Form1's combo box and Open/Close button, checking which
 * fields the form fills from each module. Open is also the first step of every JobTests test: it
 * selects Repeater.Link, clicks, waits until the master's T,1 is the last command, then pauses.
 * SelectPort raises the combo's Click before selecting, because that click rebuilds the item list
 * from the system's ports, and Link appears in the list only once the script has created it.
 */
using System.Linq;
using System.Windows.Forms;
using WindowsFormsApplication1;
using Xunit;

namespace RepeaterSetup.Tests
{
    public class PortTests
    {
        static void SelectPort(App app)
        {
            app.RaiseClick("cmbbxComPorts");
            app.Get(f => ((ComboBox)f.Controls.Find("cmbbxComPorts", true)[0]).SelectedItem = Repeater.Link);
        }

        /// <summary>
        /// LastOrDefault keeps the poll from throwing while no command has arrived yet.
        /// </summary>
        internal static void Open(App app, Repeater repeater)
        {
            SelectPort(app);
            app.Click("btnOpenPort");
            Repeater.Eventually(() => repeater.Commands.LastOrDefault() == "master: T,1", "the open chain to end on the master");
            // The answer to that T,1 comes a little later, as a person's next click would.
            System.Threading.Thread.Sleep(500);
        }

        [Fact]
        public void OpenPortFillsBothModulesAndCloseLeavesCommandMode()
        {
            using (var repeater = new Repeater())
            using (var app = new App())
            {
                Open(app, repeater);
                Assert.Equal("Close Port", app.Text("btnOpenPort"));
                Assert.False(app.Get(f => f.Controls.Find("cmbbxComPorts", true)[0].Enabled));
                // The slave's version is polled for, since it can arrive after the master's fields
                // are already filled.
                Repeater.Eventually(() => app.Text("tbReceiverVersion") == "6.11", "the slave's version");
                Assert.Equal("0006664A1B01", app.Text("tbMasterAddr"));
                Assert.Equal("6.15", app.Text("tbTransmitterVersion"));
                Assert.Equal("000000000000\r", app.Text("tbMasterRemAddr"));
                Assert.Equal("0006664A1B02\r", app.Text("tbSlaveAddr"));
                Assert.Equal("No", app.Text("lblTransmitterInitialized"));
                Assert.Equal(MODE.MASTER, Form1.mode);

                // Closing logs a disconnect request and the port's name, sends --- to the master
                // last, and puts the button text and the combo box back.
                app.Click("btnOpenPort");
                Repeater.Eventually(() => app.Text("textBox1").Contains("Please Disconnect device."), "the close to be logged");
                Assert.Contains(Repeater.Link + " closed", app.Text("textBox1"));
                Assert.Equal("master: ---", repeater.Commands.Last());
                Assert.Equal("Open Port", app.Text("btnOpenPort"));
                Assert.True(app.Get(f => f.Controls.Find("cmbbxComPorts", true)[0].Enabled));

                // Clearing the slave address first shows that the second open fills it again
                // rather than keeping the old text.
                app.Get(f => f.Controls.Find("tbSlaveAddr", true)[0].Text = "");
                Open(app, repeater);
                Repeater.Eventually(() => app.Text("tbSlaveAddr") == "0006664A1B02\r", "the slave's address again");
            }
        }

        /// <summary>
        /// The Repeater is disposed right after selecting, which deletes Link, so the listed port
        /// no longer exists. The open click then leaves the button, the combo box and the empty log
        /// unchanged.
        /// </summary>
        [Fact]
        public void OpenPortOnAPortWhoseDeviceIsGoneLogsNothing()
        {
            using (var app = new App())
            {
                using (new Repeater())
                    SelectPort(app);
                app.Click("btnOpenPort");
                Assert.Equal("Open Port", app.Text("btnOpenPort"));
                Assert.True(app.Get(f => f.Controls.Find("cmbbxComPorts", true)[0].Enabled));
                Assert.Equal("", app.Text("textBox1"));
            }
        }
    }
}
