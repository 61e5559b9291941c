using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace PI.Tests
{
    /// <summary>One run of bin/zwcad.exe with start_pi_zw.dll, in an empty folder, fed one command at a time.</summary>
    public sealed class Cad : IDisposable
    {
        /// <summary>
        /// Walks up from the test output folder to the first folder that holds PI.sln; bin is
        /// looked up under it.
        /// </summary>
        public static readonly string Root = FindRoot();
        private readonly Process process;
        private readonly StringBuilder output = new StringBuilder();
        /// <summary>
        /// A new folder per instance, so runs never see each other's files and Dispose can delete
        /// the whole folder.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "pi-test-" + Guid.NewGuid().ToString("N"));

        public Cad(params string[] moreAssemblies) : this(Path.Combine(Root, "bin"), moreAssemblies) { }

        /// <summary>The host and start_pi_zw.dll from the folder bin.</summary>
        public Cad(string bin, string[] moreAssemblies)
        {
            Directory.CreateDirectory(Folder);
            // Every path is quoted so that a bin folder with spaces in its name still works; extra
            // assemblies are appended the same way.
            var info = new ProcessStartInfo("mono", "\"" + Path.Combine(bin, "zwcad.exe") + "\" \"" + Path.Combine(bin, "start_pi_zw.dll") + "\""
                + string.Concat(Array.ConvertAll(moreAssemblies, a => " \"" + a + "\"")))
            {
                // The host starts in the empty folder, so anything it writes by relative path
                // lands there and is deleted with it.
                WorkingDirectory = Folder,
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                StandardOutputEncoding = Encoding.UTF8
            };
            // Lets mono resolve paths case-insensitively and with backslash separators.
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            process = Process.Start(info);
            // Reads one character at a time because the prompt "Command: " ends without a newline,
            // and a line read would block on it. The thread is a background thread, so it cannot
            // keep the test process alive.
            new Thread(() =>
            {
                int c;
                while ((c = process.StandardOutput.Read()) >= 0)
                    lock (output) output.Append((char)c);
            }) { IsBackground = true }.Start();
            // Blocks until the first command prompt, so the first Do is not typed before the host
            // is ready.
            Wait(0);
        }

        /// <summary>Types a command and the answers to its prompts; returns what it printed up to the next command prompt.</summary>
        public string Do(params string[] lines)
        {
            int start;
            // Taken before typing, so the reply holds only what this command printed.
            lock (output) start = output.Length;
            foreach (string line in lines) process.StandardInput.WriteLine(line);
            process.StandardInput.Flush();
            return Wait(start);
        }

        /// <summary>
        /// Polls every 20 ms for up to 60 s. It returns only once the output ends with "Command: ",
        /// meaning the host is idle again. A prompt followed by more output does not count. For
        /// "…\n+ 1A Line …\nCommand: " it returns "…\n+ 1A Line …".
        /// </summary>
        private string Wait(int start)
        {
            var clock = Stopwatch.StartNew();
            while (clock.Elapsed < TimeSpan.FromSeconds(60))
            {
                lock (output)
                {
                    string text = output.ToString(start, output.Length - start);
                    // LastIndexOf leaves earlier prompts of the same reply in the returned text
                    // and cuts only the final one.
                    int end = text.LastIndexOf("\nCommand: ", StringComparison.Ordinal);
                    if (end >= 0 && text.EndsWith("Command: ")) return text.Substring(0, end);
                }
                Thread.Sleep(20);
            }
            throw new TimeoutException("no command prompt: " + output);
        }

        /// <summary>The handle of the entity of the type that a printout says was added.</summary>
        public static string Added(string printout, string type)
        {
            // type goes into the pattern unescaped. Only the first entity of that type is
            // returned.
            Match m = Regex.Match(printout, @"\n\+ ([0-9A-F]+) " + type + " ");
            Assert.True(m.Success, type + " not added in:" + printout);
            return m.Groups[1].Value;
        }

        public void Dispose()
        {
            // Closing input ends the host's command loop; it gets 10 s before being killed.
            process.StandardInput.Close();
            if (!process.WaitForExit(10000)) process.Kill();
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }

        private static string FindRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "PI.sln"))) dir = Path.GetDirectoryName(dir.TrimEnd('/', '\\'));
            return dir;
        }
    }
}
