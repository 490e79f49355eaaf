using System;
using System.ComponentModel;
using System.Windows.Forms;
using MicroSpirometerApp.Predicteds;
using ZalraLia.Platform;

namespace ZalraLia
{
    // From BackgroundWorker that reports progresses (using ReportProgress) and just updates Progress bar user interface.
    // doesnt communicate with users at all, if there is an issue it just calls an Exception
    // ALL forms should be built around this thing and detect Exceptions.Message etc.

    internal class DeviceCommsWorker : BackgroundWorker
    {
        public event RunWorkerCompletedEventHandler AllWorkCompleted;
        public event EventHandler DiaryCardRecordRecieved;

        protected MicroSpirometerDevice m_dev;
        protected Status m_status;

        protected int m_iUploadCount;

        public string ShortUnitId;
        public string LongUnitId;
        public string TrialId;
        public string CentreId;

        public string DeviceSerialNumber;
        public string UnitSerialNumber;

        public string DeviceFirmwareInfo; // some elements like main revision are read from the serial number above

        private DateTime m_unitDate;
        public System.DateTime UnitDate
        {
            get { return m_unitDate; }
            set { m_unitDate = value; }
        }

        private int m_recordCount;
        public int RecordCount
        {
            get { return m_recordCount; }
            set { m_recordCount = value; }
        }
        private int m_newRecordCount;
        public int NewRecordCount
        {
            get { return m_newRecordCount; }
            set { m_newRecordCount = value; }
        }

        public FenvoRo.Spirometry.SpirometryExam Exam
        {
            get { return m_dev.Exam; }
            set { m_dev.Exam = value; }
        }

        private MicroSpirometer.Settings.MicroISettings settings;
        public MicroSpirometer.Settings.MicroISettings Settings
        {
            get { return this.settings; }
            set { this.settings = value; }
        }

        private PredictedValuesList predictedList;
        public PredictedValuesList PredictedList
        {
            get { return this.predictedList; }
            set { this.predictedList = value; }
        }

        protected bool checkExpectedDeviceId = false;

        /// <summary>
        /// Cancellation is supported so a form can stop the polling loop; the completed handler
        /// closes the port either way.
        /// </summary>
        public DeviceCommsWorker()
        {
            WorkerReportsProgress = true;
            WorkerSupportsCancellation = true;
            RunWorkerCompleted += new RunWorkerCompletedEventHandler(m_backgroundWorker_RunWorkerCompleted);
        }

        /// <summary>
        /// Handlers must be attached before Open so no packet arriving on open is missed. DoWork in
        /// a derived class reads m_dev, so m_dev must exist before RunWorkerAsync.
        /// </summary>
        public void Start()
        {
            m_dev = new MicroSpirometerDevice();
            m_dev.CommsError += new EventHandler(m_dev_CommsError);
            m_dev.PacketUnitInfoRecieved += new EventHandler(m_dev_PacketUnitInfoRecieved);
            m_dev.PacketSerialNoRecieved += new EventHandler(m_dev_PacketSerialNoRecieved);
            m_dev.PacketSetUnitRecieved += new EventHandler(m_dev_PacketSetUnitRecieved);
            m_dev.PacketRecordCountRecieved += new EventHandler(m_dev_PacketRecordCountRecieved);
            m_dev.PacketRTCAckRecieved += new EventHandler(m_dev_PacketRTCAckRecieved);
            m_dev.PacketUploadExamEndRecieved +=new EventHandler(m_dev_PacketUploadExamEndRecieved);
            m_dev.PacketAckGetResultsPredicted += new EventHandler(m_dev_PacketAckGetResultsPredicted);
            m_dev.PacketAckGetResultsSettings += new EventHandler(m_dev_PacketAckGetResultsSettings);
            m_dev.IncorrectDeviceDetected +=new EventHandler(m_dev_IncorrectDeviceDetected);
            m_dev.PacketUpgradeStatusRecieved +=new EventHandler(m_dev_PacketUpgradeStatusRecieved);

            // Open is skipped when the port is already open, so calling Start again does not
            // reopen it.
            if (!m_dev.IsOpenProp)
                m_dev.Open("usb", true, null);

            RunWorkerAsync();
        }



        private void m_dev_PacketAckGetResultsSettings(object sender, EventArgs e)
        {
            settings = (MicroSpirometer.Settings.MicroISettings) ((ObjectEventArgs)e).Object;

            // let the work thread know we got the response
            m_status = Status.Ready;

        }
        private void m_dev_PacketAckGetResultsPredicted(object sender, EventArgs e)
        {
            predictedList = (PredictedValuesList)((ObjectEventArgs)e).Object;

            // let the work thread know we got the response
            m_status = Status.Ready;

        }

        private void m_dev_PacketUploadExamEndRecieved(object sender, EventArgs e)
        {
            // let the work thread know we got the response
            m_status = Status.Ready;
        }

        /// <summary>
        /// AllWorkCompleted is raised here directly with the error; setting Error first makes the
        /// normal completed handler skip raising it a second time.
        /// </summary>
        private void m_dev_IncorrectDeviceDetected(object sender, EventArgs e)
        {
            m_status = Status.Error;

            // report completed event and exit gracefully!
            AllWorkCompleted(this, new RunWorkerCompletedEventArgs(null, new InvalidOperationException("Incorrect Device Detected"), false));
        }

        /// <summary>
        /// The device's message becomes the exception text the form shows. This is reported as
        /// cancelled, unlike the wrong-device case.
        /// </summary>
        private void m_dev_CommsError(object sender, EventArgs e)
        {
            m_status = Status.Error;
            // report completed event and cancel
            AllWorkCompleted(this, new RunWorkerCompletedEventArgs(null, new InvalidOperationException(((StringEventArgs)e).Message),true));
 
        }

        /// <summary>
        /// The port is always closed, but forms are told only when no error was already reported,
        /// so each run yields one AllWorkCompleted.
        /// </summary>
        void m_backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            m_dev.Close();
            if (m_status != Status.Error)
                AllWorkCompleted(sender, e);
        }

        /// <summary>
        /// With checkExpectedDeviceId set, a reply lacking the expected id leaves m_status
        /// unchanged, so the loop keeps waiting rather than moving on.
        /// </summary>
        private void m_dev_PacketUnitInfoRecieved(object sender, EventArgs e)
        {
            String str = ((StringEventArgs)e).Message;

            if (checkExpectedDeviceId)
            {
                if (str.Contains(m_dev.ExpectedDeviceId))
                {
                    DeviceFirmwareInfo = ((StringEventArgs)e).Message;
                    // let the work thread know we got the response
                    m_status = Status.Ready;
                }
            }
            else
            {
                DeviceFirmwareInfo = ((StringEventArgs)e).Message;
                // let the work thread know we got the response
                m_status = Status.Ready;
            }
        }

        private void m_dev_PacketFontSetRecieved(object sender, EventArgs e)
        {
            // let the work thread know we got the response
            m_status = Status.Ready;
        }

        private void m_dev_PacketSerialNoRecieved(object sender, EventArgs e)
        {
            DeviceSerialNumber = ((StringEventArgs)e).Message;

            // let the work thread know we got the response
            m_status = Status.Ready;             

        }

        /// <summary>
        /// Type selects which identity field the message fills: 0 short id, 1 long id, 2 trial, 3
        /// centre, 4 unit serial, 5 device serial. Any other type stores nothing but still releases
        /// the loop.
        /// </summary>
        private void m_dev_PacketSetUnitRecieved(object sender, EventArgs e)
        {
            StringEventArgs data = e as StringEventArgs;

            switch (data.Type)
            {
                case 0:
                    ShortUnitId = data.Message;
                    break;
                case 1:
                    LongUnitId = data.Message;
                    break;

                case 2:
                    TrialId = data.Message;
                    break;

                case 3:
                    CentreId = data.Message;
                    break;

                case 4:
                    UnitSerialNumber = data.Message;
                    break;

                case 5:
                    DeviceSerialNumber = data.Message;
                    break;
            }

            // let the work thread know we got the response
            m_status = Status.Ready;
        }

        /// <summary>
        /// Number1 is the total record count and Number2 the new record count.
        /// </summary>
        private void m_dev_PacketRecordCountRecieved(object sender, EventArgs e)
        {
            StringEventArgs data = e as StringEventArgs;
            RecordCount = data.Number1;
            NewRecordCount = data.Number2;

            // let the work thread know we got the response
            m_status = Status.Ready;
        }

        private void m_dev_PacketRTCAckRecieved(object sender, EventArgs e)
        {
            UnitDate = ((StringEventArgs)e).Datetime;
            // let the work thread know we got the response
            m_status = Status.Ready;
        }

        private void m_dev_PacketAckRecieved(object sender, EventArgs e)
        {
            // let the work thread know we got the response
            m_status = Status.Ready;
        }

        private void m_dev_PacketUploadHeaderRecieved(object sender, EventArgs e)
        {
            m_iUploadCount = ((StringEventArgs)e).Number1;

            // let the work thread know we got the response
            m_status = Status.Ready;
        }

        /// <summary>
        /// The record is passed straight through to the subscribing form before the loop is
        /// released for the next packet.
        /// </summary>
        private void m_dev_PacketUploadDiaryDataRecieved(object sender, EventArgs e)
        {
            DiaryCardRecordRecieved(sender, e);
            // let the work thread know we got the response
            m_status = Status.Ready; 
        }

        private void m_dev_PacketUploadFooterRecieved(object sender, EventArgs e)
        {
            // let the work thread know we got the response
            m_status = Status.Ready;
        }

        /// <summary>
        /// A status of 0 lets the loop carry on; any other value ends the run with the code in the
        /// message.
        /// </summary>
        private void m_dev_PacketUpgradeStatusRecieved(Object sender, EventArgs e)
        {
            int status = ((StringEventArgs)e).Number1;

            if (status == 0)
            {
                m_status = Status.Ready;
            }
            else
            {
                m_status = Status.Error;
                // report completed event and exit gracefully!
                AllWorkCompleted(this, new RunWorkerCompletedEventArgs(null, new InvalidOperationException("Bad Status Recieved: " + status), true));

            }
        }
    }
}
