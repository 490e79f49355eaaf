using System;

using System.ComponentModel;
using System.Threading;
using System.IO;

namespace ZalraLia
{
    /// <summary>
    /// Sends a firmware image to the device in 1000-byte packets through a state machine, waiting
    /// for a reply after each step.
    /// </summary>
    class FirmwareUpgradeWorker : DeviceCommsWorker
    {
        System.IO.Stream firmwareStream;

        public FirmwareUpgradeWorker(Stream firmwareStream)
        {
            this.DoWork += new DoWorkEventHandler(m_backgroundWorker_DoWork);
            this.firmwareStream = firmwareStream;
        }

        void m_backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            m_status = Status.Ready;

            // going to pause register for 5 seconds holding power events.
            m_dev.SetRxTimeout(5000);

            BinaryReader br = new BinaryReader(firmwareStream);
            try
            {
                long fileLength = br.BaseStream.Length;
                int state = 0;

                // some constants for this upgrade				

                int getFirmwareVersionIndex = 0;
                int resetStateIndex = 1;
                int startUpgradeStateIndex = 2;

                // One state per 1000-byte packet, plus two for the finishing steps; a 2500-byte
                // file gives 4 data states.
                int upgradeDataPackets = (int)(fileLength / 1000) + 2; // packets + finalisations...

                int stateMachineEndIndex = startUpgradeStateIndex + upgradeDataPackets;

                while (m_status < Status.Finished)
                {
                    if (CancellationPending)
                    {
                        e.Cancel = true;
                        break;
                    }

                    if (m_status == Status.Ready)
                    {
                        if (state == getFirmwareVersionIndex)
                        {
                            // find out what firmware the microlink 2 is currently using
                            checkExpectedDeviceId = false;

                            m_status = Status.WaitingForReply;

                            m_dev.SendPacketUnitInfo();
                        }
                        else if (state == resetStateIndex)
                        {
                            // for now we only upgrade microlink2, so always reset
                            if (!DeviceFirmwareInfo.Contains("Universal Firmware Device"))
                            {
                                m_dev.SendPacketResetToBootloader();

                                byte[] buffer = new byte[10];

                                Thread.Sleep(200);

                                // do the reset
                                m_dev.Read(buffer, 1);
                                m_dev.Close();

                                // give the microlink2 time to go through power up/usb enumeration
                                // xp totally needs this time!
                                Thread.Sleep(5000);

                                // reopen
                                // note for CDC the passed in path does not seem to matter - it will always connect to the one device
                                m_dev.Open("usb", true, null);
                                // Set to -1 so the increment below makes the next state 0, which
                                // asks for unit info again from the device now in bootloader mode.
                                state = -1; // skip getting unit info etc (assumption is the device is now in bootloader mode)
                            }
                        }
                        else if (state == startUpgradeStateIndex)
                        {
                            // calc checksum
                            Byte checkSum = 0;

                            long count = fileLength;
                            long bytesRead;

                            Byte[] abuf = new Byte[200];

                            while (count > 0)
                            {
                                bytesRead = br.Read(abuf, 0, 200);
                                count -= bytesRead;

                                for (int a = 0; a < bytesRead; a++)
                                    checkSum ^= abuf[a];
                            }

                            // move back the start.
                            br.BaseStream.Seek(0, SeekOrigin.Begin);

                            // send upgrade start message
                            m_status = Status.WaitingForReply;

                            m_dev.SendPacketStartUpgrade(new DateTime(2010, 2, 3, 4, 5, 6), fileLength, checkSum);
                        }
                        else if (state > startUpgradeStateIndex && state < stateMachineEndIndex)
                        {
                            // The packet index is one byte, so it wraps back to 0 after 255
                            // packets.
                            Byte packetInd = (Byte)(state - (startUpgradeStateIndex + 1)); // should be wrap around safe for any state up to 2*255+2/3?

                            // load packet data
                            int dataLength = (int)(br.BaseStream.Length - br.BaseStream.Position);
                            // Each packet carries at most 1000 bytes; once the stream is used up
                            // the upgrade is marked finished.
                            if (dataLength > 1000)
                                dataLength = 1000;

                            if (dataLength > 0)
                            {
                                Byte[] data = new Byte[1001];
                                dataLength = br.Read(data, 0, dataLength);

                                m_status = Status.WaitingForReply;
                                m_dev.SendPacketUpgradeData(packetInd, data, dataLength);
                            }
                            else
                            {
                                // we are we want to end.  Upgrade Done Message.
                                m_status = Status.Finished;
                                ReportProgress(100);
                            }
                        }
                        else if (state == stateMachineEndIndex)
                        {
                            m_status = Status.Finished;
                            ReportProgress(100);
                        }

                        // Progress is the share of states passed, kept between 1 and 100, and the
                        // state only moves on while not finished.
                        if (m_status != Status.Finished)
                        {
                            int percentage = (int)(((float)state / stateMachineEndIndex) * 100.0f);

                            if (percentage < 1)
                                percentage = 1;

                            if (percentage > 100)
                                percentage = 100;

                            ReportProgress(percentage);

                            state++;
                        }
                    }

                    // The loop polls every 50 ms; replies and cancellation are only seen between
                    // sleeps.
                    Thread.Sleep(50); // check if we've been asked to exit or a reply has arrived
                }
            }
            finally
            {
                // Closing the reader also closes the firmware stream handed in by the caller.
                br.Close();
            }
        }
    }
}
