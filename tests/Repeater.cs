/*
 * Starts repeater.py with python3, passing Link and one device entry made of Phone, a name and one
 * more field. It then reads the script's output lines on another thread. The first line starting
 * with "repeater on" signals readiness, and every other line is stored as a command. Commands
 * hands out a copy taken under the same lock the reader uses.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace RepeaterSetup.Tests
{
    /// <summary>
    /// Runs the repeater's stand-in (stubs/repeater.py) on a port of its own and keeps the
    /// commands it prints.
    /// </summary>
    sealed class Repeater : IDisposable
    {
        /// <summary>
        /// Path the script serves its port on; Dispose deletes it.
        /// </summary>
        public const string Link = "/dev/ttyUSB9";
        /// <summary>
        /// Address of the single device the modules find when scanning.
        /// </summary>
        public const string Phone = "00A0C9112233";
        readonly Process process;
        readonly List<string> commands = new List<string>();

        public Repeater()
        {
            // Resolved from the test output directory, four levels up.
            string script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/repeater.py");
            process = Process.Start(new ProcessStartInfo("python3", "\"" + script + "\" --link " + Link + " " + Phone + ",Phone,5A020C")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
            var started = new ManualResetEvent(false);
            process.OutputDataReceived += (s, e) =>
            {
                // A null line marks the end of the output stream.
                if (e.Data == null) return;
                if (e.Data.StartsWith("repeater on")) started.Set();
                else lock (commands) commands.Add(e.Data);
            };
            process.BeginOutputReadLine();
            // Blocks the test for up to 10 s until the ready line arrives.
            Assert.True(started.WaitOne(10000), "the stand-in did not start");
        }

        /// <summary>Each command the stand-in got, as "module: command".</summary>
        public string[] Commands
        {
            get { lock (commands) return commands.ToArray(); }
        }

        /// <summary>
        /// Checks the condition before the clock, so a condition already true returns at once;
        /// otherwise it retries every 50 ms and fails the test once 20 s have passed.
        /// </summary>
        public static void Eventually(Func<bool> condition, string what)
        {
            var clock = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(clock.ElapsedMilliseconds < 20000, "timed out waiting for " + what);
                Thread.Sleep(50);
            }
        }

        public void Dispose()
        {
            // Kill is guarded because calling it on an exited process throws.
            if (!process.HasExited)
            {
                process.Kill();
                process.WaitForExit();
            }
            // File.Delete does not throw when the path is already gone.
            File.Delete(Link);
        }
    }
}
