using System;
using System.IO;
using System.Runtime.InteropServices;

// Engine objects as the start makes them: zeroed memory, then the engine's own constructors.
internal static unsafe class Engine
{
    public static Ce_industry* Effects()
    {
        Ce_industry* e = Module.new_zeroed<Ce_industry>();
        Module.e_math_init((Ce_math*)((nint)e + 7164));
        return e;
    }

    [DllImport("libc")]
    private static extern int dup(int fd);

    [DllImport("libc")]
    private static extern int dup2(int fd, int fd2);

    [DllImport("libc")]
    private static extern int close(int fd);

    private static string tracePath;

    private static FileStream traceFile;

    private static int savedError;

    // From here to EndTrace, what the stand-in traces (WIN32_TRACE=1) on standard error.
    public static void BeginTrace()
    {
        tracePath = Path.GetTempFileName();
        traceFile = new FileStream(tracePath, FileMode.Create);
        Environment.SetEnvironmentVariable("WIN32_TRACE", "1");
        savedError = dup(2);
        dup2((int)traceFile.SafeFileHandle.DangerousGetHandle(), 2);
    }

    // The traced lines: a call's name, its DC, the brush and pen selected there, and its numbers.
    public static string[] EndTrace()
    {
        dup2(savedError, 2);
        close(savedError);
        Environment.SetEnvironmentVariable("WIN32_TRACE", null);
        traceFile.Dispose();
        string[] lines = File.ReadAllLines(tracePath);
        File.Delete(tracePath);
        return lines;
    }
}
