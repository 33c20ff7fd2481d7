// Stand-in for 7-Zip's Windows 7z.exe: it hands its arguments on to Debian's 7-Zip (7zz), with
// backslashes turned to slashes as Windows 7-Zip takes both, and returns its exit code.
using System.Diagnostics;

static class SevenZip
{
    static int Main(string[] args)
    {
        string arguments = "";
        foreach (string arg in args)
            arguments += " \"" + arg.Replace('\\', '/') + "\"";
        ProcessStartInfo info = new ProcessStartInfo("7zz", arguments);
        info.UseShellExecute = false;
        using (Process process = Process.Start(info))
        {
            process.WaitForExit();
            return process.ExitCode;
        }
    }
}
