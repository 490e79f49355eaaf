/*
 * Drives the program's device workers, option and firmware forms and report output against a
 * MicroIDevice that each AppTests instance starts on a fresh temporary path, which MICROI_DEVICE
 * points the program at. Every worker is started through Finish, which waits for its
 * AllWorkCompleted event, and Run adds the check that it ended without error. ReportTests shares
 * one uploaded session among its tests through a class fixture that owns its own AppTests.
 * UiDriver runs all Windows Forms work on one shared STA thread, drives forms from timer ticks,
 * and finds controls by type and text.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.ExceptionServices;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using FenvoRo.Common.Examinations;
using FenvoRo.Spirometry;
using FenvoRo.Spirometry.Interpretations;
using MicroSpirometer.Settings;
using MicroSpirometerApp;
using MicroSpirometerApp.Controls;
using MicroSpirometerApp.Printing;
using MicroSpirometerApp.Properties;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using Xunit;
using ZalraLia;

// The program's device jobs, each through its own worker or form, against the Micro I stand-in
// holding stubs/MicroIDevice/session.txt (three blows and the device's best test).
public class AppTests : IDisposable
{
    /// <summary>
    /// Resolved five directories up from the test output folder, so the tests depend on where the
    /// build places its output. The session file is the data the device serves.
    /// </summary>
    internal static readonly string Session = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/MicroIDevice/session.txt"));
    internal readonly MicroIDevice device;
    bool stopped;

    public AppTests()
    {
        // A new path for every instance: xUnit creates the class afresh for each test, so each
        // test gets its own device. The variable is process-wide, so it always names the most
        // recently started one.
        string link = Path.Combine(Path.GetTempPath(), "microi-" + Guid.NewGuid().ToString("N"));
        Environment.SetEnvironmentVariable("MICROI_DEVICE", link);
        device = new MicroIDevice(link, Session);
        device.Start();
    }

    // Once only: a test may unplug the device before the end.
    public void Dispose()
    {
        if (!stopped)
            device.Stop();
        stopped = true;
    }

    /// <summary>
    /// Subscribes before Start so a worker that ends quickly is not missed, then blocks for up to
    /// 30 s. The event arguments are returned so a caller can inspect an expected error.
    /// </summary>
    internal static RunWorkerCompletedEventArgs Finish(DeviceCommsWorker worker)
    {
        RunWorkerCompletedEventArgs result = null;
        ManualResetEventSlim finished = new ManualResetEventSlim();
        worker.AllWorkCompleted += (s, e) => { result = e; finished.Set(); };
        worker.Start();
        Assert.True(finished.Wait(30000), worker.GetType().Name + " did not finish");
        return result;
    }

    /// <summary>
    /// Finish plus a check for no error. Returning the worker lets a test read its results in one
    /// expression, as in Run(new DeviceGetSettingsWorker()).Settings.
    /// </summary>
    internal static T Run<T>(T worker) where T : DeviceCommsWorker
    {
        RunWorkerCompletedEventArgs result = Finish(worker);
        Assert.Null(result.Error);
        return worker;
    }

    [Fact]
    public void DeviceIsCheckedAndItsSessionUploaded()
    {
        DeviceCheckWorker check = Run(new DeviceCheckWorker());
        // The firmware string can carry trailing NUL padding (the report test passes it that way),
        // so it is trimmed before comparing.
        Assert.Equal("MICRO I V2.03", check.DeviceFirmwareInfo.TrimEnd('\0'));
        Assert.Equal("MI0012345", check.DeviceSerialNumber);

        // The upload is a separate worker run after the check. Its exam, predicted values and
        // settings are all asserted against the session file's contents.
        DeviceUploadWorker upload = Run(new DeviceUploadWorker());
        SpirometryExam exam = upload.Exam;
        Assert.Equal(45, exam.Patient.Age);
        Assert.Equal(176.5f, exam.Patient.Height);
        Assert.Equal(InterpretationSource.Ats2005, exam.Interpretation.Source);
        Assert.Equal(3, exam.Tests.Count);
        SpirometryTest first = (SpirometryTest)exam.Tests[0];
        Assert.Equal(new DateTime(2024, 5, 1, 9, 12, 30), first.DateTime);
        Assert.Equal(3.41f, (float)first.Measurements["FEV1"].Value);
        Assert.Equal(3.05f, (float)first.Measurements["EV"].Value);
        Assert.Equal(0x21, first.GraphData[1]);
        Assert.Equal(4.32f, first.GraphFVC, 3);
        // Assert.Single checks that there is exactly one best test and returns it for the cast.
        Assert.Equal(ForcedBestTestType.BestExcellent, ((SpirometryTest)Assert.Single(exam.BestTests)).BestTest);
        Assert.Equal(3.85f, upload.PredictedList.GetPredictedValue(SpirometryParameter.FEV1).Actual);
        Assert.True(upload.PredictedList.GetPredictedValue(SpirometryParameter.FEF2575).TruncatedHeight);
        Assert.True(upload.Settings.DisplayParamFlags[ParamFlags.CalcFev1Fvc]);
        Assert.False(upload.Settings.DisplayParamFlags[ParamFlags.CalcFev6]);
    }

    [Fact]
    public void MissingDeviceIsReportedAsNotReady()
    {
        // Replaces the constructor's path with one where nothing exists, so the check cannot reach
        // the started device.
        Environment.SetEnvironmentVariable("MICROI_DEVICE", "/tmp/no-such-microi");
        DeviceCheckWorker check = new DeviceCheckWorker();
        // The error message is the name of the comms state, not readable text.
        Assert.Equal("cmsDeviceNotReady", Finish(check).Error.Message);
        // The check's loop goes on polling after the error until it is cancelled.
        check.CancelAsync();
    }

    [Fact]
    public void ChangedSettingsAreHeldByTheDevice()
    {
        // Reads the device's settings, edits them, passes them through the options form and writes
        // them back. The bytes the device then holds are decoded separately with
        // MicroISettingsReader.
        MicroISettings settings = Run(new DeviceGetSettingsWorker()).Settings;
        Assert.Equal(PredictedSetType.Eccs, settings.PredictedSet);
        settings.FlowUnits = FenvoRo.Spirometry.Settings.FlowUnit.Lpm;
        settings.DisplayParamFlags[ParamFlags.CalcFef25] = true;
        // A scheme that the options form does not offer is kept as the device holds it.
        settings.InterpretationScheme = InterpretationSource.GANA;
        // The form must be built on the UI thread. Setting and reading back its Settings shows
        // whether the form keeps the edits made above.
        UiDriver.OnUi(() => settings = new OptionsForm("V2.03") { Settings = settings }.Settings);
        Run(new DeviceSetSettingsWorker { Settings = settings });

        MicroISettings held = new MicroISettingsReader(new MemoryStream(device.Settings)).Read();
        Assert.Equal(FenvoRo.Spirometry.Settings.FlowUnit.Lpm, held.FlowUnits);
        // Int64Bits is compared through Value, not as an object.
        Assert.Equal(settings.DisplayParamFlags.Value, held.DisplayParamFlags.Value);
        Assert.Equal(InterpretationSource.GANA, held.InterpretationScheme);
    }

    [Fact]
    public void SettingsReadBackAsWritten()
    {
        // A write-then-read round trip through memory, with no device. In the flags value, <<
        // binds tighter than |, so bit 0 and the CalcExapVol bit are set.
        MicroISettings settings = new MicroISettings
        {
            UseRegionPreset = true, Region = MicroSpirometer.Region.RegionType.Germany, Language = MicroSpirometer.Region.LanguageType.Polish,
            DateFormat = FenvoRo.Common.DateFormatting.DateDisplayFormat.Universal, DateSeperator = FenvoRo.Common.DateFormatting.DateDisplaySeperator.Dot,
            HeightUnits = FenvoRo.Common.Units.HeightUnit.Inches, WeightUnits = FenvoRo.Common.Units.WeightUnit.Lbs,
            PredictedSet = PredictedSetType.QuanjerEccs, InterpretationScheme = InterpretationSource.Nlhep,
            DisplayParamFlags = new Int64Bits(1L << ParamFlags.CalcExapVol | 1), ShowDailyCalibCheckWarning = true,
            UseNlhepDisplayRules = true, VariationDisplayType = VariationDisplayType.ZScore, AllowQuickExam = true
        };
        MemoryStream bytes = new MemoryStream();
        new MicroISettingsWriter(bytes).Write(settings);
        // Rewound, because otherwise the reader would start at the end of what was written.
        bytes.Position = 0;
        MicroISettings read = new MicroISettingsReader(bytes).Read();
        // Reflection covers every public field of MicroISettings. DisplayParamFlags is excluded
        // from this loop and compared through its Value below.
        foreach (var field in typeof(MicroISettings).GetFields().Where(f => f.Name != "DisplayParamFlags"))
            Assert.Equal(field.GetValue(settings), field.GetValue(read));
        Assert.Equal(settings.DisplayParamFlags.Value, read.DisplayParamFlags.Value);
    }

    [Fact]
    public void ClockAndDaylightSavingAreReadAndSet()
    {
        DeviceGetDateSettingsWorker get = Run(new DeviceGetDateSettingsWorker());
        // Allows 5 s either way between the worker's reading and the device's clock at the time of
        // the assert.
        Assert.InRange((get.DateTime - device.Clock).TotalSeconds, -5, 5);
        Assert.True(get.UseDaylightSavings);

        DateTime wanted = new DateTime(2025, 2, 3, 4, 5, 6);
        Run(new DeviceSetDateSettingsWorker { DateTime = wanted, UseDaylightSavings = false });
        // The device's clock keeps running after it is set, so it may be up to 5 s past wanted but
        // never before it.
        Assert.InRange((device.Clock - wanted).TotalSeconds, 0, 5);
        Assert.False(device.DaylightSaving);
    }

    // An S19 file of exactly length bytes: records of 16 bytes from address 0, then blank lines.
    internal static string S19File(int records, int length)
    {
        StringBuilder s = new StringBuilder("S00600004844521B\n");
        for (int r = 0; r < records; r++)
        {
            // Each record holds a count of 19 (two address bytes, 16 data bytes and the checksum),
            // the address r × 16 high byte first (r = 39 gives 0x02, 0x70), and data bytes r + i.
            // The last byte is the ones' complement of the low byte of the sum of those 19 bytes.
            byte[] record = new byte[] { 19, (byte)(r * 16 >> 8), (byte)(r * 16) }.Concat(Enumerable.Range(0, 16).Select(i => (byte)(r + i))).ToArray();
            s.Append("S1").Append(BitConverter.ToString(record).Replace("-", ""))
                .AppendFormat("{0:X2}\n", (byte)~record.Aggregate(0, (a, b) => a + b));
        }
        // Every S1 line is 43 characters. Four records give 17 + 172 + 11 = 200 characters, which
        // length 0 leaves unpadded; 40 records give 1748, padded to 2000 with newlines.
        s.Append("S9030000FC\n");
        string path = Path.GetTempFileName();
        File.WriteAllText(path, s.ToString().PadRight(length, '\n'));
        return path;
    }

    /// <summary>
    /// Reads through the asynchronous reader and waits up to 10 s. A successful read must also hold
    /// data at address 15. Returns the error, or null on success.
    /// </summary>
    static Exception ReadFirmware(string path)
    {
        FirmwareUpgradeFileReader reader = new FirmwareUpgradeFileReader();
        RunWorkerCompletedEventArgs done = null;
        ManualResetEventSlim finished = new ManualResetEventSlim();
        reader.RunWorkerCompleted += (s, e) => { done = e; finished.Set(); };
        reader.ReadFile(path);
        Assert.True(finished.Wait(10000));
        // The last data byte of the first S1 record (15) is read.
        Assert.True(done.Error != null || ((FirmwareUpgradeFile)done.Result).IsData(15, 1));
        return done.Error;
    }

    [Fact]
    public void FirmwareFileIsReadAndBadOnesRefused()
    {
        // Four well-formed records, unpadded.
        Assert.Null(ReadFirmware(S19File(4, 0)));
        string bad = Path.GetTempFileName();
        // ZZ sits where the first data byte belongs and must give FormatException. Text with no
        // records at all must give InvalidDataException.
        File.WriteAllText(bad, "S1130000ZZ0102030405060708090A0B0C0D0E0FEC\n");
        Assert.IsType<FormatException>(ReadFirmware(bad));
        File.WriteAllText(bad, "this is not a firmware file\n");
        Assert.IsType<InvalidDataException>(ReadFirmware(bad));
    }

    [Fact]
    public void FirmwareIsUpgradedThroughTheWizard()
    {
        // 2000 bytes: the last data packet is followed by an empty one.
        string file = S19File(40, 2000);
        // The wizard runs modally on the UI thread. The first step puts the file in the first text
        // box Find reaches and presses Next. The second step waits for a Finish button to appear;
        // after that the drive ends and closes the form.
        UiDriver.OnUi(() =>
        {
            ProgramDeviceFirmwareForm form = new ProgramDeviceFirmwareForm();
            UiDriver.Drive(form, f => f.ShowDialog(),
                UiDriver.Step(() => true, () =>
                {
                    UiDriver.Find<TextBox>(form, c => true).Text = file;
                    UiDriver.Find<Button>(form, b => b.Text == "&Next").PerformClick();
                }),
                UiDriver.Step(() => UiDriver.Find<Button>(form, b => b.Text == "Finish") != null, () => { }));
        });
        // The device must have received exactly the file's bytes and must have left bootloader
        // mode afterwards.
        Assert.Equal(File.ReadAllBytes(file), device.UpgradeReceived);
        Assert.False(device.BootloaderMode);
    }
}

// The uploaded session shown on screen, in print preview and as a PDF.
public class ReportTests : IClassFixture<ReportTests.Upload>
{
    /// <summary>
    /// xUnit builds this fixture once for the ReportTests class and disposes it afterwards, so the
    /// device is started and the session uploaded only once for all its tests. Its own AppTests
    /// instance supplies the device and later stops it.
    /// </summary>
    public class Upload : IDisposable
    {
        readonly AppTests device = new AppTests();
        /// <summary>
        /// Field initializers run before the constructor body, so the device is already running
        /// when the upload starts.
        /// </summary>
        internal readonly DeviceUploadWorker Worker = AppTests.Run(new DeviceUploadWorker());

        // The tests' UI thread takes its Windows Forms context first: the report's graph windows,
        // made on the test's thread, would take it otherwise.
        public Upload()
        {
            UiDriver.OnUi(() => { });
        }

        /// <summary>
        /// A new document on every call. It is built from the fixture's upload results, a resource
        /// provider over the app's resources, fixed patient details and a blank 60×20 bitmap.
        /// </summary>
        public ExamPrintDocument Document()
        {
            return new ExamPrintDocument(Worker.Exam, Worker.PredictedList, Worker.Settings,
                new LocalisedResourceProvider(MicroSpirometerApp.Properties.Resources.ResourceManager),
                new PatientUserInput("P-17", "Smith", "Ann"), new Bitmap(60, 20));
        }

        public void Dispose()
        {
            device.Dispose();
        }
    }

    readonly Upload upload;

    public ReportTests(Upload upload)
    {
        this.upload = upload;
    }

    [Fact]
    public void ResultsAreShownOnScreen()
    {
        ResultsPanel panel = null;
        // The panel is built and filled on the UI thread; the asserts read it afterwards from the
        // test thread.
        UiDriver.OnUi(() =>
        {
            panel = new ResultsPanel();
            panel.ShowOldResults(upload.Worker.PredictedList, upload.Worker.Exam);
        });
        ListView table = UiDriver.Find<ListView>(panel, c => true);
        Assert.Equal(new[] { "Base", "Base", "Base", "Base", "Pred" }, table.Items.Cast<ListViewItem>().Select(i => i.Text));
        // Commas are replaced so the comparison also holds under cultures that write a decimal
        // comma.
        Assert.Equal("3.41 L", table.Items[0].SubItems[1].Text.Replace(',', '.'));
        Assert.Equal("3.85 L", table.Items[4].SubItems[1].Text.Replace(',', '.'));
        Assert.Equal(2, panel.Controls.OfType<TableLayoutPanel>().Single().Controls.Count);
        Assert.NotNull(UiDriver.Find<Label>(panel, l => l.Text == "Interpretation: Normal spirometry (ATS/ERS 2005)"));
        // The flow-volume trace ends at the test's FVC.
        Assert.Equal(4.41f, UiDriver.Find<GraphControl>(panel, c => true).Waveforms[0].Points.Last().X, 3);
    }

    [Fact]
    public void ReportIsPreviewed()
    {
        ExamPrintDocument document = upload.Document();
        // Passes the firmware string with its NUL padding, in the same form the check worker reads
        // it.
        document.SetDeviceData("MI0012345", "MICRO I V2.03\0\0");
        // The preview controller renders pages into images, so no printer is needed and the pages
        // can be counted.
        PreviewPrintController preview = new PreviewPrintController();
        document.PrintController = preview;
        document.Print();
        Assert.NotEmpty(preview.GetPreviewPageInfo());
    }

    [Fact]
    public void ReportIsWrittenAsPdf()
    {
        string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".pdf");
        // A snapshot of temporary files taken before creation. An equal snapshot afterwards shows
        // the creator left none of its own behind.
        string[] temporary = Directory.GetFiles(Path.GetTempPath(), "tmp*.tmp");
        new PdfPrintDocumentCreator().Create(file, upload.Document(), false);
        Assert.Equal(temporary, Directory.GetFiles(Path.GetTempPath(), "tmp*.tmp"));
        PdfPage page = PdfReader.Open(file, PdfDocumentOpenMode.Import).Pages.Cast<PdfPage>().Single();
        // The page's bitmap is drawn over the whole page, whatever resolution its file carries.
        string content = Encoding.ASCII.GetString(page.Contents.Elements.GetDictionary(0).Stream.UnfilteredValue);
        // Invariant culture keeps a decimal point in the expected numbers.
        Assert.Contains(string.Format(CultureInfo.InvariantCulture, "q {0} 0 0 {1} 0 0 cm /I0 Do", page.Width.Point, page.Height.Point), content);
    }

    // Parameters that the device's test record does not hold (FEV6) get no summary row, whether
    // the device shows them or the summary is not the device's.
    [Fact]
    public void ReportLeavesOutParametersTheDeviceDoesNotRecord()
    {
        // Both the fixture's settings and Settings.Default are shared by the other tests of the
        // class, so both are restored in finally. The test passes when both previews print at
        // least one page without throwing.
        upload.Worker.Settings.DisplayParamFlags[(int)SpirometryParameter.FEV6] = true;
        try
        {
            ReportIsPreviewed();
            Settings.Default.ReportSumResultsLikeDevice = false;
            ReportIsPreviewed();
        }
        finally
        {
            upload.Worker.Settings.DisplayParamFlags[(int)SpirometryParameter.FEV6] = false;
            Settings.Default.ReportSumResultsLikeDevice = true;
        }
    }
}

// Runs a form and drives it from UI timer ticks, as a user would: each step acts once it is ready,
// also from within a nested dialog's loop.
static class UiDriver
{
    /// <summary>
    /// A step acts once Ready returns true; until then Ready is polled on each tick.
    /// </summary>
    internal class StepDef
    {
        public Func<bool> Ready;
        public Action Act;
    }

    internal static StepDef Step(Func<bool> ready, Action act)
    {
        return new StepDef { Ready = ready, Act = act };
    }

    internal static void Drive(Form form, Action<Form> show, params StepDef[] steps)
    {
        int next = 0;
        // After this deadline the drive stops waiting, closes everything, and the step-count
        // assert below fails.
        DateTime end = DateTime.Now.AddSeconds(60);
        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
        timer.Tick += delegate
        {
            // The step runs outside the tick: a timer does not tick again while its handler runs.
            if (next < steps.Length && steps[next].Ready())
                form.BeginInvoke(steps[next++].Act);
            else if (next == steps.Length || DateTime.Now > end)
            {
                timer.Stop();
                // Modal dialogs other than form are closed newest first, so each nested loop ends
                // before the one beneath it.
                foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f != form).Reverse().ToList())
                    open.Close();
                // A shown form is closed, which ends its ShowDialog or Application.Run. If the
                // form is not visible and not disposed, the thread's message loop is ended with
                // ExitThread instead.
                if (form.Visible)
                    form.Close();
                else if (!form.IsDisposed)
                    Application.ExitThread();
            }
        };
        timer.Start();
        // show blocks in the form's message loop, where the timer ticks, and returns once the tick
        // handler has closed the form.
        show(form);
        timer.Dispose();
        // Fails if the deadline passed before every step had acted.
        Assert.Equal(steps.Length, next);
    }

    /// <summary>
    /// Work queued for the single UI thread, which runs it in order.
    /// </summary>
    static readonly BlockingCollection<Action> uiWork = new BlockingCollection<Action>();

    // Runs a test on the one UI thread of the test run, with that thread's Windows Forms context,
    // as the program runs on its UI thread: Mono posts every such context's work to the first
    // thread that used one, so the tests share one.
    internal static void OnUi(Action test)
    {
        if (uiWork.Count == 0 && ui == null)
        {
            // A background thread, so it does not keep the test process alive after the run.
            ui = new Thread(() => { foreach (Action work in uiWork.GetConsumingEnumerable()) work(); }) { IsBackground = true };
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
        }
        ExceptionDispatchInfo failure = null;
        ManualResetEventSlim done = new ManualResetEventSlim();
        uiWork.Add(() =>
        {
            try
            {
                // Each piece of work installs a fresh Windows Forms context before running.
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                test();
            }
            catch (Exception e)
            {
                // Captured so the failure is rethrown on the calling test's thread with its
                // original stack, where xUnit reports it.
                failure = ExceptionDispatchInfo.Capture(e);
            }
            done.Set();
        });
        Assert.True(done.Wait(120000), "the UI thread did not finish the test");
        if (failure != null)
            failure.Throw();
    }

    static Thread ui;

    /// <summary>
    /// Depth first: each child is tested, then searched inside, before its next sibling. The first
    /// match in that order is returned, or null if none matches.
    /// </summary>
    internal static T Find<T>(Control parent, Func<T, bool> match) where T : Control
    {
        foreach (Control c in parent.Controls)
        {
            T found = (c as T) != null && match((T)c) ? (T)c : Find(c, match);
            if (found != null)
                return found;
        }
        return null;
    }

    internal static Form Dialog(Func<Form, bool> match)
    {
        // The last matching visible form in OpenForms, which lists forms in the order they were
        // opened.
        return Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && match(f));
    }
}
