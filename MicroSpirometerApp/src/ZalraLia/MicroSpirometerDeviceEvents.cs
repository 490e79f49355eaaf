/*
 * Event-argument types for device packet notifications, and two background workers that run a
 * fixed sequence of request/reply steps with the device. Each worker polls every 50 ms. When the
 * inherited m_status is Ready, it sends the request for the current step, sets WaitingForReply,
 * reports progress and advances the step. The loop only moves on once something sets m_status back
 * to Ready; the date worker does this from its own reply handlers. At step MaxStep the status
 * becomes Finished and 100% is reported.
 */
using System;
using System.ComponentModel;
using System.Threading;

namespace ZalraLia
{
    public class MicroISettingsEventArgs : EventArgs
    {
        public MicroSpirometer.Settings.MicroISettings Settings;

        public MicroISettingsEventArgs(MicroSpirometer.Settings.MicroISettings settings)
        {
            Settings = settings;
        }
    }

    /// <summary>
    /// Each constructor fills only its own fields; the rest keep their default values.
    /// </summary>
    class StringEventArgs : EventArgs
    {
        public int Type;
        public string Message;
        public int Number1;
        public int Number2;
        public DateTime Datetime;

        public StringEventArgs(string str)
        {
            this.Message = str;
        }

        public StringEventArgs(int type, string message)
        {
            this.Message = message;
            this.Type = type;
        }

        public StringEventArgs(int number1, int number2)
        {
            this.Number1 = number1;
            this.Number2 = number2;
        }
        public StringEventArgs(int number1)
        {
            this.Number1 = number1;
        }

        public StringEventArgs(DateTime datetime)
        {
            Datetime = datetime;
        }
    }

    class ObjectEventArgs : EventArgs
    {
        private object o;

        public ObjectEventArgs(object o)
        {
            this.o = o;
        }

        public object Object
        {
            get { return o; }
            set { o = value; }
        }
    }

    class DeviceCheckWorker : DeviceCommsWorker
    {
        public DeviceCheckWorker()
        {
            this.DoWork += new DoWorkEventHandler(m_backgroundWorker_DoWork);
        }

        private void m_backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Waits one second before setting Ready and sending the first request.
            Thread.Sleep(1000);
            m_status = Status.Ready;
            int Step = 0;
            int MaxStep = 2;
            // keep sending request commands until all steps are done.

            while (m_status < Status.Finished)
            {
                if (this.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                if (m_status == Status.Ready)
                {
                    if (Step == 0)
                    {
                        m_status = Status.WaitingForReply;
                        m_dev.SendPacketUnitInfo();
                    }
                    else if (Step == 1)
                    {
                        // If the firmware text lacks "MICRO I ", nothing is sent and the status
                        // stays Ready. The code below then advances straight to the final step
                        // without waiting for a reply.
                        if (this.DeviceFirmwareInfo.Contains("MICRO I "))
                        {
                            m_status = Status.WaitingForReply;
                            m_dev.SendPacketGetSerial(MicroSpirometerDevice.SerialNumberType.Device);

                        }
                        
                    }
                    else if (Step == MaxStep)
                    {

                        m_status = Status.Finished;
                        ReportProgress(100);
                    }

                    if (m_status != Status.Finished)
                    {
                        // Progress is Step out of MaxStep: step 0 reports 0 and step 1 reports 50,
                        // before Step is incremented.
                        int progress = (int)(((float)Step / MaxStep) * 100);
                        if (progress > 100) progress = 100;

                        this.ReportProgress(progress);
                        Step++;
                    }
                }

                Thread.Sleep(50);
            }
        }
    }

    class DeviceGetDateSettingsWorker : DeviceCommsWorker
    {
        public DateTime DateTime;
        public bool UseDaylightSavings;

        public DeviceGetDateSettingsWorker()
        {
            this.DoWork += new DoWorkEventHandler(m_backgroundWorker_DoWork);
        }

        /// <summary>
        /// Reply handler that stores the device clock value and sets Ready, which lets the loop
        /// send the next request.
        /// </summary>
        void m_dev_PacketRTCAckRecieved(object sender, EventArgs e)
        {
            DateTime = ((StringEventArgs)e).Datetime;
            m_status = Status.Ready;
        }

        void m_dev_PacketAckGetDaylightSavingsToggle(object sender, EventArgs e)
        {
            // Stores the daylight-savings flag from the reply. Setting Ready releases the loop,
            // which then reaches MaxStep and finishes.
            UseDaylightSavings = (bool)((ObjectEventArgs)e).Object;
            m_status = Status.Ready;
        }
        
        private void m_backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The handlers are attached each time DoWork starts, before any request is sent, so no
            // reply can arrive without a listener.
            m_dev.PacketRTCAckRecieved += new EventHandler(m_dev_PacketRTCAckRecieved);
            m_dev.PacketAckGetDaylightSavingsToggle += new EventHandler(m_dev_PacketAckGetDaylightSavingsToggle);
               

            m_status = Status.Ready;
            // send first command
            try
            {
                int Step = 0;
                int MaxStep = 2;
                // keep sending request commands until all steps are done.
                while (m_status < Status.Finished)
                {
                    if (this.CancellationPending)
                    {
                        e.Cancel = true;
                        // Cancellation leaves the loop with e.Cancel set, so no further requests
                        // are sent.
                        break;
                    }

                    if (m_status == Status.Ready)
                    {
                        if (Step == 0)
                        {
                            m_status = Status.WaitingForReply;
                            m_dev.SendPacketGetUnitRTC();
                        }
                        else if (Step == 1)
                        {
                            m_status = Status.WaitingForReply;
                            m_dev.SendPacketGetDaylightSavingsToggle();
                        }
                        else if (Step == MaxStep)
                        {

                            m_status = Status.Finished;
                            ReportProgress(100);
                        }

                        if (m_status != Status.Finished)
                        {
                            // This is the same progress scheme as the check worker: 0, then 50,
                            // then 100 at Finished.
                            int progress = (int)(((float)Step / MaxStep) * 100);
                            if (progress > 100) progress = 100;

                            this.ReportProgress(progress);
                            Step++;
                        }
                    }

                    Thread.Sleep(50);
                }
            }
            catch
            {
                throw;  // don't swallow the exception
            }
        }
    }
}
