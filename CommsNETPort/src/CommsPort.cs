/*
 * Abstract base for a communications port whose derived classes supply blocking and asynchronous
 * open, close, send and read. Progress is reported either through the protected OnCommsEvent, when
 * a synch timer exists, or through a BackgroundWorker's ReportProgress. FireEvent chooses between
 * the two. AddHandler records each handler and, while the port is open, attaches it to whichever
 * channel exists. Dispose stops the timer and disposes both objects.
 */
using System;
using System.ComponentModel;

namespace CommsNETPort
{
	public abstract class CommsPort : IDisposable
	{
		#region Member Variables

		protected BackgroundWorker m_backgroundWorker;
		protected System.Windows.Forms.Timer m_synchTimer;
		/// <summary>
		/// Holds every handler passed to AddHandler, whether or not the port was open at the time.
		/// </summary>
		protected ProgressChangedEventHandler m_handlers;
		protected int m_bytesRead;
		#endregion Member Variables

		public CommsPort()
		{
			// With no timer, FireEvent uses the worker path.
			m_synchTimer = null;
		}

        /// <summary>
        /// The finalizer and Dispose run the same cleanup, because the disposing flag is never
        /// checked.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
			if (m_synchTimer != null)
			{
				m_synchTimer.Stop();

                if (m_synchTimer is IDisposable)
                {
                    m_synchTimer.Dispose();
                }
			}

            if (m_backgroundWorker != null)
            {
                m_backgroundWorker.Dispose();
                m_backgroundWorker = null;
            }

        }

        public void Dispose()
        {
            Dispose(true);
            // Skips the finalizer, so the cleanup does not run a second time.
            GC.SuppressFinalize(this);
        }

        ~CommsPort()
        {
            Dispose(false);
        }

        #region Interface

        public abstract void Open(string strName, object args);
        public abstract void OpenAsync(string strName, object args);
        public abstract bool IsOpen();
        public abstract void Close();
        public abstract void CloseAsync();

        public abstract void Send(byte[] buffer, int length);
        public abstract void SendAsync(byte[] buffer, int length);

		public abstract void Read(byte[] buffer, int length);
		public abstract void ReadAsync(byte[] buffer, int length);
		// Allows the user to check how many bytes did read. 
		public virtual int BytesRead()
		{
			return m_bytesRead;
		}
		public virtual void AddHandler(ProgressChangedEventHandler handler)
		{
			// Removing before adding means a repeated call registers the handler only once.
			m_handlers -= handler;
			m_handlers += handler;
			if (IsOpen() && (m_synchTimer != null))
			{
				OnCommsEvent -= handler;
				OnCommsEvent += handler;
			}
			if (IsOpen())
			{
				if (m_backgroundWorker != null)
				{
					m_backgroundWorker.ProgressChanged -= handler;
					m_backgroundWorker.ProgressChanged += handler;
				}
			}
		}

		public virtual void FlushRx()
		{
			// Do nothing. This method is not going to be supported for all ports.
		}

		/// <summary>
		/// The timer path wins over the worker path. The state's integer value becomes
		/// ProgressPercentage. Returns false when neither channel exists.
		/// </summary>
		protected bool FireEvent(CommsProgressState state)
		{
			if (m_synchTimer != null)
			{
				ProgressChangedEventArgs args = new ProgressChangedEventArgs((int)state, null);
				if (OnCommsEvent != null)
				{
					OnCommsEvent(this, args);
				}
				return true;
			}
			if (m_backgroundWorker != null)
			{
				m_backgroundWorker.ReportProgress((int)state);
				return true;
			}
			return false;
		}

		protected event ProgressChangedEventHandler OnCommsEvent;

		#endregion Interface

	}
}
