using UnityEngine;
using System.Diagnostics;

[System.Serializable]
public class Shell : MonoBehaviour
{
    /// <summary>
    /// Starts a process with no window and standard input, output and error redirected, and returns
    /// it at once for the caller to read.
    /// </summary>
    public static Process shellp(string filename, string arguments)
    {
        Process p = new Process();
        p.StartInfo.Arguments = arguments;
        p.StartInfo.CreateNoWindow = true;
        p.StartInfo.UseShellExecute = false;
        p.StartInfo.RedirectStandardOutput = true;
        p.StartInfo.RedirectStandardInput = true;
        p.StartInfo.RedirectStandardError = true;
        p.StartInfo.FileName = filename;
        p.Start();
        return p;
    }
    public static string shell(string filename, string arguments)
    {
        Process p = shellp(filename, arguments);
        // Output is read to the end before waiting, because a full output pipe would block the
        // process and WaitForExit would never return. Standard error is drained in the background
        // for the same reason.
        p.BeginErrorReadLine();
        string output = p.StandardOutput.ReadToEnd();
        p.WaitForExit();
        return output;
    }
}
