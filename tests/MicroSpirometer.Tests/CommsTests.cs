/*
 * Tests CommsNET's MMDevice over its USB port and its modem port. Device tests start a
 * MicroIDevice, or a bare Pty, at a fresh path named by MICROI_DEVICE. The port reports progress
 * as CommsState values in ProgressPercentage; OpenUsb queues them and Next takes them with a 5 s
 * limit. Pty tests write the frames the port should receive and read back the bytes it sends, so
 * framing, acknowledgement and resending can be checked byte by byte.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using CommsNET;
using Xunit;

// CommsNET over the project's USB CDC port (CommsNETPort.MMUSB.Comms), talking to the Micro I
// stand-in or, for frames the stand-in never sends, to a bare pseudo-terminal.
public class CommsTests
{
    const byte ACK = 0xFB, NACK = 0x04;
    static readonly string Session = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/MicroIDevice/session.txt"));

    /// <summary>
    /// Each call makes a new path and repoints the process-wide variable, so a port opened
    /// afterwards looks there.
    /// </summary>
    static string NewLink()
    {
        string link = Path.Combine(Path.GetTempPath(), "microi-" + Guid.NewGuid().ToString("N"));
        Environment.SetEnvironmentVariable("MICROI_DEVICE", link);
        return link;
    }

    // A device on the USB port, opened async as the app opens it (or blocking); its events go to
    // the queue.
    static MMDevice OpenUsb(BlockingCollection<CommsState> events, Action<MMDevice, CommsState> then = null, bool async = true)
    {
        MMDevice dev = new MMDevice();
        dev.CreateUSBPort();
        // then runs before the state is queued. By the time a test takes an event, whatever the
        // callback did for it has already happened.
        dev.AddHandler((s, e) => { if (then != null) then(dev, (CommsState)e.ProgressPercentage); events.Add((CommsState)e.ProgressPercentage); });
        // With async false, ReadPacket blocks until the exchange is done, as the checksum test
        // relies on.
        dev.Open("usb", async, null);
        return dev;
    }

    static CommsState Next(BlockingCollection<CommsState> events)
    {
        CommsState s;
        Assert.True(events.TryTake(out s, 5000), "no comms event");
        return s;
    }

    static byte[] Frame(byte type, string data)
    {
        byte[] body = new[] { type }.Concat(Encoding.ASCII.GetBytes(data)).ToArray();
        // Two fixed lead bytes, a zero byte, the body length, then the body (type byte and ASCII
        // data) and the XOR of the body's bytes. For type 0xEB with data 0x01 the body is EB 01,
        // its length 2, and its checksum EA.
        return new byte[] { 0xA5, 0x5A, 0, (byte)body.Length }.Concat(body).Concat(new[] { body.Aggregate((byte)0, (x, b) => (byte)(x ^ b)) }).ToArray();
    }

    static byte[] ReadBytes(Pty pty, int count)
    {
        return Enumerable.Range(0, count).Select(i => (byte)pty.ReadByte(3000)).ToArray();
    }

    // The app's check: unit info, and once it is in, from within the event, the serial number.
    static string[] CheckDevice(BlockingCollection<CommsState> events, ConcurrentQueue<int> threads)
    {
        byte[] buffer = new byte[1024];
        string[] got = new string[2];
        // The callback runs the whole exchange. The first cmsTxDone starts the read. The first
        // cmsRxDone stores the unit info and sends packet 0xEB with one zero byte. The next
        // cmsTxDone reads again into the same buffer, and the second cmsRxDone stores the serial
        // and closes. A null got[0] tells the two cmsRxDone events apart. The method returns at
        // once and got fills in as events arrive.
        MMDevice dev = OpenUsb(events, (d, state) =>
        {
            threads.Enqueue(Thread.CurrentThread.ManagedThreadId);
            if (state == CommsState.cmsTxDone)
                d.ReadPacket(buffer, buffer.Length, PacketType.PT_UNIT_INFO);
            else if (state == CommsState.cmsRxDone && got[0] == null)
            {
                got[0] = Encoding.ASCII.GetString(buffer, 0, d.GetLastPacketDataLength());
                d.SendPacket(new byte[] { 0 }, 1, (PacketType)0xEB);
            }
            else if (state == CommsState.cmsRxDone)
            {
                got[1] = Encoding.ASCII.GetString(buffer, 0, d.GetLastPacketDataLength());
                d.Close();
            }
        });
        dev.SendPacket(null, 0, PacketType.PT_UNIT_INFO);
        return got;
    }

    [Fact]
    public void UnitInfoAndSerialComeBackFromTheDevice()
    {
        MicroIDevice device = new MicroIDevice(NewLink(), Session);
        device.Start();
        try
        {
            var events = new BlockingCollection<CommsState>();
            string[] got = CheckDevice(events, new ConcurrentQueue<int>());
            // Four Next calls wait for the whole exchange. Because got is filled before each event
            // is queued, it is complete once the fourth event is taken.
            Assert.Equal(new[] { CommsState.cmsTxDone, CommsState.cmsRxDone, CommsState.cmsTxDone, CommsState.cmsRxDone },
                new[] { Next(events), Next(events), Next(events), Next(events) });
            Assert.Equal(new[] { "MICRO I V2.03", "MI0012345" }, got);
            // The device's second request is the serial request: its type byte followed by its
            // single data byte.
            Assert.Equal(new byte[] { 0xEB, 0 }, device.Requests[1]);
        }
        finally { device.Stop(); }
    }

    [Fact]
    public void OnAWindowsFormsThreadEventsComeInOrderOnThatThread()
    {
        MicroIDevice device = new MicroIDevice(NewLink(), Session);
        device.Start();
        var events = new BlockingCollection<CommsState>();
        var threads = new ConcurrentQueue<int>();
        string[] got = null;
        int uiThread = 0;
        bool onUi = false;
        Action ui = () =>
        {
            // As in the app, the check starts from the window's message loop.
            Form window = new Form();
            window.Load += (s, e) =>
            {
                uiThread = Thread.CurrentThread.ManagedThreadId;
                onUi = SynchronizationContext.Current is WindowsFormsSynchronizationContext;
                got = CheckDevice(events, threads);
                var quit = new System.Windows.Forms.Timer { Interval = 100 };
                // Closes once the serial has arrived, or once more than four events came, so an
                // unexpected extra event also ends the loop.
                quit.Tick += delegate { if (got[1] != null || events.Count > 4) window.Close(); };
                quit.Start();
            };
            Application.Run(window);
        };
        try
        {
            UiDriver.OnUi(ui);
            Assert.True(onUi);
            Assert.Equal(new[] { "MICRO I V2.03", "MI0012345" }, got);
            Assert.Equal(new[] { CommsState.cmsTxDone, CommsState.cmsRxDone, CommsState.cmsTxDone, CommsState.cmsRxDone }, events.ToArray());
            // Every callback, not only the first, must have run on the thread that loaded the
            // window.
            Assert.All(threads, id => Assert.Equal(uiThread, id));
        }
        finally { device.Stop(); }
    }

    [Fact]
    public void BadChecksumIsAnsweredWithNackAndTheResentFrameTaken()
    {
        using (Pty pty = new Pty(NewLink()))
        {
            // Only the checksum byte is corrupted. Both frames are queued before the port opens,
            // so the bad copy is read first.
            byte[] good = Frame(0x13, "MICRO I V9.99"), bad = (byte[])good.Clone();
            bad[bad.Length - 1] ^= 0x55;
            pty.Write(bad.Concat(good).ToArray(), 2 * good.Length);
            var events = new BlockingCollection<CommsState>();
            // On the blocking port the whole exchange runs within ReadPacket.
            MMDevice dev = OpenUsb(events, null, false);
            byte[] buffer = new byte[64];
            dev.ReadPacket(buffer, buffer.Length, PacketType.PT_UNIT_INFO);
            // Exactly two bytes come back, NACK for the corrupted copy and ACK for the good one.
            // Only one cmsRxDone follows, and type 0x13 is reported as PT_ACK_UNIT_INFO.
            Assert.Equal(new[] { NACK, ACK }, ReadBytes(pty, 2));
            Assert.Equal(CommsState.cmsRxDone, Next(events));
            Assert.Equal(PacketType.PT_ACK_UNIT_INFO, dev.GetLastPacket());
            Assert.Equal("MICRO I V9.99", Encoding.ASCII.GetString(buffer, 0, dev.GetLastPacketDataLength()));
            dev.Dispose();
        }
    }

    [Fact]
    public void FrameCrossingOursIsRefusedAndOursResent()
    {
        using (Pty pty = new Pty(NewLink()))
        {
            var events = new BlockingCollection<CommsState>();
            MMDevice dev = OpenUsb(events);
            dev.SendPacket(new byte[] { 1 }, 1, (PacketType)0xEB);
            byte[] ours = Frame(0xEB, "\u0001"), theirs = Frame(0xC0, "\u0001");
            Assert.Equal(ours, ReadBytes(pty, ours.Length));
            // A frame of another type arrives while the port waits for an ACK. The port refuses it
            // with one NACK and sends its own frame again in full; the ACK written next completes
            // the send.
            pty.Write(theirs, theirs.Length);
            Assert.Equal(new[] { NACK }.Concat(ours), ReadBytes(pty, ours.Length + 1));
            pty.Write(new[] { ACK }, 1);
            Assert.Equal(CommsState.cmsTxDone, Next(events));
            dev.Dispose();
        }
    }

    [Fact]
    public void SilenceIsReportedAsRxTimeout()
    {
        using (new Pty(NewLink()))
        {
            var events = new BlockingCollection<CommsState>();
            MMDevice dev = OpenUsb(events);
            // Nothing is ever written to the pty, so the 300 ms limit runs out.
            dev.SetRxTimeout(300);
            dev.ReadPacket(new byte[64], 64, PacketType.PT_UNIT_INFO);
            Assert.Equal(CommsState.cmsRxTimeout, Next(events));
            dev.Dispose();
        }
    }

    [Fact]
    public void NoDeviceIsReportedAsNotReady()
    {
        // Nothing is created at the new path.
        NewLink();
        var events = new BlockingCollection<CommsState>();
        MMDevice dev = OpenUsb(events);
        Assert.Equal(CommsState.cmsDeviceNotReady, Next(events));
        Assert.False(dev.IsOpenProp);
        dev.Dispose();
    }

    [Fact]
    public void ModemDialsAndAnswersWithCallerId()
    {
        string link = NewLink();
        // The same path is listed as a modem through COMMSNET_MODEMS. The caller ID the modem
        // reports is given to it at construction.
        Environment.SetEnvironmentVariable("COMMSNET_MODEMS", link);
        Modem modem = new Modem(link, "5550100");
        modem.Start();
        try
        {
            var events = new BlockingCollection<CommsState>();
            MMDevice dev = new MMDevice();
            dev.CreateModemPort();
            dev.SetRxTimeout(2500);
            dev.AddHandler((s, e) => events.Add((CommsState)e.ProgressPercentage));
            Assert.Equal(1, dev.ModemGetNumDevicesProp);
            // A blocking open of the only listed modem by its description. Dial and answer finish
            // before they return, so every event is queued by the time of the assert.
            dev.Open(dev.ModemGetDescription(0), false, null);
            dev.ModemDial("0123456");
            dev.ModemAnswer();
            Assert.Equal(new[] { CommsState.cmsDialing, CommsState.cmsConnected, CommsState.cmsListen, CommsState.cmsIncomingCall, CommsState.cmsConnected }, events.ToArray());
            Assert.Equal(new[] { "0123456" }, modem.Dialled);
            Assert.Equal("5550100", dev.ModemGetCallerID(0));
            dev.Dispose();
        }
        finally { modem.Stop(); }
    }

    [Fact]
    public void LogHandlerGetsThePacketMessages()
    {
        MMDevice dev = new MMDevice();
        dev.CreateUSBPort();
        string message = null;
        dev.AddLogHandler((s, e) => message = ((LogEventArgs)e).Message);
        // The port is never opened, yet the log message is still raised, carrying the byte count
        // and the packet type's number.
        dev.ReadPacket(new byte[8], 8, PacketType.PT_UNIT_INFO);
        Assert.Equal("Packet::ReadPacket 8 bytes; packet type=18\r\n", message);
    }
}
