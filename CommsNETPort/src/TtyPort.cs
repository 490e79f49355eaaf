/*
 * Drives a tty through libc. OpenDevice opens the path that the subclass's DevicePath gives and
 * puts the line in raw mode. WriteBytes loops until every byte is out, and ReadSome polls for up
 * to waitMs before a single read. A call cut short by a signal is retried on write and counts as
 * zero bytes on read, so LinePort's loops carry on. Other failures become an IOException, which
 * LinePort turns into an error state. m_fd is the only state: -1 while closed.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace CommsNETPort
{
	// A line on a tty device (USB CDC, serial, pseudo-terminal) opened raw through libc, rather
	// than through System.IO.Ports, whose Mono SerialPort fails on ttys without modem lines
	// (pseudo-terminals).
	public abstract class TtyPort : LinePort
	{
		private const int O_RDWR = 2;
		private const int O_NOCTTY = 0x100;
		private const short POLLIN = 1;
		private const int TCIFLUSH = 0;
		// A call cut short by a signal (Mono's garbage collector stops threads with signals).
		private const int EINTR = 4;

		/// <summary>
		/// Laid out as libc's struct pollfd, so the order and sizes of the fields must stay as they
		/// are.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		private struct PollFd
		{
			public int fd;
			public short events;
			public short revents;
		}

		[DllImport("libc", SetLastError = true)]
		private static extern int open(string path, int flags);
		[DllImport("libc")]
		private static extern int close(int fd);
		[DllImport("libc", SetLastError = true)]
		private static extern IntPtr read(int fd, ref byte buf, IntPtr count);
		[DllImport("libc", SetLastError = true)]
		private static extern IntPtr write(int fd, ref byte buf, IntPtr count);
		[DllImport("libc")]
		private static extern int poll(ref PollFd fds, uint nfds, int timeout);
		[DllImport("libc")]
		private static extern int tcgetattr(int fd, byte[] termios);
		[DllImport("libc")]
		private static extern void cfmakeraw(byte[] termios);
		[DllImport("libc")]
		private static extern int tcsetattr(int fd, int when, byte[] termios);
		[DllImport("libc")]
		private static extern int tcflush(int fd, int queue);

		private int m_fd = -1;

		public override bool IsOpen()
		{
			return m_fd >= 0;
		}

		protected abstract string DevicePath(string strName);

		protected override bool OpenDevice(string strName)
		{
			// O_NOCTTY keeps the device from becoming the process's controlling terminal.
			int fd = open(DevicePath(strName), O_RDWR | O_NOCTTY);
			if (fd < 0)
				return false;
			byte[] termios = new byte[256];
			tcgetattr(fd, termios);
			// In raw mode there is no line editing, no echo and no character translation, so bytes
			// pass through unchanged.
			cfmakeraw(termios);
			tcsetattr(fd, 0, termios);
			// m_fd is set only after setup, so IsOpen stays false until the line is raw.
			m_fd = fd;
			return true;
		}

		protected override void CloseDevice()
		{
			close(m_fd);
			m_fd = -1;
		}

		protected override void WriteBytes(byte[] buffer, int length)
		{
			for (int done = 0; done < length; )
			{
				// A short write moves done forward. For example, if 3 of 10 bytes are written,
				// done becomes 3 and the next pass writes the other 7 from buffer[3].
				long n = (long)write(m_fd, ref buffer[done], (IntPtr)(length - done));
				if (n < 0 && Marshal.GetLastWin32Error() == EINTR)
					continue;
				if (n <= 0)
					throw new IOException("write failed, errno " + Marshal.GetLastWin32Error());
				done += (int)n;
			}
		}

		protected override int ReadSome(byte[] buffer, int offset, int count, int waitMs)
		{
			PollFd p = new PollFd { fd = m_fd, events = POLLIN };
			// A poll that times out and a poll that fails are both taken as no bytes.
			if (poll(ref p, 1, waitMs) <= 0)
				return 0;
			long n = (long)read(m_fd, ref buffer[offset], (IntPtr)count);
			if (n < 0 && Marshal.GetLastWin32Error() == EINTR)
				return 0;
			// A read of 0 after poll reported data is end of file; the IOException lets ReadBytes
			// report cmsDisconnected.
			if (n <= 0)
				throw new IOException("read failed, errno " + Marshal.GetLastWin32Error());
			return (int)n;
		}

		public override void FlushRx()
		{
			lock (m_lock)
			{
				if (IsOpen())
					tcflush(m_fd, TCIFLUSH);
			}
		}
	}
}
