using System;
using System.Diagnostics;
using System.IO;

namespace Comparer.Tests
{
    /// <summary>
    /// A fresh copy of the built program folder (bin/ at the repository root), so that each test
    /// has its own comparer.ini and output files beside the executables.
    /// </summary>
    public class ProgramFolder : IDisposable
    {
        public readonly string Dir;

        // What a user's runs leave beside the programs; each test starts without them.
        private static readonly string[] UserFiles = { "comparer.ini", "output.html", "output.css", "header.html", "footer.html" };

        public ProgramFolder()
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(bin, "Comparer.slnx")))
                bin = Path.GetDirectoryName(bin);
            bin = Path.Combine(bin, "bin");
            Dir = Path.Combine(Path.GetTempPath(), "comparer-test-" + Guid.NewGuid().ToString("N"));
            Copy(bin, Dir);
        }

        private static void Copy(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from))
                if (Array.IndexOf(UserFiles, Path.GetFileName(file)) < 0)
                    File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
            foreach (string dir in Directory.GetDirectories(from))
                Copy(dir, Path.Combine(to, Path.GetFileName(dir)));
        }

        public string PathOf(string name)
        {
            return Path.Combine(Dir, name);
        }

        public string Write(string name, string text)
        {
            File.WriteAllText(PathOf(name), text);
            return PathOf(name);
        }

        /// <summary>
        /// Runs ComparerCmd.exe from this folder with mono and gives what it printed, on stdout and
        /// then on stderr.
        /// </summary>
        public string RunCmd(params string[] args)
        {
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + PathOf("ComparerCmd.exe") + "\" " + string.Join(" ", Array.ConvertAll(args, a => "\"" + a + "\"")));
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            info.RedirectStandardError = true;
            info.WorkingDirectory = Dir;
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process process = Process.Start(info))
            {
                System.Threading.Tasks.Task<string> errors = process.StandardError.ReadToEndAsync();
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output + errors.Result;
            }
        }

        /// <summary>
        /// Runs the test method type.method in a process started from this folder (Inside), with
        /// args after it on the command line.
        /// </summary>
        public void RunInside(Type type, string method, params string[] args)
        {
            foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory))
                if (!File.Exists(PathOf(Path.GetFileName(file))))
                    File.Copy(file, PathOf(Path.GetFileName(file)));
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + PathOf("Comparer.Tests.exe") + "\" " + type.FullName + " " + method + string.Concat(Array.ConvertAll(args, a => " \"" + a + "\"")));
            info.UseShellExecute = false;
            info.RedirectStandardError = true;
            info.WorkingDirectory = Dir;
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process process = Process.Start(info))
            {
                System.Threading.Tasks.Task<string> errors = process.StandardError.ReadToEndAsync();
                if (!process.WaitForExit(120000))
                {
                    process.Kill();
                    throw new Exception(type.Name + "." + method + " did not finish inside its program folder");
                }
                if (process.ExitCode != 0)
                    throw new Exception(type.Name + "." + method + " failed inside its program folder:\n" + errors.Result);
            }
        }

        public void Dispose()
        {
            try { Directory.Delete(Dir, true); } catch (IOException) { }
        }
    }
}
