/*
 * Kills each process whose ID is given on the command line, in argument order, waiting for each
 * one to exit. The result is reported as an exit code: 1001 for no arguments, 1002 to 1005 for the
 * first failure while killing or waiting, and 2000 when every kill succeeds.
 */
using System;
using System.Diagnostics;
	
namespace KillPid
{
    class Program
    {
        static int Main(string[] args)
        {
            if (args.Length == 0) {

                return 1001;
            }

            // Processing stops at the first failure, so later IDs are left untouched.
            foreach (string arg in args) {
                using Process p = Process.GetProcessById(Int32.Parse(arg));
                try {
                    p.Kill();
                    // Waiting ensures the process has actually ended before the next ID is handled
                    // or 2000 is returned.
                    p.WaitForExit();
                } catch (System.ComponentModel.Win32Exception) {
                    return 1002;
                } catch (System.NotSupportedException) {
                    return 1003;
                } catch (System.InvalidOperationException) {
                    return 1004;
                } catch (Exception) {
                    // This general handler comes last, so it only sees exceptions that the three
                    // specific handlers above did not match.
                    return 1005;
                }
            }
            return 2000;
        }

        [Serializable, System.Runtime.InteropServices.ComVisible(true)]
        public class Win32Exception : System.Runtime.InteropServices.ExternalException
        {
            public Win32Exception() { }
        }

        public class NotSupportedException : System.SystemException
        {
            public NotSupportedException() { }
        }

        public class InvalidOperationException : System.SystemException
        {
            public InvalidOperationException() { }
        }
    }
}
