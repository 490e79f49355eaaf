/*
 * Sets the device's clock, then its daylight-savings flag, one request at a time. Start in the
 * base class opens the device and runs DoWork, which polls the shared m_status every 50 ms. When
 * it is Ready, DoWork sends the next stage's packet and marks WaitingForReply, and a reply handler
 * sets Ready again. Base-class error handlers set Error, which also ends the loop.
 */
using System;
using System.ComponentModel;
using System.Threading;

namespace ZalraLia
{
    internal class DeviceSetDateSettingsWorker:DeviceCommsWorker
    {
        /// <summary>
        /// Both fields are read on the worker thread, so set them before Start.
        /// </summary>
        public DateTime DateTime;
        public bool UseDaylightSavings;

        public DeviceSetDateSettingsWorker():base()
        {
                  
            DoWork += new DoWorkEventHandler(m_backgroundWorker_DoWork);         
        }



        private void m_backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // m_dev is created in Start before RunWorkerAsync, so it exists when DoWork subscribes
            // here.
            m_dev.PacketSucessRecieved += new EventHandler(m_dev_PacketSucessRecieved);

            // Starting at Ready makes the first pass send stage 0 without waiting.
            m_status = Status.Ready;
            try
            {
                int stage = 0; //0 =set time; 1=DLS
                int totalStages = 2; //0 =set time; 1=DLS

                // The loop runs while the status orders below Finished, so Error or Finished ends it.
                while (m_status < Status.Finished)
                {
                    if (CancellationPending)
                    {
                        e.Cancel = true;
                        break;
                    }

                    if (m_status == Status.Ready)
                    {
                        switch (stage)
                        {
                            case 0:
                                // Status is set before sending, so a quick reply that sets Ready
                                // is not overwritten afterwards.
                                m_status = Status.WaitingForReply;
                                m_dev.SendPacketSetTime(DateTime);
                                break;

                            case 1:
                                m_status = Status.WaitingForReply;
                                m_dev.SendPAcketSetDaylightSavingsToggle(UseDaylightSavings);
                                break;

                            case 2: // DLS complete
                                m_status = Status.Finished;// last status asked in the loop
                                ReportProgress(100);
                                break;
                        }

                        if (m_status != Status.Finished)
                        {

                            // Stage 0 reports 0 and stage 1 reports 50 (1/2*100); stage 2 reports
                            // 100 above.
                            int progress = (int)(((float)stage / totalStages) * 100f);
                            if (progress > 100) progress = 100;
                            ReportProgress(progress);

                            stage++;
                        }

                    }
                    Thread.Sleep(50);
                }
            }
            catch
            { throw; }
        }

        private void m_dev_PacketSucessRecieved(object sender, EventArgs e)
        {
            m_status = Status.Ready;
        }
    }
}
