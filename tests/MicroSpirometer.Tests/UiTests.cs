/*
 * Drives the program's forms as a user would, through UiDriver. Each test builds a form and runs
 * it with Application.Run or ShowDialog. It passes a chain of steps, each pairing a readiness
 * check with an action such as a click, a close or a typed value. A fresh AppTests holds the
 * device connection for each test and is disposed after it. Tests that need another device state
 * dispose it early, start their own MicroIDevice and stop that in finally. Every MainForm test
 * ends with Quit, because closing the main window first asks a question.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using FenvoRo.WindowsForms;
using FenvoRo.WindowsForms.Forms;
using MicroSpirometerApp;
using MicroSpirometerApp.Controls;
using Xunit;
using Settings = MicroSpirometerApp.Properties.Settings;
using Step = UiDriver.StepDef;

// The program's windows, driven as a user drives them, with the Micro I stand-in attached.
public class UiTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new class instance for each test, so each test gets its own AppTests and
    /// Dispose runs after it.
    /// </summary>
    readonly AppTests device = new AppTests();

    public void Dispose()
    {
        device.Dispose();
    }

    /// <summary>
    /// Matches the whole Text exactly; callers treat a null result as "not shown".
    /// </summary>
    static Control Shown(Control parent, string text)
    {
        return UiDriver.Find<Control>(parent, c => c.Text == text);
    }

    static Button ButtonOf(Control parent, string text)
    {
        return UiDriver.Find<Button>(parent, b => b.Text == text);
    }

    // Answers the modal dialog that opens next (a message box, a form) by clicking a button.
    static Step Answer(string button)
    {
        // The dialog is looked up again in the action, since the readiness check and the action
        // are separate calls.
        return UiDriver.Step(() => UiDriver.Dialog(d => d.Modal && ButtonOf(d, button) != null) != null,
            () => ButtonOf(UiDriver.Dialog(d => d.Modal && ButtonOf(d, button) != null), button).PerformClick());
    }

    static Step Do(Func<bool> ready, Action act)
    {
        return UiDriver.Step(ready, act);
    }

    // The main window once the device check and the automatic upload are done.
    static Func<bool> DeviceShown(MainForm form)
    {
        // All three texts must be present at once, so the step waits until the window is visible
        // and the device data is filled in.
        return () => form.Visible && Shown(form, "MI0012345") != null && Shown(form, "V2.03") != null && Shown(form, "3") != null;
    }

    static Step[] Quit(MainForm form)
    {
        // Close raises the close question; answering "Yes" ends Application.Run so Drive can
        // return.
        return new[] { Do(() => true, () => form.Close()), Answer("Yes") };
    }

    [Fact]
    public void StartShowsTheDeviceAndClosingMinimisesToTheTray()
    {
        UiDriver.OnUi(() =>
        {
            MainForm form = new MainForm();
            bool minimised = false;
            // The first close is answered "No". The next step waits for the window to hide and
            // records whether it was also minimised, then Quit closes it for good.
            UiDriver.Drive(form, f => Application.Run(f), new[]
            {
                Do(DeviceShown(form), () => form.Close()),
                Answer("No"),
                Do(() => !form.Visible, () => minimised = form.WindowState == FormWindowState.Minimized),
            }.Concat(Quit(form)).ToArray());
            Assert.True(minimised);
        });
    }

    [Fact]
    public void DeviceRemovalAndArrivalAreFollowed()
    {
        UiDriver.OnUi(() =>
        {
            MainForm form = new MainForm();
            MicroIDevice replugged = null;
            Func<bool> status = () => Shown(form, "No device detected.") != null;
            try
            {
                UiDriver.Drive(form, f => Application.Run(f), new[]
                {
                    Do(DeviceShown(form), () => device.Dispose()),
                    Do(status, () =>
                    {
                        replugged = new MicroIDevice(Environment.GetEnvironmentVariable("MICROI_DEVICE"), AppTests.Session);
                        replugged.Start();
                    }),
                    Do(() => Shown(form, "Device Detected") != null && Shown(form, "3") != null, () => { }),
                }.Concat(Quit(form)).ToArray());
            }
            finally
            {
                // replugged stays null if the run fails before the second step, so only a started
                // device is stopped.
                if (replugged != null)
                    replugged.Stop();
            }
        });
    }

    // The device holds its best test alone: its report is still previewed.
    [Fact]
    public void ReportOfOnlyTheBestTestIsPreviewed()
    {
        string[] lines = System.IO.File.ReadAllLines(AppTests.Session);
        string session = System.IO.Path.GetTempFileName();
        // plainTest picks "test " lines whose seventh space-separated field is "0". The next line
        // drops those and any "curve" line right after one. For example, "test … 0", "curve",
        // "test … 1", "curve" keeps only the last two lines.
        Func<string, bool> plainTest = l => l.StartsWith("test ") && l.Split(' ')[6] == "0";
        System.IO.File.WriteAllLines(session, lines.Where((l, i) => !plainTest(l) && !(l.StartsWith("curve") && plainTest(lines[i - 1]))));
        // The shared device is disposed first so the filtered one can start on the same device
        // path.
        device.Dispose();
        MicroIDevice bestOnly = new MicroIDevice(Environment.GetEnvironmentVariable("MICROI_DEVICE"), session);
        bestOnly.Start();
        try
        {
            UiDriver.OnUi(() =>
            {
                MainForm form = new MainForm();
                UiDriver.Drive(form, f => Application.Run(f), new[]
                {
                    Do(() => form.Visible && Shown(form, "MI0012345") != null && Shown(form, "0") != null, () =>
                        typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(
                            UiDriver.Find<LinkLabel>(form, l => l.Text == "Print"), new object[] { new LinkLabelLinkClickedEventArgs(null) })),
                    Do(() => UiDriver.Dialog(d => d is PrintPreviewDialog) != null, () => UiDriver.Dialog(d => d is PrintPreviewDialog).Close()),
                }.Concat(Quit(form)).ToArray());
            });
        }
        finally
        {
            bestOnly.Stop();
        }
    }

    [Fact]
    public void LanguageChoiceRelocalisesAndIsSaved()
    {
        UiDriver.OnUi(() =>
        {
            MainForm form = new MainForm();
            string culture = null;
            try
            {
                UiDriver.Drive(form, f => Application.Run(f), new[]
                {
                    Do(DeviceShown(form), () =>
                    {
                        // Clicks the "Deutsch" item of the only language drop-down on the window's
                        // tool strip. The UI culture is read right after, on the same thread the
                        // click ran on.
                        UiDriver.Find<ToolStrip>(form, t => true).Items.OfType<LanguageToolStripDropDownButton>().Single()
                            .DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Deutsch").PerformClick();
                        culture = Thread.CurrentThread.CurrentUICulture.Name;
                    }),
                }.Concat(Quit(form)).ToArray());
                // Checked after Drive returns: the saved choice is "German" and the culture seen
                // after the click was "de".
                Assert.Equal("German", Settings.Default.Language);
                Assert.Equal("de", culture);
            }
            finally
            {
                // The language is put back to English and saved so the persisted choice does not
                // carry into later runs.
                Settings.Default.Language = "English";
                Settings.Default.Save();
            }
        });
    }

    [Fact]
    public void ServiceAreaNeedsThePasswordAndOpensTheTestTool()
    {
        UiDriver.OnUi(() =>
        {
            MainForm form = new MainForm();
            bool testToolOpened = false;
            // Starts with the upgrade setting off, so the final assertion shows that the service
            // form's Save turned it on.
            Settings.Default.AllowDeviceUpgrade = false;
            UiDriver.Drive(form, f => Application.Run(f), new[]
            {
                Do(DeviceShown(form), () => typeof(MainForm).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(form, new object[] { new KeyEventArgs(Keys.Control | Keys.Shift | Keys.Delete) })),
                Do(() => UiDriver.Dialog(d => d is FenvoRo.WindowsForms.Security.PasswordForm) != null, () =>
                {
                    Form password = UiDriver.Dialog(d => d is FenvoRo.WindowsForms.Security.PasswordForm);
                    // A wrong password comes first. The next step answers the message box with
                    // "OK", and the prompt is then expected again for "password".
                    UiDriver.Find<TextBox>(password, t => true).Text = "guess";
                    ButtonOf(password, "OK").PerformClick();
                }),
                Answer("OK"),
                Do(() => UiDriver.Dialog(d => d is FenvoRo.WindowsForms.Security.PasswordForm) != null, () =>
                {
                    Form password = UiDriver.Dialog(d => d is FenvoRo.WindowsForms.Security.PasswordForm);
                    UiDriver.Find<TextBox>(password, t => true).Text = "password";
                    ButtonOf(password, "OK").PerformClick();
                }),
                Do(() => UiDriver.Dialog(d => d is ServiceForm) != null, () =>
                {
                    Form service = UiDriver.Dialog(d => d is ServiceForm);
                    // The box is checked before the test tool opens. When Form1 is closed, the
                    // service form is still open and its Save stores the change.
                    UiDriver.Find<CheckBox>(service, c => c.Text == "Allow device firmware upgrade").Checked = true;
                    ButtonOf(service, "Device test tool...").PerformClick();
                }),
                Do(() => UiDriver.Dialog(d => d is Form1) != null, () => { testToolOpened = true; UiDriver.Dialog(d => d is Form1).Close(); }),
                Do(() => UiDriver.Dialog(d => d is ServiceForm) != null, () => ButtonOf(UiDriver.Dialog(d => d is ServiceForm), "Save").PerformClick()),
                Do(() => UiDriver.Dialog(d => d.Modal) == null, () => { }),
            }.Concat(Quit(form)).ToArray());
            Assert.True(testToolOpened);
            Assert.True(Settings.Default.AllowDeviceUpgrade);
        });
    }

    [Fact]
    public void AboutShowsTheProgramAndReportSettingsAreSaved()
    {
        UiDriver.OnUi(() =>
        {
            AboutForm about = new AboutForm();
            UiDriver.Drive(about, f => f.ShowDialog(),
                Do(() => Shown(about, Application.ProductName + "\nVersion " + Application.ProductVersion + "\n" + Application.CompanyName) != null, () => { }));

            SwSettingsReportForm report = new SwSettingsReportForm();
            UiDriver.Drive(report, f => f.ShowDialog(), Do(() => true, () =>
            {
                // The title box is found by its current value, which is the saved ReportTitle.
                UiDriver.Find<TextBox>(report, t => t.Text == Settings.Default.ReportTitle).Text = "Lung function";
                UiDriver.Find<CheckBox>(report, c => c.Text == "Grey scale").Checked = true;
                ButtonOf(report, "Save").PerformClick();
            }));
            Assert.Equal("Lung function", Settings.Default.ReportTitle);
            Assert.True(Settings.Default.ReportRenderGreyScale);
            // Puts all settings back to their defaults for later tests.
            Settings.Default.Reset();
        });
    }

    [Fact]
    public void TestToolTalksToTheDevice()
    {
        UiDriver.OnUi(() =>
        {
            Form1 tool = new Form1();
            TextBox output = null;
            // says finds the first multiline text box, the tool's output, once and keeps it.
            // output is also read directly in a later check, which works because earlier says
            // calls have already set it.
            Func<string, bool> says = text => (output = output ?? UiDriver.Find<TextBox>(tool, t => t.Multiline)).Text.Contains(text);
            Func<string, Step> click = name => Do(() => true, () => ButtonOf(tool, name).PerformClick());
            // Open and GetUnitId run without waiting; each later step waits for the reply to the
            // previous click. Splitting on "Sucess" into three parts means exactly two
            // occurrences, so Clear Results has added one after Set Device SN's, and the device
            // reports no tests.
            UiDriver.Drive(tool, f => f.ShowDialog(),
                click("Open"), click("GetUnitId"),
                Do(() => says("MICRO I V2.03"), () => ButtonOf(tool, "Get PCBA SN").PerformClick()),
                Do(() => says("PCB-0042"), () => ButtonOf(tool, "Set Device SN").PerformClick()),
                Do(() => UiDriver.Dialog(d => d is InputBox) != null, () =>
                {
                    ((InputBox)UiDriver.Dialog(d => d is InputBox)).Value = "MI0099999";
                    // The serial is set on the InputBox before OK so the tool sends it to the
                    // device.
                    ButtonOf(UiDriver.Dialog(d => d is InputBox), "OK").PerformClick();
                }),
                Do(() => says("Sucess"), () => ButtonOf(tool, "Comms Test").PerformClick()),
                Do(() => says("1" + Environment.NewLine), () => ButtonOf(tool, "GetRawData").PerformClick()),
                Do(() => says("9100, 25, 9070"), () => ButtonOf(tool, "RemoteBlow").PerformClick()),
                Do(() => says("RemoteBlow performed") && says("FEV1= 3.38"), () => ButtonOf(tool, "Clear Results").PerformClick()),
                Do(() => device.device.TestCount == 0 && output.Text.Split(new[] { "Sucess" }, StringSplitOptions.None).Length == 3,
                    () => ButtonOf(tool, "Bootloader").PerformClick()),
                Do(() => device.device.BootloaderMode, () => ButtonOf(tool, "Close").PerformClick()));
            // The serial typed into the input box has reached the device.
            Assert.Equal("MI0099999", device.device.DeviceSerial);
        });
    }
}
