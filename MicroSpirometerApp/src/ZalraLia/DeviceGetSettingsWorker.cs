namespace ZalraLia
{
	using System.ComponentModel;
	using System.Threading;

	//---------------------------------------------------------------------------

	/// <summary>
	/// Worker thread for getting a devices Settings.
	/// </summary>
	/// <remarks>
	/// This needs to run in separate thread from GUI thread 
	/// so that it can handle blocking sends/recieves to the device.
	/// </remarks>
	internal class DeviceGetSettingsWorker : DeviceCommsWorker
	{
		/// <summary>
		/// Status is set to Ready by the settings event, so a second send only happens after a
		/// reply; the loop ends once the counter reaches 1.
		/// </summary>
		public DeviceGetSettingsWorker()
		{
			this.DoWork += new DoWorkEventHandler(m_backgroundWorker_DoWork);
		}

		/// <summary>
		/// Called when Settings have been successfully!! read.
		/// </summary>
		/// <param name="e">Settings read from device.</param>
		private void m_dev_PacketSettingsRecieved(object sender, System.EventArgs e)
		{
			// Runs on the device's event thread; setting Ready here is what lets the worker loop
			// move on to the finish step.
			Settings = ((MicroISettingsEventArgs)e).Settings;	//store settings
			m_status = Status.Ready;							//Now Ready to send close-down request
		}

		#region Background Worker Declarations

		private void m_backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			m_dev.PacketSettingsRecieved += new System.EventHandler(m_dev_PacketSettingsRecieved);

			// Must be Ready before the loop, or no settings request is ever sent and the loop
			// spins until cancelled.
			m_status = Status.Ready;

			try
			{
				int iSettingStep = 0; // comparison variable
				int iSettingFinish = 1;

				// Exits only on cancellation or when the counter reaches the finish value; a
				// device that never replies leaves the worker waiting for a cancel.
				while (m_status < Status.Finished)
				{
					// ESCAPE from Worker if cancellation pending
					if (this.CancellationPending == true)
					{
						e.Cancel = true;
						break;
					}

					if (m_status == Status.Ready)
					{
						// The counter is 0 on the first pass, so exactly one settings request is
						// sent; the next Ready (set by the reply handler) reaches the finish
						// branch.
						if (iSettingStep == 0)
						{
							// Sends command to device to return a Settings Packet
							m_status = Status.WaitingForReply;
							m_dev.SendPacketGetSettings();
						}
						else if (iSettingStep == iSettingFinish)
						{
							m_status = Status.Finished;
							// task complete
							ReportProgress(100);
						}
						// Task is still running so report progress...
						if (m_status != Status.Finished)
						{
							// With step 0 and finish 1 this reports 0% after the send; 100% is
							// reported only by the finish branch.
							int progress = (int)(((float)iSettingStep / iSettingFinish) * 100);
							if (progress > 100) progress = 100;
							ReportProgress(progress);
							iSettingStep++;
						}
					}

					// performance - give the comms threads some breathing space
					Thread.Sleep(50);
				}
			}
			catch { throw; }
		}

		#endregion
	}
}
