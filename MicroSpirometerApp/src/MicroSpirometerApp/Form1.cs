/*
 * A bench form drives a MicroSpirometerDevice over USB. Buttons send request packets, and replies
 * come back through device events whose handlers write lines into the output text box or open a
 * dialog. m_dev is shared by every handler and is created only by Open or Reboot, so the send
 * buttons, which use it directly, need Open pressed first. The continuous flag links the waveform
 * and battery-test loops: each reply handler sends the next request while it is set. Waveform
 * replies are copied into waveData and drawn by the panel's Paint handler.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using ZalraLia;
using CommsNET;
using FenvoRo.Spirometry;
using FenvoRo.Common.Examinations;
using FenvoRo.WindowsForms;
using FenvoRo.Spirometry.Interpretations;
using MicroSpirometerApp.Properties;

namespace MicroSpirometerApp
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Device connection used by every handler; replaced by Open and Reboot, and set to null by
        /// Close only when it reports open.
        /// </summary>
        MicroSpirometerDevice m_dev;
        /// <summary>
        /// Last settings received from the device, kept after the options dialog is shown.
        /// </summary>
        MicroSpirometer.Settings.MicroISettings settings;
        /// <summary>
        /// Copy of the latest waveform reply; it stays null until the first reply, and while it is
        /// null Paint draws nothing.
        /// </summary>
        byte[] waveData;
        /// <summary>
        /// One flag for both loops: while true, the waveform and battery-test reply handlers each
        /// send the next request, and the loop runs until the flag is cleared.
        /// </summary>
        bool continuous;

        public Form1()
        {
            InitializeComponent();
            // The title comes from a resource string and replaces the "commstest" title set by
            // InitializeComponent.
            this.Text = Resources.REGION_UK;
        }

        private void Form1_Load(object sender, EventArgs e)
        {
        }

        private void m_dev_PacketUploadTestRecieved(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Writes a header with the exam date, then each test's date and every measurement as
        /// "name= value", with a dashed separator after each test; with no exam, only the header is
        /// written, with an empty date.
        /// </summary>
        void m_dev_PacketUploadExamEndRecieved(object sender, EventArgs e)
        {
            AddOutput("===========================================");
            AddOutput("Exam Date: " + (m_dev.Exam != null ? m_dev.Exam.DateTime.ToString() : ""));
            AddOutput("===========================================");

            if (m_dev.Exam != null)
            {
                foreach (Test test in m_dev.Exam.Tests)
                {
                    AddOutput("Test Date: " + test.DateTime);

                    foreach (KeyValuePair<string, IMeasurement> item in test.Measurements)
                    {
                        AddOutput(item.Value.Name + "= " + item.Value.Value);
                    }

                    AddOutput("------------------------------------");
                }
            }
        }

        /// <summary>
        /// The header shows rawData.Length, but the loop prints only entries below rawDataPos, so
        /// it can list fewer records than the count says.
        /// </summary>
        private void m_dev_PacketGetRawTurbineDataRecieved(object sender, EventArgs e)
        {
            if (m_dev.rawData != null)
            {
                AddOutput("===========================================");
                AddOutput("RAW_TURBINE_DATA : rec_count = " + m_dev.rawData.Length);
                AddOutput("===========================================");
                AddOutput("raw_period, conv_vol, conv_period");
                for (int j = 0; j < m_dev.rawDataPos; j++)
                {
                    AddOutput(m_dev.rawData[j].raw_period + ", " + m_dev.rawData[j].conv_vol + ", " + m_dev.rawData[j].conv_period);
                }
            }
        }

        private void m_dev_PacketUploadExamStartRecieved(object sender, EventArgs e)
        {
        }

        private void m_dev_PacketUploadPatientRecieved(object sender, EventArgs e)
        {
        }
        
        private void m_dev_PacketSerialNoRecieved(object sender, EventArgs e)
        {
            AddOutput(((StringEventArgs)e).Message);
        }

        /// <summary>
        /// Comms errors go to a modal message box, not the output box, and the box blocks this
        /// handler until it is dismissed.
        /// </summary>
        private void m_dev_CommsError(object sender, EventArgs e)
        {
            StringEventArgs args = (StringEventArgs)e;
            MessageBox.Show("Error: " + args.Message);
        }

        private void OpenButton_Click(object sender, EventArgs e)
        {
            // Each click closes the device opened before, builds a new instance and subscribes
            // every handler again. The port is opened only if this fresh instance reports it is
            // not already open.
            if (m_dev != null)
                m_dev.Close();
            m_dev = new MicroSpirometerDevice();
            m_dev.PacketUnitInfoRecieved += new EventHandler(m_dev_PacketUnitInfoRecieved);
            m_dev.PacketRTCAckRecieved += new EventHandler(m_dev_PacketRTCAckRecieved);
            m_dev.PacketSucessRecieved += new EventHandler(m_dev_PacketSucessRecieved);
            m_dev.PacketFailRecieved += new EventHandler(m_dev_PacketFailRecieved);
            m_dev.PacketSerialNoRecieved += new EventHandler(m_dev_PacketSerialNoRecieved);
            m_dev.PacketSettingsRecieved += new EventHandler(m_dev_PacketSettingsRecieved);
            m_dev.PacketUploadPatientRecieved += new EventHandler(m_dev_PacketUploadPatientRecieved);
            m_dev.PacketUploadExamStartRecieved += new EventHandler(m_dev_PacketUploadExamStartRecieved);
            m_dev.PacketUploadExamEndRecieved += new EventHandler(m_dev_PacketUploadExamEndRecieved);
            m_dev.PacketGetRawTurbineDataRecieved += new EventHandler(m_dev_PacketGetRawTurbineDataRecieved);
            m_dev.PacketUploadTestRecieved += new EventHandler(m_dev_PacketUploadTestRecieved);
            m_dev.PacketAckGetWaveform += new EventHandler(m_dev_PacketAckGetWaveform);
            m_dev.PacketProductionTestAck += new EventHandler(m_dev_PacketProductionTestAck);
            m_dev.PacketRemoteBlowRecieved += new EventHandler(m_dev_PacketRemoteBlowRecieved);
            m_dev.CommsError += new EventHandler(m_dev_CommsError);
            if (m_dev.IsOpenProp != true)
            {
                m_dev.Open("usb", true, null);
            }
        }

        /// <summary>
        /// The event object carries an int result; any value other than 1 gets the marker appended
        /// straight after the number, e.g. 0 prints "0ERRROR".
        /// </summary>
        private void m_dev_PacketProductionTestAck(object sender, EventArgs e)
        {
            ObjectEventArgs args = (ObjectEventArgs) e;
            int retval = (int) args.Object;
            string str = "" + retval;
            if (retval != 1)
                str += "ERRROR";
            AddOutput(str);
            // Moves the caret to the end and scrolls so the newest line stays visible.
            outputTextBox.SelectionStart = outputTextBox.Text.Length;
            outputTextBox.ScrollToCaret();
            // In loop mode each ack sends the next battery test, so tests repeat until Stop Batt
            // Test clears the flag.
            if (continuous)
            {
                m_dev.SendPacketBatteryTypeTest();
            }
        }

        private void getUnitIdButton_Click(object sender, EventArgs e)
        {
            m_dev.SendPacketUnitInfo();
        }

        private void getDateTimeButton_Click(object sender, EventArgs e)
        {
            m_dev.SendPacketGetUnitRTC();
        }

        private void SetDateTime_Click(object sender, EventArgs e)
        {            
            m_dev.SendPacketSetTime(DateTime.Now);
        }

        /// <summary>
        /// Maps the reply code to a message: -1 started, 1 performed, 0 failed; any other code
        /// leaves the message empty, so only the local time in brackets is printed.
        /// </summary>
        private void m_dev_PacketRemoteBlowRecieved(object sender, EventArgs e)
        {
            ObjectEventArgs args = (ObjectEventArgs) e;
            int c = (int)args.Object;

            string callback_string="";
            switch (c)
            {
                case -1:          
                    callback_string = "RemoteBlow started";
                    break;
                case 1:        
                    callback_string = "RemoteBlow performed";
                    break;
                case 0:
                    callback_string = "RemoteBlow failed";
                    break;
            }
            
            AddOutput(callback_string + " (" + DateTime.Now.ToLongTimeString() + ")");
        }

        private void m_dev_PacketUnitInfoRecieved(object sender, EventArgs e)
        {
                AddOutput(((StringEventArgs)e).Message);
        }

        /// <summary>
        /// Prints the Datetime field of the event args, not its Message.
        /// </summary>
        private void m_dev_PacketRTCAckRecieved(object sender, EventArgs e)
        {
                AddOutput(((StringEventArgs)e).Datetime.ToString());
        }

        private void m_dev_PacketFailRecieved(object sender, EventArgs e)
        {
            AddOutput("Failed");
        }

        private void m_dev_PacketSucessRecieved(object sender, EventArgs e)
        {
            AddOutput("Sucess");
        }

        /// <summary>
        /// Appends the text and then a newline by reassigning the whole Text each time, so the box
        /// keeps growing until Clear OutputBox empties it.
        /// </summary>
        private void AddOutput(string str)
        {
            outputTextBox.Text += str;
            outputTextBox.Text += Environment.NewLine;            
        }

        private void clearResultsBtn_Click(object sender, EventArgs e)
        {
            m_dev.SendPacketDeleteRecords();
        }

        private void getallResultsButton_Click(object sender, EventArgs e)
        {            
            m_dev.SendPacketAllDataRequired();
        }

        private void getSerialButton_Click(object sender, EventArgs e)
        {
            m_dev.SendPacketGetSerial(MicroSpirometerDevice.SerialNumberType.Device);
        }

        /// <summary>
        /// Stores the received settings and shows them in a modal options dialog, so this handler
        /// blocks until the dialog closes; the edited settings are sent back only on OK, and Cancel
        /// leaves the device unchanged.
        /// </summary>
        void m_dev_PacketSettingsRecieved(object sender, EventArgs e)
        {
            settings = ((MicroISettingsEventArgs)e).Settings;                      
            AddOutput("Done");
            OptionsForm options = new OptionsForm(MainForm.firmwareVersion);
            options.Settings = settings;
            if (options.ShowDialog() == DialogResult.OK)
            {
                //Send settings packet back to the device.
                m_dev.SendPacketSetSettings(options.Settings);
            }
        }

        private void getSettingsBtn_Click(object sender, EventArgs e)
        {
            m_dev.SendPacketGetSettings();
        }

        private void BootloaderBtn_Click(object sender, EventArgs e)
        {
            m_dev.SendPacketResetToBootloader();
        }

        private void programFirmwareButton_Click(object sender, EventArgs e)
        {
            ProgramDeviceFirmwareForm form = new ProgramDeviceFirmwareForm();
            form.ShowDialog();
        }

        /// <summary>
        /// Sends the entered value as the device serial only if the input box closes with OK; the
        /// PCBA handler below repeats this flow with the Pcba serial type.
        /// </summary>
        private void setSerialButton_Click(object sender, EventArgs e)
        {
            InputBox x = new InputBox();
            if (x.ShowDialog()==DialogResult.OK)
                m_dev.SendPacketSetSerial(MicroSpirometerDevice.SerialNumberType.Device, x.Value);
        }

        private void setPcbaSerialButton_Click(object sender, EventArgs e)
        {
            InputBox x = new InputBox();
            if (x.ShowDialog()==DialogResult.OK)
                m_dev.SendPacketSetSerial(MicroSpirometerDevice.SerialNumberType.Pcba, x.Value);
        }

        private void getPcbaSerialButton_Click(object sender, EventArgs e)
        {
            m_dev.SendPacketGetSerial(MicroSpirometerDevice.SerialNumberType.Pcba);
        }

        /// <summary>
        /// An instance that exists but does not report open is neither closed nor cleared.
        /// </summary>
        private void closeButton_Click(object sender, EventArgs e)
        {
            if (m_dev != null && m_dev.IsOpenProp)
            {
                m_dev.Close();
                m_dev = null;
            }

        }

        private void initWaveformsButton_Click(object sender, EventArgs e)
        {
            m_dev.SendPacketStartWaveform();
        }

        /// <summary>
        /// The flag is set before the first request, so the ack handler keeps requesting waveforms.
        /// </summary>
        private void startCollectingButton_Click(object sender, EventArgs e)
        {
            continuous = true;
            m_dev.SendPacketGetWaveform();
        }

        /// <summary>
        /// Clones the reply bytes so waveData no longer refers to the event's array, then
        /// Invalidate queues a repaint; in loop mode the next request is sent at once, without
        /// waiting for that paint.
        /// </summary>
        private void m_dev_PacketAckGetWaveform(object sender, EventArgs e)
        {
            ObjectEventArgs args = (ObjectEventArgs) e;            
            byte[] bytes = (byte[]) args.Object;

            waveData = (byte[])bytes.Clone();

            waveformPanel.Invalidate();
            if (continuous)
            {
                m_dev.SendPacketGetWaveform();
            }            
        }

        /// <summary>
        /// Draws the bytes as a line with x = index and y = byte value, measured down from the
        /// panel's top, and stops at the first zero byte; e.g. bytes 10, 20, 0, 30 draw only the
        /// line from (0,10) to (1,20).
        /// </summary>
        private void waveformPanel_Paint(object sender, PaintEventArgs e)
        {
            if (waveData != null)
            {         
                e.Graphics.Clear(Color.White);
                // p1 starts at the first sample, so the first DrawLine has zero length.
                Point p1 = new Point(0,waveData[0]);
                for (int i = 0; i < waveData.Length; i++)
                {
                    Point p2 = new Point(i,waveData[i]);
                    if (waveData[i] == 0)
                        return;

                    e.Graphics.DrawLine(Pens.Red, p1, p2);

                    p1 = p2;
                }
            }
        }

        /// <summary>
        /// Clearing the flag makes this a single request, and it also stops a running waveform or
        /// battery loop.
        /// </summary>
        private void getOneWaveformButton_Click(object sender, EventArgs e)
        {
            continuous = false;
            m_dev.SendPacketGetWaveform();
        }

        private void startCommsTestButton_Click(object sender, EventArgs e)
        {            
            // The start and run comms-test buttons differ only in the argument sent, 0 here and 1
            // below.
            m_dev.SendPacketCommsProductionTest(0);
        }

        private void commsTestButton_Click(object sender, EventArgs e)
        {
            m_dev.SendPacketCommsProductionTest(1);
        }

        private void buttonRemoteBlow_Click(object sender, EventArgs e)
        {
            m_dev.SendPacketRemoteBlow();
        }

        private void powerDownButton_Click(object sender, EventArgs e)
        {
            m_dev.SendPacketPowerDown();
        }

        /// <summary>
        /// Uses a fresh instance with no event handlers, so replies are not reported, and it
        /// replaces m_dev, which is closed first. There is a 500 ms wait after opening and
        /// another before closing.
        /// </summary>
        private void rebootButton_Click(object sender, EventArgs e)
        {
            if (m_dev != null)
                m_dev.Close();
            m_dev = new MicroSpirometerDevice();
            m_dev.Open("usb", true, null);
            Thread.Sleep(500);
            m_dev.SendPacketRebootUnit();
            Thread.Sleep(500);
            // After this close m_dev still holds the closed instance, which has no handlers, so
            // Open must be pressed again before replies are reported.
            m_dev.Close();
        }

        private void startBattTestButton_Click(object sender, EventArgs e)
        {
            continuous = true;
            m_dev.SendPacketBatteryTypeTest();
        }

        /// <summary>
        /// Only clears the flag: a request already sent still has its reply printed, but that reply
        /// sends no further request.
        /// </summary>
        private void stopBattTestButton_Click(object sender, EventArgs e)
        {
            continuous = false;
        }
        
        private void button_GetRawData_Click(object sender, EventArgs e)
        {
            // The start line is written before sending; the records themselves are printed when
            // the raw-data event fires.
            AddOutput("GetRawData started ...");
            m_dev.SendPacketGetRawTurbineData();
        }

        private void button_ClearOutputBox_Click(object sender, EventArgs e)
        {
            outputTextBox.Text = "";
        }
    }
}
