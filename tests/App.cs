using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using WindowsFormsApplication1;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RepeaterSetup.Tests
{
    /// <summary>
    /// Runs a Form1 as Program joins it: kept in Program.this_form and run by Application.Run on
    /// its own STA thread. Controls are found by name and used through the form's Invoke.
    /// </summary>
    sealed class App : IDisposable
    {
        public readonly Form1 Form;
        readonly Thread thread;

        public App()
        {
            var shown = new ManualResetEvent(false);
            Form1 form = null;
            thread = new Thread(() =>
            {
                form = Program.this_form = new Form1();
                form.Shown += (s, e) => shown.Set();
                Application.Run(form);
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            Assert.True(shown.WaitOne(30000), "the form did not open");
            Form = form;
        }

        public T Get<T>(Func<Form1, T> read)
        {
            return (T)Form.Invoke((Func<T>)(() => read(Form)));
        }

        public Control Find(string name)
        {
            return Get(f => f.Controls.Find(name, true)[0]);
        }

        public string Text(string name)
        {
            return Get(f => f.Controls.Find(name, true)[0].Text);
        }

        public void Click(string name)
        {
            Form.Invoke((MethodInvoker)(() => ((Button)Form.Controls.Find(name, true)[0]).PerformClick()));
        }

        /// <summary>Raises the control's Click event, as a click on it does.</summary>
        public void RaiseClick(string name)
        {
            Control control = Find(name);
            Form.Invoke((MethodInvoker)(() => typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty })));
        }

        public void Dispose()
        {
            if (Text("btnOpenPort") == "Close Port")
                Click("btnOpenPort");
            Form.Invoke((MethodInvoker)Form.Close);
            thread.Join(10000);
        }
    }
}
