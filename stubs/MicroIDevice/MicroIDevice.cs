// Stand-in for the Micro I spirometer behind its USB CDC serial port. It owns a pseudo-terminal
// linked at the path the app's MICROI_DEVICE names and plays the device with its framing:
// SIGNAL1 0xA5, SIGNAL2 0x5A, big-endian length (type + data), type, data, XOR of type + data.
// It ACKs each good frame (NACKs a bad one), answers from its own state, and waits for the
// app's ACK after each frame it sends (resending on NACK).
// In bootloader mode it answers unit info as the bootloader, "Universal Firmware Device".
// Run: mono MicroIDevice.exe <linkPath> <sessionFile>     e.g. /tmp/microi stubs/MicroIDevice/session.txt
// (Ctrl+C or kill stops it and removes the link). Tests use the class in-process: Start, Stop.
//
// The session file holds one "key values" line each ('#' starts a comment; hex bytes are
// separated by spaces; numbers use '.' for decimals):
//   version V2.03                      firmware version, answered as "MICRO I V2.03"
//   serial <text> / pcba <text>        device and PCBA serial numbers
//   clock yyyy-MM-dd HH:mm:ss          the device clock at start (it keeps running)
//   daylight 0|1                       daylight saving flag
//   battery <n>                        answer to the battery type production test
//   blow <n>                           result of a remote blow (END_REMOTE_BLOW)
//   settings <hex bytes>               the device settings, kept as opaque bytes
//   patient age gender height weight origin
//   exam pRef eRefNo interpretationSource interpretationType nlhepGrade0 nlhepGrade1 warnings0 warnings1
//   pred setId                         predicted values set, then one line per value:
//   predvalue parameter actual min max sd flags   (flags: 1 age, 2 height, 4 weight truncated)
//   test stage yyyy-MM-dd HH:mm:ss atsQuality nlhepQuality bestTest FEV1 FVC FEV1/FVC FEF25-75
//        FEF25-75/FVC FEF75 FEF75/FVC PEF VEVol GraphPEF GraphFVC   (all on one line)
//   curve <50 hex bytes>               the curve of the test before it
//   raw raw_period conv_vol conv_period   one raw turbine sample
//   waveform <hex bytes>               LED waveform samples
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;

public class MicroIDevice
{
    private const byte SIGNAL1 = 0xA5, SIGNAL2 = 0x5A, ACK = 0xFB, NACK = 0x04;
    // Packet types, as MicroSpirometerDevice.MicroPacketType numbers them.
    private const byte BOOT_SET_BOOTSTRAPMODE = 0x01, REBOOT_UNIT = 0x02, SET_TIME = 0x03, FAIL = 0x04, SUCCESS = 0x07,
        UPLOAD_HDR = 0x0B, UPLOAD_FTR = 0x0D, UNIT_INFO = 0x12, ACK_UNIT_INFO = 0x13,
        GET_SETTINGS = 0x1E, ACK_GET_SETTINGS = 0x1F, SET_SETTINGS = 0x20, DELETE = 0x27,
        SET_DAYLIGHT = 0x2B, GET_DAYLIGHT = 0x2C, ACK_DAYLIGHT = 0x2D,
        GET_RESULTS = 0x32, UPLOAD_PATIENT = 0x33, UPLOAD_EXAM_START = 0x34, UPLOAD_TEST = 0x35, UPLOAD_EXAM_END = 0x36,
        GET_RESULT_PRED = 0x37, ACK_GET_RESULT_PRED = 0x38, GET_RESULT_SETTINGS = 0x39, ACK_GET_RESULT_SETTINGS = 0x3A,
        GET_LED_WAVEFORM = 0x3E, PRODUCTION_TEST = 0x48, PRODUCTION_TEST_ACK = 0x49, GET_RAW_TURBINE_DATA = 0xB4,
        START_REMOTE_BLOW = 0xBE, ACK_REMOTE_BLOW = 0xBF, END_REMOTE_BLOW = 0xC0,
        SET_SERIAL = 0xEA, GET_SERIAL = 0xEB, ACK_SERIAL = 0xEC, GET_RTC = 0xE6, ACK_GET_RTC = 0xE7,
        UPGRADE_START = 0xF0, UPGRADE_DATA = 0xF1, UPGRADE_STATUS = 0xF2;

    private readonly string linkPath;
    private Pty pty;
    private Thread thread;
    private volatile bool stopping;

    private TimeSpan clockOffset;
    private byte battery, blowResult;
    private byte[] patient = new byte[0], exam = new byte[0], predicted = new byte[0], waveform = new byte[0];
    private readonly List<byte[]> tests = new List<byte[]>(), rawSamples = new List<byte[]>();
    private readonly List<byte> upgrade = new List<byte>();
    private long upgradeLength;
    private byte upgradeChecksum, upgradeSequence;

    public string Version { get; private set; }
    public string DeviceSerial { get; private set; }
    public string PcbaSerial { get; private set; }
    public byte[] Settings { get; private set; }
    public bool DaylightSaving { get; private set; }
    public bool BootloaderMode { get; private set; }
    public DateTime Clock { get { return DateTime.Now + clockOffset; } }
    public int TestCount { get { return tests.Count; } }
    public byte[] UpgradeReceived { get { lock (upgrade) return upgrade.ToArray(); } }
    // Each request received, as its type byte followed by its data.
    public readonly List<byte[]> Requests = new List<byte[]>();

    public MicroIDevice(string linkPath, string sessionFile)
    {
        this.linkPath = linkPath;
        Version = DeviceSerial = PcbaSerial = "";
        Settings = new byte[0];
        Load(sessionFile);
    }

    public void Start()
    {
        pty = new Pty(linkPath);
        thread = new Thread(Run) { IsBackground = true, Name = "MicroIDevice" };
        thread.Start();
    }

    public void Stop()
    {
        stopping = true;
        thread.Join();
        pty.Dispose();
    }

    public static void Main(string[] args)
    {
        if (args.Length != 2)
        {
            Console.Error.WriteLine("usage: MicroIDevice.exe <linkPath> <sessionFile>");
            Environment.Exit(2);
        }
        MicroIDevice device = new MicroIDevice(args[0], args[1]);
        device.Start();
        Console.WriteLine("Micro I stand-in on " + args[0]);
        Pty.WaitForStop();
        device.Stop();
    }

    private void Load(string sessionFile)
    {
        CultureInfo c = CultureInfo.InvariantCulture;
        foreach (string raw in File.ReadAllLines(sessionFile))
        {
            string line = raw.Split('#')[0].Trim();
            if (line.Length == 0)
                continue;
            string key = line.Split(' ')[0], rest = line.Substring(key.Length).Trim();
            string[] v = rest.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            Func<int, float> f = i => float.Parse(v[i], c);
            Func<string, byte[]> hex = s => s.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries).Select(h => Convert.ToByte(h, 16)).ToArray();
            switch (key)
            {
                case "version": Version = rest; break;
                case "serial": DeviceSerial = rest; break;
                case "pcba": PcbaSerial = rest; break;
                case "clock": clockOffset = DateTime.ParseExact(rest, "yyyy-MM-dd HH:mm:ss", c) - DateTime.Now; break;
                case "daylight": DaylightSaving = rest == "1"; break;
                case "battery": battery = byte.Parse(rest); break;
                case "blow": blowResult = byte.Parse(rest); break;
                case "settings": Settings = hex(rest); break;
                case "waveform": waveform = hex(rest); break;
                case "patient":
                    patient = Bytes(0xA8, byte.Parse(v[0]), byte.Parse(v[1])).Concat(Floats(f(2), f(3))).Concat(Bytes(byte.Parse(v[4]))).ToArray();
                    break;
                case "exam": exam = v.Select(byte.Parse).ToArray(); break;
                case "pred": predicted = Bytes(byte.Parse(v[0]), 0); break;
                case "predvalue":
                    predicted = predicted.Concat(Bytes(byte.Parse(v[0]))).Concat(Floats(f(1), f(2), f(3), f(4))).Concat(Bytes(byte.Parse(v[5]))).ToArray();
                    predicted[1]++;
                    break;
                case "test":
                    {
                        DateTime t = DateTime.ParseExact(v[1] + " " + v[2], "yyyy-MM-dd HH:mm:ss", c);
                        tests.Add(Bytes(byte.Parse(v[0]), (byte)(t.Year & 0xFF), (byte)(t.Year >> 8), (byte)t.Month, (byte)t.Day, (byte)t.Hour, (byte)t.Minute, (byte)t.Second,
                                byte.Parse(v[3]), byte.Parse(v[4]), byte.Parse(v[5]))
                            .Concat(Floats(Enumerable.Range(6, 9).Select(f).ToArray())).Concat(new byte[50])
                            .Concat(Hundredths(f(15))).Concat(Hundredths(f(16))).ToArray());
                        break;
                    }
                case "curve": Array.Copy(hex(rest), 0, tests[tests.Count - 1], 47, 50); break;
                case "raw": rawSamples.Add(BitConverter.GetBytes(uint.Parse(v[0])).Concat(BitConverter.GetBytes(int.Parse(v[1]))).Concat(BitConverter.GetBytes(uint.Parse(v[2]))).ToArray()); break;
                default: throw new InvalidDataException("unknown session key: " + key);
            }
        }
    }

    private static byte[] Bytes(params byte[] b) { return b; }
    // float32 little-endian, as the app reads them.
    private static byte[] Floats(params float[] values) { return values.SelectMany(x => BitConverter.GetBytes(x)).ToArray(); }
    // uint16 big-endian in hundredths.
    private static byte[] Hundredths(float value) { int h = (int)Math.Round(value * 100); return Bytes((byte)(h >> 8), (byte)h); }
    private static byte Xor(IEnumerable<byte> bytes) { return bytes.Aggregate((byte)0, (x, b) => (byte)(x ^ b)); }
    private static byte[] Ascii(string s) { return Encoding.ASCII.GetBytes(s); }

    private void Run()
    {
        while (!stopping)
        {
            byte[] request = ReadFrame();
            if (request == null)
                continue;
            lock (Requests)
                Requests.Add(request);
            Answer(request[0], request.Skip(1).ToArray());
        }
    }

    // Reads one frame and answers ACK, or NACK when its length or checksum is wrong; returns its
    // type and data, or null.
    private byte[] ReadFrame()
    {
        if (pty.ReadByte(100) != SIGNAL1)
            return null;
        int b;
        while ((b = pty.ReadByte(1000)) == SIGNAL1) { }
        byte[] len = new byte[2];
        if (b != SIGNAL2 || !ReadFully(len))
            return null;
        int length = len[0] * 256 + len[1];
        byte[] frame = new byte[length + 1];
        if (length < 1 || length >= 2048 || !ReadFully(frame) || Xor(frame.Take(length)) != frame[length])
        {
            pty.Write(Bytes(NACK), 1);
            return null;
        }
        pty.Write(Bytes(ACK), 1);
        return frame.Take(length).ToArray();
    }

    private bool ReadFully(byte[] buffer)
    {
        for (int i = 0; i < buffer.Length; i++)
        {
            int b = pty.ReadByte(1000);
            if (b < 0)
                return false;
            buffer[i] = (byte)b;
        }
        return true;
    }

    // Sends a frame and waits for the app's ACK, resending on NACK (5 times at most); false when
    // the app does not take it.
    private bool Send(byte type, byte[] data)
    {
        byte[] body = Bytes(type).Concat(data).ToArray();
        byte[] frame = Bytes(SIGNAL1, SIGNAL2, (byte)(body.Length >> 8), (byte)body.Length).Concat(body).Concat(Bytes(Xor(body))).ToArray();
        for (int tries = 0; tries < 6 && !stopping; tries++)
        {
            pty.Write(frame, frame.Length);
            int answer = -1;
            for (DateTime end = DateTime.UtcNow.AddSeconds(3); !stopping && DateTime.UtcNow < end && answer != ACK && answer != NACK; )
                answer = pty.ReadByte(100);
            if (answer != NACK)
                return answer == ACK;
        }
        return false;
    }

    private void Answer(byte type, byte[] data)
    {
        switch (type)
        {
            case UNIT_INFO:
                Send(ACK_UNIT_INFO, Ascii(BootloaderMode ? "Micro I & II Boot Loader, Universal Firmware Device" : "MICRO I " + Version));
                break;
            case GET_SERIAL:
                Send(ACK_SERIAL, Ascii(data[0] == 0 ? DeviceSerial : PcbaSerial));
                break;
            case SET_SERIAL:
                {
                    // [type]["123"][serial][0]
                    string serial = Encoding.ASCII.GetString(data, 4, data.Length - 4).Split('\0')[0];
                    if (data[0] == 0) DeviceSerial = serial; else PcbaSerial = serial;
                    Send(SUCCESS, new byte[0]);
                    break;
                }
            case SET_TIME:
                try
                {
                    clockOffset = new DateTime(2000 + data[5], data[4], data[3], data[2], data[1], data[0]) - DateTime.Now;
                    Send(SUCCESS, new byte[0]);
                }
                catch (ArgumentException)
                {
                    Send(FAIL, new byte[0]);
                }
                break;
            case GET_RTC:
                {
                    DateTime t = Clock;
                    Send(ACK_GET_RTC, Bytes((byte)t.Second, (byte)t.Minute, (byte)t.Hour, (byte)t.Day, (byte)t.Month, (byte)(t.Year % 100)));
                    break;
                }
            case GET_SETTINGS: Send(ACK_GET_SETTINGS, Settings); break;
            case GET_RESULT_SETTINGS: Send(ACK_GET_RESULT_SETTINGS, Settings); break;
            case SET_SETTINGS: Settings = data; Send(SUCCESS, new byte[0]); break;
            case SET_DAYLIGHT: DaylightSaving = data[0] != 0; Send(SUCCESS, new byte[0]); break;
            case GET_DAYLIGHT: Send(ACK_DAYLIGHT, Bytes((byte)(DaylightSaving ? 1 : 0))); break;
            case DELETE: tests.Clear(); Send(SUCCESS, new byte[0]); break;
            case GET_RESULTS:
                {
                    bool ok = Send(UPLOAD_PATIENT, patient) && Send(UPLOAD_EXAM_START, exam);
                    for (int i = 0; ok && i < tests.Count; i++)
                        ok = Send(UPLOAD_TEST, tests[i]);
                    if (ok)
                        Send(UPLOAD_EXAM_END, new byte[0]);
                    break;
                }
            case GET_RESULT_PRED: Send(ACK_GET_RESULT_PRED, predicted); break;
            case GET_LED_WAVEFORM: Send(GET_LED_WAVEFORM, waveform); break;
            case PRODUCTION_TEST:
                {
                    // Comms test [0x0C, n, 60 x 0x08 when n is not 0]: 1 when it came whole.
                    // Battery type test [0x18, 2]: the battery value.
                    byte result = 0;
                    if (data.Length >= 2 && data[0] == 0x0C)
                        result = (byte)((data[1] == 0 ? data.Length == 2 : data.Length == 62 && data.Skip(2).All(x => x == 0x08)) ? 1 : 0);
                    else if (data.Length >= 1 && data[0] == 0x18)
                        result = battery;
                    Send(PRODUCTION_TEST_ACK, Bytes(result));
                    break;
                }
            case GET_RAW_TURBINE_DATA:
                {
                    bool ok = Send(UPLOAD_HDR, Bytes((byte)(rawSamples.Count >> 8), (byte)rawSamples.Count));
                    for (int i = 0; ok && i < rawSamples.Count; i++)
                        ok = Send(GET_RAW_TURBINE_DATA, rawSamples[i]);
                    if (ok)
                        Send(UPLOAD_FTR, new byte[0]);
                    break;
                }
            case START_REMOTE_BLOW:
                if (Send(ACK_REMOTE_BLOW, new byte[0]))
                    Send(END_REMOTE_BLOW, Bytes(blowResult));
                break;
            case BOOT_SET_BOOTSTRAPMODE: BootloaderMode = true; break;
            case REBOOT_UNIT: BootloaderMode = false; break;
            case UPGRADE_START:
                // [year LE16, month, day, hour, min, sec, length LE32, xor checksum]
                lock (upgrade)
                    upgrade.Clear();
                upgradeLength = BitConverter.ToUInt32(data, 7);
                upgradeChecksum = data[11];
                upgradeSequence = 0;
                Send(UPGRADE_STATUS, Bytes(0));
                break;
            case UPGRADE_DATA:
                {
                    // [sequence, data...]: 1 for a wrong sequence number, 2 for more bytes than
                    // announced, 3 when all arrived with the wrong checksum.
                    byte status = 1;
                    if (data[0] == upgradeSequence)
                    {
                        upgradeSequence++;
                        lock (upgrade)
                        {
                            upgrade.AddRange(data.Skip(1));
                            status = (byte)(upgrade.Count > upgradeLength ? 2 : upgrade.Count == upgradeLength && Xor(upgrade) != upgradeChecksum ? 3 : 0);
                        }
                    }
                    Send(UPGRADE_STATUS, Bytes(status));
                    // A whole, good image: the bootloader starts the firmware.
                    if (status == 0 && upgrade.Count == upgradeLength)
                        BootloaderMode = false;
                    break;
                }
            // POWER_DOWN, TEST_DATA, START_LED_WAVEFORM and the rest get no answer.
        }
    }
}
