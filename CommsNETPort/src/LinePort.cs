using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading;

namespace CommsNETPort
{
	// What the ports on a byte line (USB CDC, serial, modem) share. A blocking call reports its
	// completion at once on the caller's thread (the worker is never run, so ReportProgress calls
	// the handlers directly). An async call is queued and run, one at a time and in order, on
	// the worker. When the port was opened on a Windows Forms UI thread, each completion is
	// reported on that thread, in order, by m_synchTimer, which ticks there; otherwise the worker
	// reports it on its own thread before it runs the next call. A handler may queue the next
	// call or close the port from within the event.
	public abstract class LinePort : CommsPort
	{
		// One opening of the line: its queued calls; Close ends it and drops what is left.
		protected class Line
		{
			public Queue<Func<int>> Calls = new Queue<Func<int>>();
			// The completions the UI thread's timer is to report; null when the worker reports.
			public Queue<int> Done;
			public bool Closed;
		}

		// Runs a posted report at once, on the thread that posts it.
		private class InlineContext : SynchronizationContext
		{
			public override void Post(SendOrPostCallback d, object state)
			{
				d(state);
			}
		}

		protected const int NO_EVENT = -1;
		private const int POLL_MS = 50;
		private const int TIMER_MS = 5;

		protected Line m_line;
		protected readonly object m_lock = new object();

		public LinePort()
		{
			ReadTimeoutProp = 2500;
		}

		// How long a read waits for all its bytes, in ms.
		public int ReadTimeoutProp { get; set; }

		protected abstract bool OpenDevice(string strName);
		protected abstract void CloseDevice();
		protected abstract void WriteBytes(byte[] buffer, int length);
		// Reads what arrives within waitMs (0 when nothing did); throws IOException when the line
		// is gone.
		protected abstract int ReadSome(byte[] buffer, int offset, int count, int waitMs);

		public override void Open(string strName, object args)
		{
			Close();
			NewWorker();
			bool opened;
			lock (m_lock)
			{
				opened = OpenDevice(strName);
			}
			if (!opened)
			{
				FireEvent(CommsProgressState.cmsDeviceNotReady);
			}
		}

		public override void OpenAsync(string strName, object args)
		{
			Close();
			NewWorker();
			Line line = m_line = new Line();
			Queue(l => { lock (m_lock) { return (l.Closed || OpenDevice(strName)) ? NO_EVENT : (int)CommsProgressState.cmsDeviceNotReady; } });
			m_backgroundWorker.DoWork += (s, e) => Run(line);

			SynchronizationContext opener = SynchronizationContext.Current;
			if (opener is System.Windows.Forms.WindowsFormsSynchronizationContext)
			{
				line.Done = new Queue<int>();
				System.Windows.Forms.Timer timer = m_synchTimer = new System.Windows.Forms.Timer();
				timer.Interval = TIMER_MS;
				timer.Tick += (s, e) => ReportDone(line, timer);
				// FireEvent's timer path calls OnCommsEvent's handlers (once each after a reopen).
				OnCommsEvent -= m_handlers;
				OnCommsEvent += m_handlers;
				timer.Start();
			}
			// The worker itself posts nothing to the opener's thread.
			SynchronizationContext.SetSynchronizationContext(new InlineContext());
			m_backgroundWorker.RunWorkerAsync();
			SynchronizationContext.SetSynchronizationContext(opener);
		}

		// Nothing is reported after Close: queued calls are dropped and a read in progress stops.
		public override void Close()
		{
			Line line = m_line;
			m_line = null;
			if (line != null)
			{
				lock (line)
				{
					line.Closed = true;
					Monitor.PulseAll(line);
				}
			}
			lock (m_lock)
			{
				if (IsOpen())
				{
					CloseDevice();
				}
			}
			// The timer stops itself on the UI thread at its next tick.
			m_synchTimer = null;
			m_backgroundWorker = null;
		}

		public override void CloseAsync()
		{
			Close();
		}

		// The worker's loop ends with the port, open or not.
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				Close();
			}
			base.Dispose(disposing);
		}

		public override void Send(byte[] buffer, int length)
		{
			Report(null, Write(null, buffer, length));
		}

		public override void SendAsync(byte[] buffer, int length)
		{
			// The bytes are taken now: the caller may reuse its buffer before the worker writes.
			byte[] data = new byte[length];
			Array.Copy(buffer, data, length);
			Queue(l => Write(l, data, length));
		}

		public override void Read(byte[] buffer, int length)
		{
			Report(null, ReadBytes(null, buffer, length, ReadTimeoutProp));
		}

		public override void ReadAsync(byte[] buffer, int length)
		{
			Queue(l => ReadBytes(l, buffer, length, ReadTimeoutProp));
		}

		// Reports a completion of a call on line (null for a blocking call): through the UI
		// thread's timer when the line has one; nothing once the line is closed.
		protected void Report(Line line, int state)
		{
			if (state == NO_EVENT)
				return;
			if (line != null && line.Done != null)
			{
				lock (line)
					line.Done.Enqueue(state);
			}
			else if (line == null || !line.Closed)
			{
				FireEvent((CommsProgressState)state);
			}
		}

		// A call on a closed port is dropped, as its report would be.
		protected void Queue(Func<Line, int> call)
		{
			Line line = m_line;
			if (line != null)
			{
				lock (line)
				{
					line.Calls.Enqueue(() => call(line));
					Monitor.Pulse(line);
				}
			}
		}

		protected int Write(Line line, byte[] buffer, int length)
		{
			lock (m_lock)
			{
				if (line != null && line.Closed)
					return NO_EVENT;
				if (!IsOpen())
					return (int)CommsProgressState.cmsNotAvailable;
				try
				{
					WriteBytes(buffer, length);
					return (int)CommsProgressState.cmsTxDone;
				}
				catch (TimeoutException)
				{
					return (int)CommsProgressState.cmsTxTimeout;
				}
				catch (IOException)
				{
					return (int)CommsProgressState.cmsTxError;
				}
			}
		}

		// Reads length bytes into buffer (m_bytesRead counts them) within timeoutMs. The line is
		// polled in short steps so that Close is not held up by a read.
		protected int ReadBytes(Line line, byte[] buffer, int length, int timeoutMs)
		{
			m_bytesRead = 0;
			DateTime end = DateTime.UtcNow.AddMilliseconds(timeoutMs);
			while (m_bytesRead < length)
			{
				lock (m_lock)
				{
					if (line != null && line.Closed)
						return NO_EVENT;
					if (!IsOpen())
						return (int)CommsProgressState.cmsNotAvailable;
					try
					{
						m_bytesRead += ReadSome(buffer, m_bytesRead, length - m_bytesRead, POLL_MS);
					}
					catch (IOException)
					{
						return (int)CommsProgressState.cmsDisconnected;
					}
				}
				if (m_bytesRead < length && DateTime.UtcNow >= end)
					return (int)CommsProgressState.cmsRxTimeout;
			}
			return (int)CommsProgressState.cmsRxDone;
		}

		private void NewWorker()
		{
			m_backgroundWorker = new BackgroundWorker();
			m_backgroundWorker.WorkerReportsProgress = true;
			m_backgroundWorker.ProgressChanged += m_handlers;
		}

		private void Run(Line line)
		{
			while (true)
			{
				Func<int> call;
				lock (line)
				{
					while (line.Calls.Count == 0 && !line.Closed)
						Monitor.Wait(line);
					if (line.Closed)
						return;
					call = line.Calls.Dequeue();
				}
				Report(line, call());
			}
		}

		// On the UI thread: reports the completions in order, through FireEvent's timer path.
		private void ReportDone(Line line, System.Windows.Forms.Timer timer)
		{
			while (true)
			{
				int state;
				lock (line)
				{
					if (line.Closed || line.Done.Count == 0)
						break;
					state = line.Done.Dequeue();
				}
				FireEvent((CommsProgressState)state);
			}
			if (line.Closed)
			{
				timer.Dispose();
			}
		}
	}
}
