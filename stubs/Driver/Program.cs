// Stand-in for the printer driver that starts HostPreview: it serves the pipe, starts HostPreview.exe from
// its own folder, answers 101 with the job file and prints what HostPreview says, its exit code and the job.
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Text;

namespace Driver
{
    /// <summary>
    /// Driver.exe &lt;job file&gt; [driver version, default 2.0]
    /// </summary>
    internal static class Program
    {
        private static void Main(string[] args)
        {
            string jobFile = Path.GetFullPath(args[0]);
            string driverVersion = args.Length > 1 ? args[1] : "2.0";
            string pipeName = "HostPreview-" + Guid.NewGuid().ToString("N");
            using (var pipe = new NamedPipeServerStream(pipeName, PipeDirection.InOut, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous))
            {
                Process hostPreview = Process.Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "HostPreview.exe"), pipeName + " " + driverVersion);
                pipe.WaitForConnection();
                var reader = new StreamReader(pipe, Encoding.UTF8);
                var writer = new StreamWriter(pipe, new UTF8Encoding(false)) { AutoFlush = true };
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    Console.WriteLine("HostPreview: " + line);
                    if (line.StartsWith("101|", StringComparison.Ordinal))
                    {
                        writer.WriteLine("102|" + jobFile);
                    }
                }
                hostPreview.WaitForExit();
                Console.WriteLine("Exit code: " + hostPreview.ExitCode);
            }
            Console.WriteLine(File.ReadAllText(jobFile));
        }
    }
}
