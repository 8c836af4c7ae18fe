/*
 * Each test runs inside App.Run and builds an App around FormMain, on the serial device named by
 * App.Device. It fires the form's handlers by name through Click, Key and Call. Where the device's
 * answer arrives later, Pump spins the message loop until a condition holds. The checks look at
 * controls, at the shared Program.PortInf, and at the SerialPort the form wraps. Several tests end
 * by asserting that App.Boxes, the message boxes shown, is empty.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Terminal.Tests
{
    /// <summary>
    /// The port, the command box, the status bar lamps, the tray and Update, on the device,
    /// modem-line, user32 and updater stand-ins.
    /// </summary>
    public class SerialTests
    {
        [Fact]
        public void RefreshListsTheDeviceAndSelectsTheLastPort()
        {
            App.Run(() =>
            {
                using (App app = new App())
                {
                    ToolStripComboBox ports = app.Get<ToolStripComboBox>("portstoolStripComboBox");
                    // The list is emptied first, so only the F5 refresh can bring the device back
                    // into it.
                    ports.Items.Clear();
                    app.Key("FormMain_KeyUp", Keys.F5);
                    Assert.Contains(App.Device, ports.Items.Cast<string>());
                    // The selected text must equal the final item in the list, whatever that
                    // item's index.
                    Assert.Equal(ports.Items[ports.Items.Count - 1], ports.Text);
                }
            });
        }

        [Fact]
        public void OpenAndCloseSwitchTheUiAndTheCommandButtons()
        {
            App.Run(() =>
            {
                using (App app = new App())
                {
                    ToolStrip commands = app.Form.commandstoolStrip;
                    // The new-command click takes the text handed to AnswerCommand, so ATI becomes
                    // a button at index 2, after the strip's two fixed items.
                    app.AnswerCommand("ATI");
                    app.Click("newtoolStripButton");
                    // Command buttons stay disabled while no port is open.
                    Assert.False(commands.Items[2].Enabled);

                    app.Open();
                    Assert.Equal("Close", app.Get<ToolStripButton>("opentoolStripButton1").Text);
                    Assert.True(commands.Items[2].Enabled);
                    Assert.True(app.Get<Button>("sendbutton").Enabled);
                    // The port list is locked while a port is open, so the selection cannot change
                    // under the open port.
                    Assert.False(app.Get<ToolStripComboBox>("portstoolStripComboBox").Enabled);
                    // Opening copies the selected port name into the shared PortInf.Name.
                    Assert.Equal(App.Device, Program.PortInf.Name);

                    // F6 in the form's key handler closes the port and undoes every UI change the
                    // open made.
                    app.Key("FormMain_KeyUp", Keys.F6);
                    Assert.False(Program.PortInf.Connected);
                    Assert.Equal("Open", app.Get<ToolStripButton>("opentoolStripButton1").Text);
                    Assert.False(commands.Items[2].Enabled);
                    Assert.False(app.Get<Button>("sendbutton").Enabled);
                    Assert.Empty(app.Boxes);

                    // Made with a SerialPort alone, it opens the port that SerialPort names.
                    jSerialPort named = new jSerialPort(new System.IO.Ports.SerialPort(App.Device), null);
                    // _port is the SerialPort the wrapper holds; it is closed again straight away
                    // so the device is not left open.
                    Assert.True(named._port.IsOpen);
                    named.ClosePort();
                }
            });
        }

        [Fact]
        public void APortThatCannotOpenShowsAnErrorAndStaysClosed()
        {
            App.Run(() =>
            {
                using (App app = new App())
                {
                    ToolStripComboBox ports = app.Get<ToolStripComboBox>("portstoolStripComboBox");
                    // A port name with no device behind it makes the open fail inside the click
                    // handler. The failure is reported in a single message box, not thrown out of
                    // the test.
                    ports.Items.Add("/dev/ttyS_missing");
                    ports.Text = "/dev/ttyS_missing";
                    app.Click("opentoolStripButton1");
                    Assert.False(Program.PortInf.Connected);
                    Assert.Single(app.Boxes);
                    Assert.Equal("Open", app.Get<ToolStripButton>("opentoolStripButton1").Text);
                }
            });
        }

        [Fact]
        public void SentLineShowsInBlueAndTheLoopbackAnswerIsReceived()
        {
            App.Run(() =>
            {
                using (App app = new App())
                {
                    app.Open();
                    app.Send("AT");
                    // Two rows are expected: the line as sent, and the same text coming back from
                    // the device. Pump waits because the answer is read after Send returns.
                    app.Pump(() => app.Grid.Rows.Count == 2);
                    Assert.Equal(new[] { "AT", "AT" }, app.Rows());
                    // Only row 0, the sent line, is checked for blue; the answer row keeps its
                    // default colour.
                    Assert.Equal(Color.Blue, app.Grid.Rows[0].DefaultCellStyle.ForeColor);
                    // The sent text is also placed at the top of the command history.
                    Assert.Equal("AT", app.Get<ComboBox>("cmdComboBox").Items[0]);
                    Assert.Empty(app.Boxes);
                }
            });
        }

        [Fact]
        public void ReceivedTextIsSplitOnEolMarkedAndTrimmed()
        {
            App.Run(() =>
            {
                using (App app = new App())
                {
                    // With a two-character EOL, a piece ending in \r alone is held back until the
                    // next piece completes the \r\n, so no row appears yet.
                    app.Form.EOL = "\r\n";
                    app.Call("PortAnswerToLogView", "AB\r");
                    Assert.Empty(app.Rows());
                    app.Call("PortAnswerToLogView", "\nC\rD\nE\r\nF");
                    // A lone \r inside a line shows as <CR> and a lone \n as <CL>. The trailing F
                    // has no EOL yet, so it stays pending.
                    Assert.Equal(new[] { "AB", "C<CR>D<CL>E" }, app.Rows());

                    // With the limit lowered to 2, the \r\n completes F and then 1 is added. AB
                    // and C<CR>D<CL>E are dropped as the oldest rows, leaving F and 1.
                    GUI.FormLogViewSettings.Instance.numericUpDown1.Value = 2;
                    app.Call("PortAnswerToLogView", "\r\n1\r\n");
                    Assert.Equal(new[] { "F", "1" }, app.Rows());
                }
            });
        }

        [Fact]
        public void DownInTheCommandBoxCallsUser32()
        {
            App.Run(() =>
            {
                using (App app = new App())
                {
                    // There is no assertion: the test passes when the Down key goes through the
                    // handler and its user32 call without throwing.
                    app.Key("cmdComboBox_KeyUp", Keys.Down);
                }
            });
        }

        [Fact]
        public void StatusBarShowsThePortAndItsLampsToggleTheOpenPortsLines()
        {
            App.Run(() =>
            {
                using (App app = new App())
                {
                    app.Open();
                    System.IO.Ports.SerialPort port = app.Get<jSerialPort>("jsp")._port;
                    // A click on the DTR lamp flips both the shared flag and DtrEnable on the open
                    // port.
                    app.Click("toolStripStatusLabelDTR");
                    Assert.False(Program.PortInf.var_DTR);
                    Assert.False(port.DtrEnable);
                    // The status text is the name, rate, data bits, parity and stop bits joined by
                    // a comma and a space; StopBits.One shows as 1.
                    Assert.Equal(App.Device + ", 9600, 8, None, 1", app.Get<ToolStripStatusLabel>("toolStripStatusLabelcomsettings").Text);
                    Bitmap lamp = (Bitmap)app.Get<ToolStripStatusLabel>("toolStripStatusLabelDTR").Image;
                    // The pixel at (8, 8) must be strongly red with little green, which is the
                    // lamp's look once DTR is off.
                    Assert.True(lamp.GetPixel(8, 8).R > 200 && lamp.GetPixel(8, 8).G < 50);

                    // RTS starts true, so the first click turns it off on the port and the second
                    // turns it back on.
                    app.Click("toolStripStatusLabelRTS");
                    Assert.False(port.RtsEnable);
                    app.Click("toolStripStatusLabelRTS");
                    Assert.True(port.RtsEnable);

                    app.Click("statusbarToolStripMenuItem");
                    Assert.False(app.Get<StatusStrip>("statusBarStrip").Visible);
                    // Hiding the status bar through the menu raises no message box.
                    Assert.Empty(app.Boxes);
                }
            });
        }

        [Fact]
        public void MinimizeToTrayHidesTheWindowAndTheTrayBringsItBackAndExits()
        {
            App.Run(() =>
            {
                using (App app = new App())
                {
                    NotifyIcon tray = app.Get<NotifyIcon>("SystrayIcon");
                    app.Form.WindowState = FormWindowState.Minimized;
                    app.Pump();
                    // With the systray option off, minimizing leaves the form visible and the tray
                    // icon hidden.
                    Assert.True(app.Form.Visible);
                    Assert.False(tray.Visible);

                    app.Form.WindowState = FormWindowState.Normal;
                    // The restore must be processed before the option changes and the window is
                    // minimized again.
                    app.Pump(() => app.Form.WindowState == FormWindowState.Normal);
                    // The option is taken from the settings dialog's checkbox through its static
                    // Instance, so setting it here takes effect on the next minimize.
                    GUI.FormProgramSettings.Instance.minimizetosystraycheckBox.Checked = true;
                    app.Form.WindowState = FormWindowState.Minimized;
                    app.Pump(() => !app.Form.Visible);
                    Assert.False(app.Form.Visible);
                    Assert.True(tray.Visible);

                    // The tray menu's show item makes the window visible, restores the Normal
                    // state and hides the tray icon again.
                    app.Click("showHideWindowToolStripMenuItem");
                    app.Pump(() => app.Form.Visible);
                    Assert.True(app.Form.Visible);
                    Assert.Equal(FormWindowState.Normal, app.Form.WindowState);
                    Assert.False(tray.Visible);

                    // Exit in the tray menu disposes the main form.
                    app.Click("exitToolStripMenuItem");
                    Assert.True(app.Form.IsDisposed);
                    Assert.Empty(app.Boxes);
                }
            });
        }

        [Fact]
        public void UpdateStartsTheUpdaterWithTheProgramFolderAndCloses()
        {
            App.Run(() =>
            {
                // The updater's log is expected in the stubs folder, four levels above the test
                // binaries' folder.
                string stubs = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs"));
                string log = Path.Combine(stubs, "updater.log");
                // The log is deleted first, so a log seen later can only have come from this
                // click.
                File.Delete(log);
                string before = Environment.CurrentDirectory;
                // The current directory points at stubs only for this run and is put back in
                // finally, even when an assert fails.
                Environment.CurrentDirectory = stubs;
                try
                {
                    using (App app = new App())
                    {
                        app.Click("updateToolStripMenuItem1");
                        Assert.True(app.Form.IsDisposed);
                        // The updater's log can appear after the click has returned and the form
                        // is gone, so Pump polls until the file exists.
                        app.Pump(() => File.Exists(log));
                        Assert.Contains("/D=", File.ReadAllText(log));
                        Assert.Empty(app.Boxes);
                    }
                }
                finally
                {
                    Environment.CurrentDirectory = before;
                }
            });
        }
    }
}
