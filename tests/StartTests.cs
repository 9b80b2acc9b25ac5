/*
 * Checks the form's startup state: its title, and a port list holding FIND followed by
 * SerialPort.GetPortNames with FIND shown. It then shows that raising the combo's Click rebuilds
 * that list, dropping an added "stale" item. It also checks one layout case, where a form height
 * of 655 leaves textBox1 360 pixels tall.
 */
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using WindowsFormsApplication1;
using Xunit;

namespace RepeaterSetup.Tests
{
    public class StartTests
    {
        /// <summary>
        /// Reads the items on the UI thread and turns each into its string.
        /// </summary>
        static string[] Items(App app)
        {
            return app.Get(f => ((ComboBox)f.Controls.Find("cmbbxComPorts", true)[0]).Items.Cast<object>().Select(o => o.ToString()).ToArray());
        }

        [Fact]
        public void StartsWithFindThenTheSystemPortsAndAClickRebuildsTheList()
        {
            using (var app = new App())
            {
                Assert.Equal("Repeater Setup 0.02", app.Form.Text);
                Assert.Equal(new[] { "FIND" }.Concat(SerialPort.GetPortNames()), Items(app));
                Assert.Equal("FIND", app.Text("cmbbxComPorts"));

                // The lambda returns 0 only because Get needs a value.
                app.Get(f => { ((ComboBox)f.Controls.Find("cmbbxComPorts", true)[0]).Items.Add("stale"); return 0; });
                app.RaiseClick("cmbbxComPorts");
                Assert.Equal(new[] { "FIND" }.Concat(SerialPort.GetPortNames()), Items(app));
            }
        }

        [Fact]
        public void ResizingTheFormTo655LeavesA360PixelLog()
        {
            using (var app = new App())
            {
                // The resize and the height read happen in the same call on the UI thread.
                Assert.Equal(360, app.Get(f => { f.Height = 655; return f.Controls.Find("textBox1", true)[0].Height; }));
            }
        }
    }
}
