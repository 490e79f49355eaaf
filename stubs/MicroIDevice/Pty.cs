// Stand-in for the serial device node a USB CDC device (the Micro I, a modem) appears as, e.g.
// /dev/ttyACM0: a pseudo-terminal in raw mode whose slave is linked at the given path. The
// stand-in talks on the master side.
using System;
using System.IO;
using System.Runtime.InteropServices;
using Mono.Unix;
using Mono.Unix.Native;

public class Pty : IDisposable
{
    private const int O_RDWR = 2;
    private const int O_NOCTTY = 0x100;

    [StructLayout(LayoutKind.Sequential)]
    private struct PollFd { public int fd; public short events; public short revents; }

    [DllImport("libc", SetLastError = true)] private static extern int posix_openpt(int flags);
    [DllImport("libc")] private static extern int grantpt(int fd);
    [DllImport("libc")] private static extern int unlockpt(int fd);
    [DllImport("libc")] private static extern IntPtr ptsname(int fd);
    [DllImport("libc")] private static extern int open(string path, int flags);
    [DllImport("libc")] private static extern int close(int fd);
    [DllImport("libc")] private static extern int symlink(string target, string link);
    [DllImport("libc")] private static extern int unlink(string path);
    [DllImport("libc")] private static extern int poll(ref PollFd fds, uint nfds, int timeout);
    [DllImport("libc")] private static extern IntPtr read(int fd, ref byte buf, IntPtr count);
    [DllImport("libc")] private static extern IntPtr write(int fd, ref byte buf, IntPtr count);
    [DllImport("libc")] private static extern int tcgetattr(int fd, byte[] termios);
    [DllImport("libc")] private static extern void cfmakeraw(byte[] termios);
    [DllImport("libc")] private static extern int tcsetattr(int fd, int when, byte[] termios);

    private readonly string linkPath;
    private int master, slave;

    public Pty(string linkPath)
    {
        this.linkPath = linkPath;
        master = posix_openpt(O_RDWR | O_NOCTTY);
        if (master < 0 || grantpt(master) != 0 || unlockpt(master) != 0)
            throw new IOException("no pseudo-terminal, errno " + Marshal.GetLastWin32Error());
        string slaveName = Marshal.PtrToStringAnsi(ptsname(master));
        byte[] termios = new byte[256];
        tcgetattr(master, termios);
        cfmakeraw(termios);
        tcsetattr(master, 0, termios);
        // The slave is held open here as well: while no slave is open, the master reads nothing
        // but errors (between the app's Close and its next Open).
        slave = open(slaveName, O_RDWR | O_NOCTTY);
        unlink(linkPath);
        if (symlink(slaveName, linkPath) != 0)
            throw new IOException("cannot link " + linkPath);
    }

    // Reads what comes within waitMs; 0 when nothing did.
    public int Read(byte[] buffer, int offset, int count, int waitMs)
    {
        PollFd p = new PollFd { fd = master, events = 1 };
        int ready;
        // poll fails only when a signal cuts it short (Mono's garbage collector uses signals).
        while ((ready = poll(ref p, 1, waitMs)) < 0) { }
        if (ready == 0)
            return 0;
        return Math.Max(0, (int)(long)read(master, ref buffer[offset], (IntPtr)count));
    }

    public int ReadByte(int waitMs)
    {
        byte[] b = new byte[1];
        return Read(b, 0, 1, waitMs) == 1 ? b[0] : -1;
    }

    public void Write(byte[] buffer, int length)
    {
        for (int done = 0; done < length; )
        {
            int n = (int)(long)write(master, ref buffer[done], (IntPtr)(length - done));
            if (n <= 0)
                throw new IOException("write failed");
            done += n;
        }
    }

    // For a stand-in run as a program: returns on Ctrl+C or kill (SIGINT, SIGTERM).
    public static void WaitForStop()
    {
        UnixSignal.WaitAny(new[] { new UnixSignal(Signum.SIGINT), new UnixSignal(Signum.SIGTERM) });
    }

    public void Dispose()
    {
        unlink(linkPath);
        close(slave);
        close(master);
    }
}
