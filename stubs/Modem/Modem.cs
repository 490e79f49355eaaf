// Stand-in for a modem on a serial line, for CommsNETPort.Modem.Comms: a pseudo-terminal linked
// at the given path (list it in COMMSNET_MODEMS) that answers AT commands. ATD<number> and ATA
// answer CONNECT 9600; ATS0=n with n > 0 arms auto-answer, and when a caller number was given
// the line then rings with caller id (RING, NMBR = <number>) and the modem answers; other AT
// commands answer OK, anything else ERROR.
// Run: mono Modem.exe <linkPath> [callerNumber]     (Ctrl+C or kill stops it)
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;

public class Modem
{
    private readonly string linkPath, callerNumber;
    private Pty pty;
    private Thread thread;
    private volatile bool stopping;

    // The numbers dialled, in order.
    public readonly List<string> Dialled = new List<string>();

    public Modem(string linkPath, string callerNumber)
    {
        this.linkPath = linkPath;
        this.callerNumber = callerNumber;
    }

    public void Start()
    {
        pty = new Pty(linkPath);
        thread = new Thread(Run) { IsBackground = true, Name = "Modem" };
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
        Modem modem = new Modem(args[0], args.Length > 1 ? args[1] : null);
        modem.Start();
        Console.WriteLine("modem stand-in on " + args[0]);
        Pty.WaitForStop();
        modem.Stop();
    }

    private void Say(string line)
    {
        byte[] b = Encoding.ASCII.GetBytes("\r\n" + line + "\r\n");
        pty.Write(b, b.Length);
    }

    private void Run()
    {
        StringBuilder command = new StringBuilder();
        while (!stopping)
        {
            int b = pty.ReadByte(100);
            if (b < 0 || b == '\n')
                continue;
            if (b != '\r')
            {
                command.Append((char)b);
                continue;
            }
            string c = command.ToString().Trim().ToUpperInvariant();
            command.Length = 0;
            if (c.StartsWith("ATD"))
            {
                lock (Dialled)
                    Dialled.Add(c.Substring(3).TrimStart('T', 'P'));
                Say("CONNECT 9600");
            }
            else if (c == "ATA")
                Say("CONNECT 9600");
            else if (c.StartsWith("ATS0=") && c != "ATS0=0" && callerNumber != null)
            {
                Say("OK");
                Thread.Sleep(200);
                Say("RING");
                Say("NMBR = " + callerNumber);
                Say("CONNECT 9600");
            }
            else if (c.StartsWith("AT"))
                Say("OK");
            else if (c.Length > 0)
                Say("ERROR");
        }
    }
}
