/*
 * Sends the settings to the device in one request and reply on a background worker. The worker
 * subscribes to the device's packet-success event, sends once, then polls every 50 ms until the
 * event handler sets the shared status back to Ready, and then reports 100 and finishes. The
 * status field is written both by the loop and by the handler on the port's thread.
 */
using System;
using System.ComponentModel;
using FenvoRo.Common;

namespace ZalraLia
{
    // A worker sets WaitingForReply before it sends a request: the reply's handler, on the
    // port's thread, may set Ready before the send call returns.
    enum Status
    {
        WaitingForReply,
        Ready,
        ErrorOccured,
        Finished,
        Error
    }
    /// <summary>
    /// The background worker used for sending settings
    /// </summary>
    class DeviceSetSettingsWorker : DeviceCommsWorker
    {

        /// <summary>
        /// Constructior
        /// </summary>
        public DeviceSetSettingsWorker()
            : base()
        {
            DoWork += new DoWorkEventHandler(m_backgroundWorker_DoWork);
        }

        void m_backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Subscribing before the send means a reply that arrives at once is not missed.
            m_dev.PacketSucessRecieved += new EventHandler(m_dev_PacketSucessRecieved);
            m_status = Status.Ready;//So does first send
            try
            {
                int progress = 0;
                int TOTAL_PROGRESS = 1;
                // Only Finished and Error, the members after it, end the loop; ErrorOccured keeps
                // it polling.
                while (m_status < Status.Finished)
                {
                    if (this.CancellationPending)
                    {
                        e.Cancel = true;
                        break;
                    }
                    if (m_status == Status.Ready)
                    {
                        if (progress == 0)
                        {
                            m_status = Status.WaitingForReply;
                            m_dev.SendPacketSetSettings(Settings);
                        }
                        else if (progress == TOTAL_PROGRESS)
                        {
                            m_status = Status.Finished;
                            ReportProgress(100);
                        }
                        if (m_status != Status.Finished)
                        {
                            // With TOTAL_PROGRESS at 1 this runs only after the send, reporting 0
                            // and moving progress to 1, so the next Ready matches TOTAL_PROGRESS
                            // and finishes.
                            int percentage = (int)(((float)progress / TOTAL_PROGRESS) * 100);
                            if (percentage > 100)
                                percentage = 100;
                            ReportProgress(percentage);
                            progress++;
                        }

                    }
                    System.Threading.Thread.Sleep(50);
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Setting Ready lets the polling loop take its next step.
        /// </summary>
        void m_dev_PacketSucessRecieved(object sender, EventArgs e)
        {
            m_status = Status.Ready;
        }
    }
}
