/*
 * Fetches data from a device on a background thread by sending three requests in a fixed order and
 * reporting progress as it goes. The constructor hooks the DoWork handler. The handler polls every
 * 50 ms and sends the next request only when m_status is Ready, so the code that handles each
 * reply must set it back to Ready.
 */
using System.Windows.Forms;

namespace ZalraLia
{
    class DeviceUploadWorker : DeviceCommsWorker
    {

        public DeviceUploadWorker()
        {
            DoWork += new System.ComponentModel.DoWorkEventHandler(m_backgroundWorker_DoWork);
        }

        private void m_backgroundWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Starting at Ready makes the first pass send the acquisition request at once.
            m_status = Status.Ready;
            try
            {
                int dataCount = 0;
                const int itemsToUpload = 3;
                // The loop ends only on cancellation or once m_status reaches ErrorOccured or a
                // later value.
                while (m_status < Status.ErrorOccured)
                {
                    if (CancellationPending)
                    {
                        e.Cancel = true;
                        break;
                    }
                    if (m_status == Status.Ready)
                    {
                        if (dataCount == 0) //acquisition
                        {
                            m_status = Status.WaitingForReply;
                            m_dev.SendPacketAllDataRequired();
                        }
                        else if (dataCount == 1) //predicted results
                        {
                            m_status = Status.WaitingForReply;
                            m_dev.SendPacketGetResultsPredicted();
                        }
                        else if (dataCount == 2) //results settings
                        {
                            m_status = Status.WaitingForReply;
                            m_dev.SendPacketGetResultsSettings();
                        }
                        else if (dataCount == itemsToUpload) //sent all data
                        {
                            // This is reached once the third reply has set m_status back to Ready
                            // and dataCount is 3.
                            m_status = Status.Finished;
                            ReportProgress(100);
                        }
                        //report progress
                        if (m_status != Status.Finished)
                        {
                            // Progress is reported after each send: dataCount 0, 1 and 2 give 0,
                            // 33 and 66, and 100 comes on the Finished step.
                            int percentage = (int)((float)dataCount / itemsToUpload * 100);
                            if (percentage > 100)
                                percentage = 100;
                            ReportProgress(percentage);
                            dataCount++;
                        }
                    }
                    // The 50 ms sleep keeps the wait for a reply from spinning the CPU.
                    System.Threading.Thread.Sleep(50);
                }
            }
            catch
            {
                throw;
            }
        }


    }
}
