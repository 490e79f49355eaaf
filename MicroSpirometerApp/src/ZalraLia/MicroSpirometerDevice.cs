/*
 * Drives a spirometer over a USB port set up by the MMDevice base class, turning method calls into
 * command packets and incoming packets into events. All sends and receives share one 1024-byte
 * buffer, so each send method clears it first and each handler finishes with its data before the
 * next read overwrites it. When a send completes, USBEventHandler starts a read unless the sender
 * cleared expectReplyPacket. When a read completes, it dispatches on the packet type. Multi-packet
 * transfers, such as the patient, exam and test upload or a run of raw turbine samples, keep going
 * because their cases start the next read themselves until an end packet arrives.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;

using CommsNET;

using FenvoRo.Common.Examinations;
using FenvoRo.Spirometry;

using MicroSpirometer.Settings;

using MicroSpirometerApp;
using MicroSpirometerApp.Predicteds;

namespace ZalraLia
{
    class MicroSpirometerDevice : MMDevice
    {
        /// <summary>
        /// A member without an explicit value takes the previous value plus one, so
        /// PKT_ACK_UNIT_INFO is 0x13 and PKT_UPLOAD_PATIENT through PKT_UPLOAD_EXAM_END run from
        /// 0x33 to 0x36. Inserting a member inside a group shifts every later implicit value and
        /// changes its wire code. The values are cast to PacketType when sending and from
        /// GetLastPacket when receiving.
        /// </summary>
        private enum MicroPacketType
        {
            PKT_SET_TIME = 0x03, PKT_FAIL = 0x04, PKT_SUCCESS = 0x07, PKT_LIVE_BLOW = 0x08,
            PKT_BOOT_SET_BOOTSTRAPMODE = 0x01, PKT_REBOOT_UNIT = 0x02,

            PKT_UPLOAD_HDR = 0x0B, PKT_UPLOAD_FTR = 0x0D,

            PKT_UNIT_INFO = 0x12, PKT_ACK_UNIT_INFO, PKT_TEST_DATA = 0x14, PKT_GET_SETTINGS = 0x1E,
            PKT_ACK_GET_SETTINGS, PKT_SET_SETTINGS, PKT_SET_UNIT, PKT_GET_UNIT, PKT_GET_RECORD_COUNT,
            PKT_RECORD_COUNT, PKT_DELETE = 0x27,

            PKT_SET_DAYLIGHT_SAVING_TOGGLE = 0x2B, PKT_GET_DAYLIGHT_SAVING_TOGGLE, PKT_ACK_TOGGLE_DAYLIGHT_SAVING,

            PKT_GET_RESULTS = 0x32, PKT_UPLOAD_PATIENT, PKT_UPLOAD_EXAM_START, PKT_UPLOAD_TEST, PKT_UPLOAD_EXAM_END,
            PKT_GET_RESULT_PRED = 0x37, PKT_ACK_GET_RESULT_PRED, PKT_GET_RESULT_SETTINGS, PKT_ACK_GET_RESULT_SETTINGS,

            PKT_START_LED_WAVEFORM = 0x3D, PKT_GET_LED_WAVEFORM, PKT_STOP_LED_WAVEFORM,

            PKT_PRODUCTION_TEST = 0x48, PKT_PRODUCTION_TEST_ACK = 0x49,

            PKT_PATIENT_DETAILS = 0x5B,
            PKT_GET_RAW_TURBINE_DATA = 0xB4,

            PKT_START_REMOTE_BLOW = 0xBE, PKT_ACK_REMOTE_BLOW, PKT_END_REMOTE_BLOW,


            PKT_DELETE_PROGRAMME = 0xD9,

            PKT_SET_SERIAL = 0xEA, PKT_GET_SERIAL, PKT_ACK_SERIAL,

            PKT_GET_RTC = 0xE6, PKT_ACK_GET_RTC,

            PKT_UPGRADE_START = 0xF0, PKT_UPGRADE_DATA, PKT_UPGRADE_STATUS,


            PKT_POWER_DOWN  = 0xF6,
            PKT_NACK = 0xF8

        }

        private string expectedDeviceId="Micro I & II Boot Loader";
        public string ExpectedDeviceId
        {
            get
            {
                return expectedDeviceId;
            }
            set
            {
                expectedDeviceId = value;
            }
        }

        public event EventHandler PacketUnitInfoRecieved;
        public event EventHandler PacketSerialNoRecieved;
        public event EventHandler PacketSetUnitRecieved;
        public event EventHandler PacketRecordCountRecieved;
        public event EventHandler PacketRTCAckRecieved;
        public event EventHandler PacketSucessRecieved;

        public event EventHandler PacketFailRecieved;

        public event EventHandler PacketRemoteBlowRecieved;

        public event EventHandler PacketSettingsRecieved;


        public event EventHandler PacketUploadPatientRecieved;
        public event EventHandler PacketUploadExamStartRecieved;
        public event EventHandler PacketUploadTestRecieved;
        public event EventHandler PacketUploadExamEndRecieved;
        public event EventHandler PacketGetRawTurbineDataRecieved;

        public event EventHandler PacketUpgradeStatusRecieved;

        public event EventHandler PacketAckGetResultsPredicted;
        public event EventHandler PacketAckGetResultsSettings;

        public event EventHandler PacketAckGetDaylightSavingsToggle;

        public event EventHandler PacketAckGetWaveform;

        public event EventHandler PacketProductionTestAck;

        public event EventHandler CommsError;

        public event EventHandler IncorrectDeviceDetected;

        private const int SZ_BUFFER = 1024;
        /// <summary>
        /// This buffer holds both outgoing payloads and incoming replies, and every ReadPacket call
        /// is given this array with SZ_BUFFER as its size.
        /// </summary>
        private byte[] m_buffer;
        /// <summary>
        /// Type of the last packet received, starting at 0. It is passed to each ReadPacket call
        /// and overwritten from GetLastPacket on every completed receive.
        /// </summary>
        private MicroPacketType m_pt;
        private int m_rxTimeoutCount;

        /// <summary>
        /// One raw turbine sample, filled from 12 little-endian payload bytes in the
        /// PKT_GET_RAW_TURBINE_DATA case.
        /// </summary>
        public struct SRawDataElement
        {
            public UInt32 raw_period;
            public Int32 conv_vol;
            public UInt32 conv_period;
        }

        /// <summary>
        /// Sent as the first payload byte of serial requests, so Device goes out as 0 and Pcba as
        /// 1.
        /// </summary>
        public enum SerialNumberType
        {
            Device,
            Pcba
        }

        /// <summary>
        /// Checked and then reset to true on every completed send. A send method that clears it
        /// gets no read after its packet, and the reset means the next command is unaffected.
        /// </summary>
        private bool expectReplyPacket=true;
        public MicroSpirometerDevice()
        {
            // Progress events from the port carry a CommsState in ProgressPercentage, which
            // USBEventHandler decodes.
            CreateUSBPort();
            AddHandler(new System.ComponentModel.ProgressChangedEventHandler(this.USBEventHandler));
            m_buffer = new byte[SZ_BUFFER];
            m_pt = 0;

        }

        /// <summary>
        /// Central state machine for the port, called on send completion, receive timeout, receive
        /// completion and any other comms state. Any other state closes the port and raises
        /// CommsError with the state's name.
        /// </summary>
        private void USBEventHandler(object sender,System.ComponentModel.ProgressChangedEventArgs e)
        {
            CommsState state = (CommsState)(e.ProgressPercentage);
            if (state == CommsState.cmsTxDone)
            {
                if (this.expectReplyPacket == true)
                {
                    // The reply is read straight after the send finishes. The flag is restored
                    // afterwards, so only the one send that cleared it skips its read.
                    this.ReadPacket(this.m_buffer, SZ_BUFFER, this.m_pt);
                }
                this.expectReplyPacket = true;
            }
            else if (state == CommsState.cmsRxTimeout)
            {
                Console.WriteLine("Rx Timeout: "+this.m_rxTimeoutCount);
                // Each receive timeout retries after 100 ms. On the third timeout in a row, the
                // port is closed and CommsError is raised. A completed receive or that close
                // resets the count.
                this.m_rxTimeoutCount++;
                if (this.m_rxTimeoutCount == 3)
                {
                    this.m_rxTimeoutCount = 0;
                    this.Close();
                    if (this.CommsError != null)
                        this.CommsError(this, new StringEventArgs("RX Timeout"));
                    return;
                }
                // The retry reads into the same buffer with the last received packet type.
                System.Threading.Thread.Sleep(100);
                this.ReadPacket(this.m_buffer, SZ_BUFFER, this.m_pt);
            }
            else if (state == CommsState.cmsRxDone)
            {
                this.m_rxTimeoutCount = 0; //rx timeout count is reset, called to allow comms state to be reported before timeout count reset
                m_pt = (MicroPacketType)GetLastPacket();
                // The payload length reported for this packet. Only the upload parsers use it, and
                // most other cases read from the whole buffer.
                int len = GetLastPacketDataLength();

                Encoding enc = Encoding.UTF8;
                Console.WriteLine("RECIEVED PKT: "+m_pt+" len: "+len);
                switch (m_pt)
                {
                    case MicroPacketType.PKT_ACK_UNIT_INFO:
                        {
                            // Decodes the whole 1024-byte buffer rather than the first len bytes.
                            // Unlike the serial reply, NUL characters are not removed here.
                            string unitInfo = enc.GetString(m_buffer);
                            if (this.PacketUnitInfoRecieved != null)
                            {
                                this.PacketUnitInfoRecieved(this, new StringEventArgs(unitInfo));
                            }
                        }
                        break;
                    case MicroPacketType.PKT_SUCCESS:
                        if (this.PacketSucessRecieved != null)
                        {
                            this.PacketSucessRecieved(this, EventArgs.Empty);
                        }
                        break;
                    case MicroPacketType.PKT_FAIL:
                        {
                            if (this.PacketFailRecieved != null)
                                this.PacketFailRecieved(this, EventArgs.Empty);
                        }
                        break;
                    case MicroPacketType.PKT_ACK_GET_SETTINGS:
                        {
                            // Settings are read from a stream over the whole buffer, and
                            // MicroISettingsReader decides how many bytes it consumes.
                            MemoryStream mem = new MemoryStream(m_buffer);
                            MicroISettingsReader reader = new MicroISettingsReader(mem);
                            MicroISettings settings = reader.Read();
                            if (PacketSettingsRecieved != null)
                            {
                                this.PacketSettingsRecieved(this, new MicroISettingsEventArgs(settings));
                            }
                        }
                        break;
                    case MicroPacketType.PKT_UPLOAD_PATIENT:
                        {
                            // The patient, exam start and test cases each start the next read
                            // after raising their event, so the upload keeps flowing without a new
                            // request. The patient must come before the exam start because
                            // ParseExamData attaches the current patient.
                            ParsePatientData(m_buffer, len);
                            Console.WriteLine("PKT_UPLOAD_PATIENT");
                            if (this.PacketUploadPatientRecieved != null)
                            {
                                this.PacketUploadPatientRecieved(this, EventArgs.Empty);
                            }
                            this.ReadPacket(this.m_buffer, SZ_BUFFER, this.m_pt);
                        }
                        break;
                    case MicroPacketType.PKT_UPLOAD_EXAM_START:
                        {
                            // Creates a new Exam for the following test packets to be added to. A
                            // test packet only works once an exam start has set Exam.
                            ParseExamData(m_buffer, len);
                            Console.WriteLine("PKT_UPLOAD_EXAM_START");
                            if (this.PacketUploadExamStartRecieved != null)
                            {
                                this.PacketUploadExamStartRecieved(this, EventArgs.Empty);
                            }
                            this.ReadPacket(this.m_buffer, SZ_BUFFER, this.m_pt);
                        }
                        break;
                    case MicroPacketType.PKT_UPLOAD_TEST:
                        {
                            // Each test packet is parsed into its own SpirometryTest before the
                            // next read reuses the buffer.
                            ParseTestData(m_buffer, len);
                            Console.WriteLine("PKT_UPLOAD_TEST");
                            if (this.PacketUploadTestRecieved != null)
                            {
                                this.PacketUploadTestRecieved(this, EventArgs.Empty);
                            }
                            this.ReadPacket(this.m_buffer, SZ_BUFFER, this.m_pt);
                        }
                        break;
                    case MicroPacketType.PKT_UPLOAD_EXAM_END:
                        // The end of the exam starts no further read, which ends the upload chain.
                        // Handlers then read the completed Exam field.
                        Console.WriteLine("PKT_UPLOAD_EXAM_END");
                        if (this.PacketUploadExamEndRecieved != null)
                        {
                            this.PacketUploadExamEndRecieved(this, EventArgs.Empty);
                        }
                        break;
                    case MicroPacketType.PKT_ACK_GET_RESULT_PRED:
                        {
                            // Predicted values are parsed from a stream over the whole buffer and
                            // passed to handlers in ObjectEventArgs.
                            MemoryStream mem = new MemoryStream(m_buffer);
                             
                            PredictedValuesReader reader = new PredictedValuesReader(mem);
                            PredictedValuesList preds = reader.Read();
                            if (PacketAckGetResultsPredicted != null)
                            {
                                this.PacketAckGetResultsPredicted(this, new ObjectEventArgs(preds));
                            }
                        }
                        break;

                    case MicroPacketType.PKT_ACK_GET_RESULT_SETTINGS:
                        {
                            MemoryStream mem = new MemoryStream(m_buffer);

                            MicroISettingsReader reader = new MicroISettingsReader(mem);
                            MicroISettings settings = reader.Read();
                            
                            if (PacketAckGetResultsSettings != null)
                            {
                                this.PacketAckGetResultsSettings(this, new ObjectEventArgs(settings));
                            }
                        }
                        break;
                    case MicroPacketType.PKT_ACK_TOGGLE_DAYLIGHT_SAVING:
                        {
                            // Any nonzero first byte reads as true, and zero reads as false.
                            bool event_value = Convert.ToBoolean(m_buffer[0]);
                            if (PacketAckGetDaylightSavingsToggle != null)
                            {
                                this.PacketAckGetDaylightSavingsToggle(this, new ObjectEventArgs(event_value));
                            }
                        }
                        break;
                    case MicroPacketType.PKT_GET_LED_WAVEFORM:
                        {
                            if (this.PacketAckGetWaveform != null)
                            {
                                this.PacketAckGetWaveform(this, new ObjectEventArgs(m_buffer));
                            }
                        }
                        break;
                    case MicroPacketType.PKT_UPGRADE_STATUS:
                        {
                           // The first payload byte is the status code, widened to int.
                           int upgradeStatus = m_buffer[0];
                            if (this.PacketUpgradeStatusRecieved != null)
                            {
                                this.PacketUpgradeStatusRecieved(this, new StringEventArgs(upgradeStatus));
                            }
                        }
                        break;
                    case MicroPacketType.PKT_PRODUCTION_TEST_ACK:
                        {
                            // The first byte is widened to int through Int16, so results range
                            // from 0 to 255.
                            int result = Convert.ToInt16(m_buffer[0]);
                            if (this.PacketProductionTestAck != null)
                            {
                                this.PacketProductionTestAck(this, new ObjectEventArgs(result));
                            }
                        }
                        break;
                    case MicroPacketType.PKT_ACK_SERIAL:
                        {
                         
                            // NUL characters anywhere in the decoded buffer are removed, so only
                            // the serial's text reaches handlers.
                            string event_value = enc.GetString(m_buffer).Replace("\0", "");
                           
                            if (this.PacketSerialNoRecieved != null)
                            {
                                this.PacketSerialNoRecieved(this, new StringEventArgs(event_value));
                            }
                        }
                        break;
                    case MicroPacketType.PKT_ACK_GET_RTC:
                        {
                            // Bytes run seconds, minutes, hours, day, month, then years since
                            // 2000, the same order SendPacketSetTime writes. An out-of-range
                            // value, such as a zero day or month, makes the DateTime constructor
                            // throw ArgumentOutOfRangeException.
                            DateTime event_value = new DateTime(m_buffer[5] + 2000, m_buffer[4], m_buffer[3], m_buffer[2], m_buffer[1], m_buffer[0]);
                            if (this.PacketRTCAckRecieved != null)
                            {
                                this.PacketRTCAckRecieved(this, new StringEventArgs(event_value));
                            }
                        }
                        break;
                    case MicroPacketType.PKT_UPLOAD_HDR:
                        {
                            // The sample count is big-endian in the first two bytes; for example,
                            // 0x01, 0x2C gives 1 * 256 + 44 = 300. The array is sized to that
                            // count and the write position is reset before the samples are read.
                            int total = m_buffer[0] * 256 + m_buffer[1];
                            rawDataPos = 0;
                            rawData = new SRawDataElement[total];
                            this.ReadPacket(this.m_buffer, SZ_BUFFER, this.m_pt);
                        }
                        break;
                    case MicroPacketType.PKT_GET_RAW_TURBINE_DATA:
                        {
                            SRawDataElement element;
                            // Each field is little-endian; for example, bytes 0x10, 0x27, 0x00,
                            // 0x00 give 16 + 39 * 256 = 10000. The arithmetic is done in int, so
                            // in an unchecked context a top byte of 0x80 or more wraps negative.
                            // conv_vol keeps that signed value, and the UInt32 casts turn it back
                            // into the unsigned one.
                            element.raw_period = (UInt32)(m_buffer[3] * 256 * 256 * 256 + m_buffer[2] * 256 * 256 + m_buffer[1] * 256 + m_buffer[0]);
                            element.conv_vol = m_buffer[7] * 256 * 256 * 256 + m_buffer[6] * 256 * 256 + m_buffer[5] * 256 + m_buffer[4];
                            element.conv_period = (UInt32)(m_buffer[11] * 256 * 256 * 256 + m_buffer[10] * 256 * 256 + m_buffer[9] * 256 + m_buffer[8]);
                            // This relies on the header having sized rawData. A sample beyond the
                            // header's count throws IndexOutOfRangeException.
                            rawData[rawDataPos] = element;
                            rawDataPos++;
                            this.ReadPacket(this.m_buffer, SZ_BUFFER, this.m_pt);
                        }
                        break;
                        
                    case MicroPacketType.PKT_UPLOAD_FTR:
                        // The footer ends the sample run without a further read. Handlers then
                        // read rawData, and rawDataPos gives the number of samples filled.
                        if (this.PacketGetRawTurbineDataRecieved != null)
                        {
                            this.PacketGetRawTurbineDataRecieved(this, EventArgs.Empty);
                        }
                        break;
                        

                    case MicroPacketType.PKT_ACK_REMOTE_BLOW:
                        {
                            // The value -1 tells handlers the blow has started, as distinct from
                            // the result code that PKT_END_REMOTE_BLOW passes through the same
                            // event.
                            int event_value = -1;
                            if (this.PacketRemoteBlowRecieved != null)
                            {
                                this.PacketRemoteBlowRecieved(this, new ObjectEventArgs(event_value));
                            }
                            this.SetRxTimeout(10000); //Extend RX Time Out so long blows works.
                            this.ReadPacket(this.m_buffer, SZ_BUFFER, this.m_pt);
                        }
                        break;
                    case MicroPacketType.PKT_END_REMOTE_BLOW:
                        {
                            // The result code comes from the first byte. A value of 1 requests the
                            // results straight away through SendPacketAllDataRequired, whose reply
                            // is read like that of any other send.
                            int event_value = Convert.ToInt16(m_buffer[0]);
                            if (this.PacketRemoteBlowRecieved != null)
                            {
                                this.PacketRemoteBlowRecieved(this, new ObjectEventArgs(event_value));
                            }
                            this.SetRxTimeout(2500); // Restore RX Time Out to normal value. 
                            if (event_value == 1)
                            {
                                SendPacketAllDataRequired();
                            }
                        }

                        break;

                    // Other packet types raise nothing and start no read.
                    default:
                        {

                        }
                        break;
                }

               
            }
            else
            {
                // Any state other than send done, receive timeout or receive done closes the port.
                this.Close();
                if (this.CommsError != null)
                    this.CommsError(this, new StringEventArgs(state.ToString()));
            }
        }
        /// <summary>
        /// Samples from the latest raw turbine run. The upload header allocates the array, and
        /// rawDataPos counts the samples stored so far.
        /// </summary>
        public MicroSpirometerDevice.SRawDataElement[] rawData;
        public int rawDataPos;

        /// <summary>
        /// Filled by the upload cases and read by event handlers, with Exam replaced at each exam
        /// start.
        /// </summary>
        public SpirometryExam Exam;
        public Patient patient;
        public void ParsePatientData(byte[] data, int length)
        {
            // Cleared first so that, if ReadPatient throws, an earlier patient is not left in
            // place to be attached to the next exam.
            patient = null;

            MemoryStream mem = new MemoryStream(data, 0, length);
            
            MicroISessionResultsReader resultsReader = new MicroISessionResultsReader(mem);
            patient = resultsReader.ReadPatient();

        }
        public void ParseExamData(byte[] data, int length)
        {   //1 - Setup the SpirometryExam data structure
            // The stream is limited to the packet's length, so the reader sees only this payload.
            MemoryStream mem = new MemoryStream(data,0,length);
            MicroISessionResultsReader resultsReader = new MicroISessionResultsReader(mem);
            // Each exam start replaces the previous Exam and attaches whatever patient holds at
            // that moment.
            Exam = resultsReader.ReadExam();
            Exam.Patient = patient;
        }

        public void ParseTestData(byte[] data, int length)
        {
            MemoryStream mem = new MemoryStream(data,0,length);
             
            MicroISessionResultsReader resultsReader = new MicroISessionResultsReader(mem);
            SpirometryTest test = resultsReader.ReadTest();
            // Tests marked with any best-test type go to BestTests and all others go to Tests, so
            // one upload can fill both lists.
            if (test.BestTest == ForcedBestTestType.None)
            {
                this.Exam.Tests.Add(test);
            }
            else
            {
                this.Exam.BestTests.Add(test);
            }
        }


        public void SendPacketUnitInfo()
        {
            // For a send with no payload, the clear still leaves the buffer zeroed for the reply
            // that is read into it.
            Array.Clear(this.m_buffer, 0, SZ_BUFFER);
            this.SendPacket(null, 0, (PacketType)MicroPacketType.PKT_UNIT_INFO);
        }
        public void SendPacketGetSerial(SerialNumberType type)
        {
            Array.Clear(m_buffer, 0, SZ_BUFFER);
            // Only the serial type byte is sent, and the reply is handled in the PKT_ACK_SERIAL
            // case.
            this.m_buffer[0] = (byte)type;
            SendPacket(this.m_buffer, 1, (PacketType)MicroPacketType.PKT_GET_SERIAL);
        }
        public void SendPacketPatient()
        {
            Array.Clear(m_buffer, 0, SZ_BUFFER);
            // The payload is a counting pattern: 200 - 6 = 194 bytes holding 0 to 193.
            int length = 200;
            int data_length = length-6;
            for (int i = 0; i < data_length; i++)
            {
                m_buffer[i] = (byte)(i);
            }
            SendPacket(this.m_buffer, data_length, (PacketType)MicroPacketType.PKT_PATIENT_DETAILS);
        }
        public void SendPacketSetSerial(SerialNumberType type,string serial)
        {
            // The layout is the type byte, the three characters of gen_id, the serial's characters
            // and then a terminating zero. For example, Pcba with "AB12" gives 1, '1', '2', '3',
            // 'A', 'B', '1', '2', 0, a length of 9. Each character is cast to byte, which keeps
            // only its low 8 bits.
            string gen_id = "123";
            Array.Clear(m_buffer, 0, SZ_BUFFER);
            this.m_buffer[0] = (byte)type;
            int pos = 1;
            for (int i = pos; i < gen_id.Length + pos; i++)
            {
                this.m_buffer[i] = (byte)(gen_id[i - pos]);
            }
            pos = 1 + gen_id.Length;
            for (int i = pos; i < serial.Length + pos; i++)
            {
                this.m_buffer[i] = (byte)(serial[i - pos]);
            }
            this.m_buffer[pos + serial.Length] = 0;
            // pos + serial.Length is the terminator's index, so adding 1 counts the terminator in
            // the payload.
            SendPacket(this.m_buffer, pos + serial.Length + 1, (PacketType)MicroPacketType.PKT_SET_SERIAL);
        }
        public void SendPacketGetSettings()
        {
            Array.Clear(this.m_buffer, 0, SZ_BUFFER);
            this.SendPacket(null, 0, (PacketType)MicroPacketType.PKT_GET_SETTINGS);
        }
        public void SendPacketSetSettings(MicroISettings settings)
        {
            Array.Clear(this.m_buffer, 0, SZ_BUFFER);
            // The writer serialises into the shared buffer, and the stream's position afterwards
            // is the payload length. A MemoryStream over a fixed array cannot grow, so settings
            // longer than 1024 bytes make the write throw.
            MemoryStream mem = new MemoryStream(this.m_buffer);
            MicroISettingsWriter writer = new MicroISettingsWriter(mem);
            writer.Write(settings);
            SendPacket(this.m_buffer, (int)mem.Position, (PacketType)MicroPacketType.PKT_SET_SETTINGS);
        }
        public void SendPacketGetDaylightSavingsToggle()
        {
            Array.Clear(this.m_buffer, 0, SZ_BUFFER);
            SendPacket(null, 0, (PacketType)MicroPacketType.PKT_GET_DAYLIGHT_SAVING_TOGGLE);
        }
        public void SendPAcketSetDaylightSavingsToggle(bool value)
        {
            Array.Clear(this.m_buffer, 0, SZ_BUFFER);
            // Convert.ToByte maps true to 1 and false to 0.
            this.m_buffer[0] = Convert.ToByte(value);
            SendPacket(this.m_buffer, 1, (PacketType)MicroPacketType.PKT_SET_DAYLIGHT_SAVING_TOGGLE);
        }
        public void SendPacketCommsProductionTest(int data)
        {
            // Zero sends the two-byte payload 0x0C, 0. Any other value sends 0x0C, the value's low
            // byte and then sixty 0x08 bytes, 62 bytes in all.
            if (data == 0)
            {
                Array.Clear(this.m_buffer, 0, SZ_BUFFER);
                this.m_buffer[0] = 0xC;
                this.m_buffer[1] = 0;
                SendPacket(this.m_buffer, 2, (PacketType)MicroPacketType.PKT_PRODUCTION_TEST);

            }
            else
            {
                 Array.Clear(this.m_buffer, 0, SZ_BUFFER);
                this.m_buffer[0] = 0xC;
                this.m_buffer[1] = (byte)data;
                int length = 60;
                for (int i = 0; i < length; i++)
                {
                    this.m_buffer[2 + i] = 0x8;
                }
                SendPacket(this.m_buffer, length + 2, (PacketType)MicroPacketType.PKT_PRODUCTION_TEST);

            }
          
        }

        public void SendPacketGetUnitRTC()
        {
            Array.Clear(this.m_buffer, 0, SZ_BUFFER);
            SendPacket(null, 0, (PacketType)MicroPacketType.PKT_GET_RTC);
        }
        public void SendPacketSetTime(DateTime datetime)
        {
            Array.Clear(this.m_buffer, 0, SZ_BUFFER);
            // Seconds come first and the year is sent as two digits. The RTC reply adds 2000 back,
            // so only years 2000 to 2099 round-trip.
            this.m_buffer[0] = (byte)datetime.Second;
            this.m_buffer[1] = (byte)datetime.Minute;
            this.m_buffer[2] = (byte)datetime.Hour;
            this.m_buffer[3] = (byte)datetime.Day;
            this.m_buffer[4] = (byte)datetime.Month;
            this.m_buffer[5] = (byte)(datetime.Year%100);

            SendPacket(this.m_buffer, 6, (PacketType)MicroPacketType.PKT_SET_TIME);
        }
        public void SendPacketTestData()
        {
            Array.Clear(this.m_buffer, 0, SZ_BUFFER);
            //Populate buffer with test data
            int length = 57;
            for (int i = 0; i < length; i++)
            {
                m_buffer[i] = (byte)(i);
            }
            // No reply is read after this packet. The flag is set before SendPacket because the
            // send-done handler checks it.
            this.expectReplyPacket = false;
            SendPacket(this.m_buffer, length, (PacketType)MicroPacketType.PKT_TEST_DATA);
        }
        public void SendPacketBatteryTypeTest()
        {
            Array.Clear(this.m_buffer, 0, SZ_BUFFER);
            this.m_buffer[0] = 0x18;
            this.m_buffer[1] = 2;
            
            this.SendPacket(this.m_buffer, 2, (PacketType)MicroPacketType.PKT_PRODUCTION_TEST);
        }
        public void SendPacketDeleteRecords()
        {
            Array.Clear(this.m_buffer, 0, SZ_BUFFER);
            this.SendPacket(null, 0, (PacketType)MicroPacketType.PKT_DELETE);
        }
        public void SendPacketResetToBootloader()
        {
            // As in SendPacketRebootUnit and SendPacketPowerDown, no reply is read after this
            // command. The flag is set before SendPacket because the send-done handler checks it.
            this.expectReplyPacket = false;
            Array.Clear(this.m_buffer, 0, SZ_BUFFER);
            this.SendPacket(null, 0, (PacketType)MicroPacketType.PKT_BOOT_SET_BOOTSTRAPMODE);
        }

        public void SendPacketRebootUnit()
        {
            this.expectReplyPacket = false;
            Array.Clear(this.m_buffer, 0, SZ_BUFFER);
            this.SendPacket(null, 0, (PacketType)MicroPacketType.PKT_REBOOT_UNIT);
        }
        public void SendPacketPowerDown()
        {
            this.expectReplyPacket = false;
            Array.Clear(this.m_buffer, 0, SZ_BUFFER);
            this.SendPacket(null, 0, (PacketType)MicroPacketType.PKT_POWER_DOWN);
        }
        public void SendPacketStartUpgrade(DateTime dateTime, Int64 firmwareLength, Byte firmwareCheckSum)
        {
            Array.Clear(this.m_buffer, 0, SZ_BUFFER);
            // The year goes out as two bytes, low byte first, and month, day, hour, minute and
            // second take one byte each.
            this.m_buffer[0] = (byte)(dateTime.Year & 0xFF);
            this.m_buffer[1] = (byte)((dateTime.Year & 0xFF00) >> 8);
            this.m_buffer[2] = (byte)(dateTime.Month & 0xFF);
            this.m_buffer[3] = (byte)(dateTime.Day & 0xFF);
            this.m_buffer[4] = (byte)(dateTime.Hour & 0xFF);
            this.m_buffer[5] = (byte)(dateTime.Minute & 0xFF);
            this.m_buffer[6] = (byte)(dateTime.Second & 0xFF);
            // The length is sent as its low four bytes, little-endian; for example, 70000
            // (0x11170) gives 0x70, 0x11, 0x01, 0x00. Anything above 32 bits is dropped.
            this.m_buffer[7] = (byte)(firmwareLength & 0xFF);
            this.m_buffer[8] = ((byte)((firmwareLength & 0xFF00) >> 8));
            this.m_buffer[9] = ((byte)((firmwareLength & 0xFF0000) >> 16));
            this.m_buffer[10] = ((byte)((firmwareLength & 0xFF000000) >> 24));
            this.m_buffer[11] =  firmwareCheckSum;
            this.SendPacket(this.m_buffer, 12, (PacketType)MicroPacketType.PKT_UPGRADE_START);
        }
        public void SendPacketUpgradeData(byte sequenceNumber, byte[] data, int dataLength)
        {
            Array.Clear(this.m_buffer, 0, SZ_BUFFER);
            // The sequence number leads, then the data follows. A dataLength above 1023 runs past
            // the buffer and throws IndexOutOfRangeException.
            this.m_buffer[0] = sequenceNumber;
            for (int idx = 0; idx < dataLength; idx++)
            {
                this.m_buffer[idx + 1] = data[idx];
            }
            this.SendPacket(this.m_buffer, dataLength + 1, (PacketType)MicroPacketType.PKT_UPGRADE_DATA);
        }


        public void SendPacketAllDataRequired()
        {
            Array.Clear(this.m_buffer, 0, SZ_BUFFER);
            // Sends PKT_GET_RESULTS. It is also called from the PKT_END_REMOTE_BLOW case when the
            // blow result is 1.
            this.SendPacket(null, 0, (PacketType)MicroPacketType.PKT_GET_RESULTS);
        }
        public void SendPacketGetRawTurbineData()
        {
            Array.Clear(this.m_buffer, 0, SZ_BUFFER);
            // Replies of types PKT_UPLOAD_HDR, PKT_GET_RAW_TURBINE_DATA and PKT_UPLOAD_FTR are
            // handled by cases that keep reading until the footer.
            this.SendPacket(null, 0, (PacketType)MicroPacketType.PKT_GET_RAW_TURBINE_DATA);
        }
        public void SendPacketGetResultsPredicted()
        {
            Array.Clear(this.m_buffer, 0, SZ_BUFFER);
            this.SendPacket(null, 0, (PacketType)MicroPacketType.PKT_GET_RESULT_PRED);
        }
        public void SendPacketGetResultsSettings()
        {
            Array.Clear(this.m_buffer, 0, SZ_BUFFER);
            this.SendPacket(null, 0, (PacketType)MicroPacketType.PKT_GET_RESULT_SETTINGS);
        }
        public void SendPacketStartWaveform()
        {
            Array.Clear(this.m_buffer, 0, SZ_BUFFER);
            // Starting the waveform gets no read. Data is then fetched with SendPacketGetWaveform,
            // whose reply arrives with the same type code as its request.
            this.expectReplyPacket = false;
            this.SendPacket(null, 0, (PacketType)MicroPacketType.PKT_START_LED_WAVEFORM);
        }
        public void SendPacketGetWaveform()
        {
            Array.Clear(this.m_buffer, 0, SZ_BUFFER);
            this.expectReplyPacket = true;
            this.SendPacket(null, 0, (PacketType)MicroPacketType.PKT_GET_LED_WAVEFORM);
        }
        public void SendPacketRemoteBlow()
        {
            Array.Clear(this.m_buffer, 0, SZ_BUFFER);
            // The acknowledgement raises the receive timeout to 10000 for the blow and the end
            // packet sets it to 2500, so a long blow does not run into the three-timeout limit.
            SendPacket(null, 0, (PacketType)MicroPacketType.PKT_START_REMOTE_BLOW);
        }


    }
}
