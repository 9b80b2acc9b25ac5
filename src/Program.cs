/*
 * Starts the Windows Forms application with one Form1, kept in a static field so Port can reach
 * the form's controls and log.
 */
using System;
using System.Windows.Forms;

namespace WindowsFormsApplication1
{
    public enum MODE   
    {
        MASTER = 0, SLAVE
    }

    static class Program
    {
        /// <summary>
        /// Assigned before Application.Run starts the message loop; Port reads it from serial event
        /// threads.
        /// </summary>
        public static Form1 this_form;

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            this_form = new Form1();
            Application.Run(this_form);
        }
    }
}
