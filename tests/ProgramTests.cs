using System.Diagnostics;
using Xunit;

namespace KillPid.Tests
{
    public class ProgramTests
    {
        // Runs the built program as its own process; Linux reports the low 8 bits of its exit code.
        static int Run(string file, string args)
        {
            Process p = Process.Start(file, args);
            p.WaitForExit();
            return p.ExitCode;
        }

        [Fact]
        public void KillsEveryListedProcess()
        {
            Process a = Process.Start("sleep", "60"), b = Process.Start("sleep", "60");
            Assert.Equal(2000 & 255, Run("dotnet", $"KillPid.dll {a.Id} {b.Id}"));
            // 137 is 128 + SIGKILL: killed, not ended by themselves.
            Assert.Equal(new[] { 137, 137 }, new[] { a.ExitCode, b.ExitCode });
        }

        [Fact]
        public void RefusedKillReturns1002AndLeavesLaterIdsRunning()
        {
            // A new user namespace may not signal uid 65534's sleep, but may signal root's.
            Process a = Process.Start("setpriv", "--reuid=65534 sleep 60"), b = Process.Start("sleep", "60");
            int code = Run("unshare", $"-U dotnet KillPid.dll {a.Id} {b.Id}");
            bool running = !a.HasExited && !b.HasExited;
            a.Kill();
            b.Kill();
            Assert.Equal(1002 & 255, code);
            Assert.True(running);
        }

        [Fact]
        public void NoArgumentReturns1001()
        {
            Assert.Equal(1001 & 255, Run("dotnet", "KillPid.dll"));
        }
    }
}
