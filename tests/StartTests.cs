/*
 * Runs the built program as a child process under mono with tracing on, feeds it keys on standard
 * input, and checks its exit code and the traced blits.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using Xunit;

public class StartTests
{
    [Fact]
    public async Task Runs_frames_and_exits_0_on_escape()
    {
        var start = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Program.exe") + "\"")
        {
            UseShellExecute = false,
            RedirectStandardInput = true,
            RedirectStandardError = true,
        };
        start.EnvironmentVariables["WIN32_TRACE"] = "1";
        using (Process program = Process.Start(start))
        {
            // Standard error is read concurrently, so a full pipe cannot block the child before it
            // exits.
            Task<string> errors = program.StandardError.ReadToEndAsync();
            // Standard input stays open, so only Escape can close the window.
            program.StandardInput.Write("z\u001b");
            program.StandardInput.Flush();
            // The 30-second wait keeps a hung program from stalling the run; it is killed before
            // the assert fails.
            bool exited = program.WaitForExit(30000);
            if (!exited)
            {
                program.Kill();
            }
            Assert.True(exited);
            Assert.Equal(0, program.ExitCode);
            // The frame blits to the window (flip) and to the back buffer (copy_dirty).
            var targets = new HashSet<string>();
            foreach (string line in (await errors).Split('\n'))
            {
                if (line.StartsWith("BitBlt "))
                {
                    // The second space-separated field of a BitBlt line is the DC it draws to, so
                    // two distinct values mean two targets.
                    targets.Add(line.Split(' ')[1]);
                }
            }
            Assert.Equal(2, targets.Count);
        }
    }
}
