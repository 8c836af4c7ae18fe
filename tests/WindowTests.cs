/*
 * Drives FormMain through App, then inspects its controls, the shared Program.PortInf and the
 * files App points at. The helpers list the command buttons, add log rows, add commands through
 * the new-command dialog, and check that toolbars lie inside their panels without overlapping.
 * Several tests start a second App with fresh: false to see what the first one saved. Dialog tests
 * give Answer a callback that acts on the dialog the next click opens; each callback ends by
 * closing or confirming that dialog.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Terminal.Tests
{
    /// <summary>
    /// Settings, command buttons, the log view, find, logging, toolbars and the dialogs, through
    /// FormMain and the forms it creates.
    /// </summary>
    public class WindowTests
    {
        static string[] Commands(App app)
        {
            // The strip's first two items are fixed, so Skip(2) leaves only the command buttons,
            // in strip order.
            return app.Form.commandstoolStrip.Items.Cast<ToolStripItem>().Skip(2).Select(i => i.Text).ToArray();
        }

        static void AddRows(App app, params string[] rows)
        {
            // Each string becomes one whole log row, as the row assertions in the tests below
            // show.
            foreach (string row in rows) app.Call("StrToLogView", row);
        }

        static void AssertCommandsOnTheStrip(App app)
        {
            // Placement Main means that no item has been pushed into the strip's overflow menu.
            Assert.All(app.Form.commandstoolStrip.Items.Cast<ToolStripItem>(), i => Assert.Equal(ToolStripItemPlacement.Main, i.Placement));
        }

        static void AddCommands(App app, params string[] commands)
        {
            foreach (string c in commands)
            {
                // Each command text is handed over before the click that opens the dialog, which
                // adds one button per text.
                app.AnswerCommand(c);
                app.Click("newtoolStripButton");
            }
        }

        /// <summary>
        /// Each shown strip lies inside its panel and over no other shown strip; the main menu is
        /// the top row and the COM port and Log toolbars the second, where FormMain_Shown puts them.
        /// </summary>
        static void AssertStripsOnScreen(App app)
        {
            // Only visible strips are checked, since a hidden strip's bounds say nothing about the
            // screen.
            ToolStrip[] shown = new[] { "menuStrip", "comporttoolStrip", "logtoolStrip", "commandstoolStrip" }
                .Select(n => app.Get<ToolStrip>(n)).Where(s => s.Visible).ToArray();
            foreach (ToolStrip s in shown)
            {
                Assert.True(s.Top >= 0 && s.Bottom <= s.Parent.Height && s.Left >= 0, s.Name + " " + s.Bounds + " in " + s.Parent.Size);
                // Top 0 for the menu and 24 for the toolbars places them on the first and second
                // rows. The commands strip may sit anywhere inside its panel.
                if (s != app.Form.commandstoolStrip) Assert.Equal(s is MenuStrip ? 0 : 24, s.Top);
                // Overlap is tested only between strips with the same parent, since their bounds
                // are relative to that parent.
                Assert.DoesNotContain(shown, o => o != s && o.Parent == s.Parent && o.Bounds.IntersectsWith(s.Bounds));
            }
        }

        [Fact]
        public void SettingsAndCommandsSavedOnExitAreRestoredOnTheNextStart()
        {
            App.Run(() =>
            {
                using (App app = new App())
                {
                    app.Open();
                    // The same button closes the port again, but the device stays the selected
                    // name that exit saves.
                    app.Click("opentoolStripButton1");
                    app.Form.Size = new Size(700, 520);
                    app.Click("logToolStripMenuItem");
                    app.Click("statusbarToolStripMenuItem");
                    app.Click("showHeadersToolStripMenuItem");
                    app.Click("iconsToolStripMenuItem");
                    // PortInf is changed directly, without the dialog, so exit saves these values.
                    Program.PortInf.BitsPerSecond = 19200;
                    Program.PortInf.DataBits = 7;
                    Program.PortInf.Parity = Parity.Even;
                    Program.PortInf.StopBits = StopBits.Two;
                    Program.PortInf.var_DTR = false;
                    // Dialog controls reached through Instance are saved on exit even though
                    // neither dialog was shown.
                    GUI.FormLogViewSettings.Instance.eolcomboBox.Text = "<LF>";
                    GUI.FormLogViewSettings.Instance.numericUpDown1.Value = 50;
                    GUI.FormProgramSettings.Instance.minimizetosystraycheckBox.Checked = true;
                    app.AnswerCommand("AT");
                    app.Click("newtoolStripButton");
                    app.AnswerCommand("ATI");
                    // This menu item adds ATI as a second command through the same answered
                    // dialog, giving AT and ATI.
                    app.Click("toolStripMenuItem7");
                    app.Form.Close();
                    Assert.Empty(app.Boxes);
                }
                // PortInf is static and outlives the first form, so it is put back to its
                // defaults. The second start must then take every checked value from the saved
                // files.
                Program.PortInf.BitsPerSecond = 9600;
                Program.PortInf.DataBits = 8;
                Program.PortInf.Parity = Parity.None;
                Program.PortInf.StopBits = StopBits.One;
                Program.PortInf.var_DTR = true;
                Program.PortInf.Name = "";
                // fresh: false starts over the files the first App left behind.
                using (App app = new App(fresh: false))
                {
                    Assert.Equal(new Size(700, 520), app.Form.Size);
                    Assert.Equal(App.Device, app.Get<ToolStripComboBox>("portstoolStripComboBox").Text);
                    Assert.False(app.Get<ToolStrip>("logtoolStrip").Visible);
                    Assert.True(app.Get<ToolStrip>("comporttoolStrip").Visible);
                    Assert.False(app.Get<StatusStrip>("statusBarStrip").Visible);
                    Assert.True(app.Grid.ColumnHeadersVisible);
                    // Column 0 starts hidden, so the single click made before exit leaves it
                    // visible after the restart.
                    Assert.True(app.Grid.Columns[0].Visible);
                    // Only the part after the port name is compared. When no device exists, the
                    // restored name and the whole label are empty, so the expected text is empty.
                    Assert.Equal(App.Device == "" ? "" : ", 19200, 7, Even, 2", app.Get<ToolStripStatusLabel>("toolStripStatusLabelcomsettings").Text.Substring(app.Get<ToolStripComboBox>("portstoolStripComboBox").Text.Length));
                    Assert.False(Program.PortInf.var_DTR);
                    // The saved <LF> choice is restored as an EOL of "\n".
                    Assert.Equal("\n", app.Form.EOL);
                    Assert.Equal(50, GUI.FormLogViewSettings.Instance.numericUpDown1.Value);
                    Assert.True(GUI.FormProgramSettings.Instance.minimizetosystraycheckBox.Checked);
                    Assert.Equal(new[] { "AT", "ATI" }, Commands(app));
                    // Restored command buttons start disabled, because no port is open after the
                    // restart.
                    Assert.False(app.Form.commandstoolStrip.Items[2].Enabled);
                    Assert.Empty(app.Boxes);
                }
            });
        }

        [Fact]
        public void CommandButtonsAreEditedMovedDeletedAndSendTheirText()
        {
            App.Run(() =>
            {
                using (App app = new App())
                {
                    ToolStrip strip = app.Form.commandstoolStrip;
                    AddCommands(app, "A", "B", "AT+CSQ;+CREG?;+COPS?");
                    AssertCommandsOnTheStrip(app);
                    // Opening after the commands exist, then closing and opening again, leaves all
                    // three buttons on the main strip.
                    app.Open();
                    app.Click("opentoolStripButton1");
                    app.Click("opentoolStripButton1");
                    AssertCommandsOnTheStrip(app);
                    AssertStripsOnScreen(app);
                    Assert.True(app.Get<Button>("sendbutton").Right <= app.Get<Panel>("panelBottom").Width);
                    // pick raises the mouse-up on a command button with no event arguments. That
                    // makes the button the one the context menu's edit, move and delete items act
                    // on.
                    Action<int> pick = i => app.Form.OnMouseUp(strip.Items[i], null);

                    // Index 3 is the second command, B, since items 0 and 1 are fixed.
                    pick(3);
                    app.AnswerCommand("B2");
                    app.Click("edittoolStripMenuItem");
                    Assert.Equal(new[] { "A", "B2", "AT+CSQ;+CREG?;+COPS?" }, Commands(app));

                    // Move Up swaps the picked button with the one before it. The pick follows the
                    // button, so the Move Down below moves B2 back.
                    app.Click("moveUpToolStripMenuItem");
                    Assert.Equal(new[] { "B2", "A", "AT+CSQ;+CREG?;+COPS?" }, Commands(app));
                    // Opening the menu sets the move items from the picked button's place: B2 is
                    // first, so Up is off and Down is on.
                    app.Call("commandscontextMenuStrip_Opening", null, new CancelEventArgs());
                    Assert.False(app.Get<ToolStripMenuItem>("moveUpToolStripMenuItem").Enabled);
                    Assert.True(app.Get<ToolStripMenuItem>("moveDownToolStripMenuItem").Enabled);
                    app.Click("moveDownToolStripMenuItem");
                    Assert.Equal(new[] { "A", "B2", "AT+CSQ;+CREG?;+COPS?" }, Commands(app));

                    // Index 4 is the last command, so the menu that opens next disables Move Down.
                    pick(4);
                    app.Call("commandscontextMenuStrip_Opening", null, new CancelEventArgs());
                    Assert.False(app.Get<ToolStripMenuItem>("moveDownToolStripMenuItem").Enabled);
                    app.Click("deleteCommandToolStripMenuItem");
                    Assert.Equal(new[] { "A", "B2" }, Commands(app));
                    // The menu opened again acts on no deleted command.
                    app.Call("commandscontextMenuStrip_Opening", null, new CancelEventArgs());
                    Assert.False(app.Get<ToolStripMenuItem>("deleteCommandToolStripMenuItem").Enabled);

                    // A click on the first command sends A; the sent row and the device's answer
                    // make two rows.
                    app.Call("commandstoolStrip_ItemClicked", strip, new ToolStripItemClickedEventArgs(strip.Items[2]));
                    app.Pump(() => app.Rows().Count == 2);
                    Assert.Equal(new[] { "A", "A" }, app.Rows());

                    // deleteToolStripMenuItem removes every command, not just the picked one,
                    // leaving only the two fixed items.
                    pick(2);
                    app.Click("deleteToolStripMenuItem");
                    Assert.Empty(Commands(app));
                    Assert.Equal(2, strip.Items.Count);
                    // Opening the menu with no commands left must not raise a message box.
                    app.Call("commandscontextMenuStrip_Opening", null, new CancelEventArgs());
                    Assert.Empty(app.Boxes);
                }
            });
        }

        [Fact]
        public void ANewCommandAfterADeleteGetsANameOfItsOwn()
        {
            App.Run(() =>
            {
                using (App app = new App())
                {
                    ToolStrip strip = app.Form.commandstoolStrip;
                    AddCommands(app, "cmdA", "cmdB", "cmdC");
                    app.Open();
                    // Index 2 is cmdA, so after this delete the commands are cmdB, cmdC and the
                    // new cmdD.
                    app.Form.OnMouseUp(strip.Items[2], null);
                    app.Click("deleteCommandToolStripMenuItem");
                    app.AnswerCommand("cmdD");
                    app.Click("newtoolStripButton");

                    // Index 3 must reach cmdC, not the newer cmdD: the edit dialog shows cmdC and
                    // the delete removes exactly it.
                    app.Form.OnMouseUp(strip.Items[3], null);
                    app.Call("commandscontextMenuStrip_Opening", null, new CancelEventArgs());
                    // cmdC lies between cmdB and cmdD, so both move items are enabled.
                    Assert.True(app.Get<ToolStripMenuItem>("moveUpToolStripMenuItem").Enabled);
                    Assert.True(app.Get<ToolStripMenuItem>("moveDownToolStripMenuItem").Enabled);
                    string shown = null;
                    // This answer only records the text the edit dialog opens with, then closes
                    // the dialog.
                    app.Answer(f => { shown = ((GUI.FormCMD)f).CMDtextBox.Text; f.Close(); });
                    app.Click("edittoolStripMenuItem");
                    Assert.Equal("cmdC", shown);
                    app.Click("deleteCommandToolStripMenuItem");
                    Assert.Equal(new[] { "cmdB", "cmdD" }, Commands(app));
                }
            });
        }

        [Fact]
        public void CommandSlotsEndAtTheFirstEmptyOneAndOldSlotsAreCleared()
        {
            App.Run(() =>
            {
                // With an empty settings root, every setting takes its default and only
                // commands.xml shapes the strip.
                File.WriteAllText(App.SettingsFile, "<root />");
                // Slot 3 is empty, so loading stops there, and D in slot 4 never becomes a button.
                File.WriteAllText(App.CommandsFile, "<root><commands><command1 value=\"A\" /><command2 value=\"B\" />"
                    + "<command3 value=\"\" /><command4 value=\"D\" /></commands></root>");
                using (App app = new App(fresh: false))
                {
                    Assert.Equal(new[] { "A", "B" }, Commands(app));
                    AssertCommandsOnTheStrip(app);
                    // Removing item 3 drops B from the strip, so A is the only command left to
                    // save.
                    app.Form.commandstoolStrip.Items.RemoveAt(3);
                    app.Form.Close();
                }
                // A is saved in slot 1, while slots 2 and 4 are rewritten with empty values. That
                // leaves neither the dropped B nor the skipped D to load next time.
                string saved = File.ReadAllText(App.CommandsFile);
                Assert.Contains("<command1 value=\"A\" />", saved);
                Assert.Contains("<command2 value=\"\" />", saved);
                Assert.Contains("<command4 value=\"\" />", saved);
            });
        }

        [Fact]
        public void LogViewClearAutoScrollHeadersAndColumns()
        {
            App.Run(() =>
            {
                using (App app = new App())
                {
                    AddRows(app, "one", "two");
                    // The log toolbar's button and the menu's item both clear every row.
                    app.Click("toolStripButton1");
                    Assert.Empty(app.Rows());
                    AddRows(app, "three");
                    app.Click("toolStripMenuItem2");
                    Assert.Empty(app.Rows());

                    // The auto-scroll button and menu item share one state: turning one off
                    // unchecks the other, and the reverse.
                    app.Click("toolStripButton2");
                    Assert.False(app.Get<ToolStripMenuItem>("autoScrollToolStripMenuItem").Checked);
                    app.Click("autoScrollToolStripMenuItem");
                    Assert.True(app.Get<ToolStripButton>("toolStripButton2").Checked);

                    app.Click("showHeadersToolStripMenuItem");
                    Assert.True(app.Grid.ColumnHeadersVisible);
                    app.Click("iconsToolStripMenuItem");
                    app.Click("timeStampToolStripMenuItem");
                    app.Click("textToolStripMenuItem");
                    // By default the icon column is hidden and the time stamp and text columns are
                    // shown. Each click flips one column, giving true, false, false.
                    Assert.Equal(new[] { true, false, false }, app.Grid.Columns.Cast<DataGridViewColumn>().Select(c => c.Visible));
                }
            });
        }

        [Fact]
        public void FindSearchesAsYouTypeTurnsRedOnAMissAndEscapeCloses()
        {
            App.Run(() =>
            {
                using (App app = new App())
                {
                    // Rows 0 to 2 are alpha, beta and Alpha; without match case, both spellings of
                    // alpha match.
                    AddRows(app, "alpha", "beta", "Alpha");
                    TextBox box = app.Get<TextBox>("findtextBox");
                    // A key as the window gets it: the form's key preview, then the find box.
                    Action<Keys, Keys[]> press = (down, ups) =>
                    {
                        app.Key("FormMain_KeyDown", down);
                        app.Key("findtextBox_KeyDown", down);
                        foreach (Keys up in ups) app.Key("findtextBox_KeyUp", up);
                    };
                    // Ctrl+F in the form's key preview opens the find panel.
                    app.Key("FormMain_KeyDown", Keys.Control | Keys.F);
                    Assert.True(app.Get<Panel>("findpanel").Visible);

                    // The text is set directly, and the key events that follow start the search as
                    // typing would.
                    box.Text = "zzz";
                    press(Keys.Z, new[] { Keys.Z });
                    // No row contains zzz, so the box turns red and no message box appears.
                    Assert.Equal(Color.Red, box.BackColor);
                    // A capital, Shift let go last: its release searches no further.
                    box.Text = "B";
                    press(Keys.Shift | Keys.B, new[] { Keys.B, Keys.ShiftKey });
                    Assert.Equal(SystemColors.Window, box.BackColor);
                    // B matches beta on row 1, with case ignored.
                    Assert.Equal(1, app.Grid.CurrentRow.Index);
                    box.Text = "alp";
                    press(Keys.P, new[] { Keys.P });
                    Assert.Equal(SystemColors.Window, box.BackColor);
                    // alp lands on row 0, the first alpha, although row 1 was current.
                    Assert.Equal(0, app.Grid.CurrentRow.Index);

                    app.Get<Button>("nextbutton").PerformClick();
                    // Next moves on from row 0 to the next match, Alpha on row 2.
                    Assert.Equal(2, app.Grid.CurrentRow.Index);
                    // Ctrl let go before Enter: the releases search no further.
                    press(Keys.Control | Keys.Enter, new[] { Keys.ControlKey, Keys.Enter });
                    // Ctrl+Enter moves from row 2 to row 0.
                    Assert.Equal(0, app.Grid.CurrentRow.Index);
                    app.Key("findtextBox_KeyDown", Keys.Escape);
                    app.Key("FormMain_KeyDown", Keys.Control | Keys.F);
                    // The releases of the Ctrl+F that reopened the panel must not search, so row 0
                    // stays current.
                    foreach (Keys up in new[] { Keys.F, Keys.ControlKey }) app.Key("findtextBox_KeyUp", up);
                    Assert.Equal(0, app.Grid.CurrentRow.Index);
                    press(Keys.Enter, new[] { Keys.Enter });
                    // Plain Enter moves from row 0 to the next match, row 2.
                    Assert.Equal(2, app.Grid.CurrentRow.Index);

                    app.Get<CheckBox>("matchcasecheckBox").Checked = true;
                    box.Text = "Alp";
                    press(Keys.P, new[] { Keys.P });
                    // With match case on, Alp matches only Alpha, which is already current on row
                    // 2.
                    Assert.Equal(2, app.Grid.CurrentRow.Index);

                    box.Text = "";
                    // Empty search text disables both Next and Previous.
                    Assert.False(app.Get<Button>("nextbutton").Enabled);
                    Assert.False(app.Get<Button>("previousbutton").Enabled);
                    app.Key("findtextBox_KeyDown", Keys.Escape);
                    // Escape in the find box hides the panel, and no message box was raised along
                    // the way.
                    Assert.False(app.Get<Panel>("findpanel").Visible);
                    Assert.Empty(app.Boxes);
                }
            });
        }

        [Fact]
        public void FindNextAndPreviousStartAtEitherEndAndStartOverAfterAMiss()
        {
            App.Run(() =>
            {
                using (App app = new App())
                {
                    // x matches rows 0 and 2 and skips y on row 1.
                    AddRows(app, "x1", "y", "x2");
                    app.Click("findToolStripMenuItem");
                    app.Get<TextBox>("findtextBox").Text = "x";
                    app.Get<Button>("previousbutton").PerformClick();
                    // The first Previous searches from the end and lands on row 2.
                    Assert.Equal(2, app.Grid.CurrentRow.Index);
                    app.Get<Button>("previousbutton").PerformClick();
                    Assert.Equal(0, app.Grid.CurrentRow.Index);
                    app.Get<Button>("previousbutton").PerformClick();
                    // Previous finds nothing above row 0, and the current row stays 0.
                    Assert.Equal(0, app.Grid.CurrentRow.Index);
                    app.Get<Button>("nextbutton").PerformClick();
                    Assert.Equal(2, app.Grid.CurrentRow.Index);

                    app.Get<TextBox>("findtextBox").Text = "X";
                    app.Get<CheckBox>("matchcasecheckBox").Checked = true;
                    app.Get<Button>("nextbutton").PerformClick();
                    // With match case on, X matches nothing, and a message box quotes the search
                    // text.
                    Assert.Equal(new[] { "The following specified text not found: \"X\"" }, app.Boxes);
                    app.Get<CheckBox>("matchcasecheckBox").Checked = false;
                    app.Get<Button>("nextbutton").PerformClick();
                    // After that miss the search starts over from the top, so Next finds row 0
                    // instead of moving past row 2.
                    Assert.Equal(0, app.Grid.CurrentRow.Index);

                    // A match on the last row, then the log cleared: Previous starts at its new end.
                    app.Get<Button>("nextbutton").PerformClick();
                    app.Click("toolStripButton1");
                    AddRows(app, "x3");
                    // Next found row 2 last. After the clear only row 0 exists, and Previous must
                    // start from the new last row, not from the old index 2.
                    app.Get<Button>("previousbutton").PerformClick();
                    Assert.Equal(0, app.Grid.CurrentRow.Index);
                }
            });
        }

        [Fact]
        public void DoubleClickAndEnterShowTheWholeTextOfARow()
        {
            App.Run(() =>
            {
                using (App app = new App())
                {
                    string shown = null;
                    Action<Form> read = f => { shown = ((GUI.FormView)f).textBox1.Text; f.Close(); };
                    AddRows(app, "first", "second row, all of it", "third");
                    // Cell 2 is in the text column, the third one.
                    app.Grid.CurrentCell = app.Grid.Rows[1].Cells[2];
                    app.Answer(read);
                    // A left double click, click count 2, opens the viewer on the current row's
                    // text.
                    app.Call("dataGridView1_MouseDoubleClick", app.Grid, new MouseEventArgs(MouseButtons.Left, 2, 5, 5, 0));
                    Assert.Equal("second row, all of it", shown);

                    // Enter as the window gets it: the form's key preview, the grid moving on, the key press.
                    Action<int> enter = row =>
                    {
                        app.Grid.CurrentCell = app.Grid.Rows[row].Cells[2];
                        app.Answer(read);
                        app.Key("FormMain_KeyDown", Keys.Enter);
                        App.Call(app.Grid, "ProcessDataGridViewKey", new KeyEventArgs(Keys.Enter));
                        app.Call("dataGridView1_KeyPress", app.Grid, new KeyPressEventArgs('\r'));
                    };
                    // Enter on row 1 shows that row's text, and row 1 stays current afterwards.
                    enter(1);
                    Assert.Equal("second row, all of it", shown);
                    Assert.Equal(1, app.Grid.CurrentRow.Index);
                    // Row 2 is the last row; Enter there still shows its own text.
                    enter(2);
                    Assert.Equal("third", shown);
                    Assert.Empty(app.Boxes);
                }
            });
        }

        [Fact]
        public void LoggingWritesEachNewRowWithItsVisibleColumnsUntilStopped()
        {
            App.Run(() =>
            {
                // A GUID in the name gives each run its own log file in the temp folder.
                string file = Path.Combine(Path.GetTempPath(), "terminal-" + Guid.NewGuid() + ".log");
                using (App app = new App())
                {
                    // The save dialog is answered by typing the path into its file name box and
                    // clicking its save button, both found by control name.
                    app.Answer(f =>
                    {
                        SaveFileDialog dialog = app.Get<SaveFileDialog>("logDialogSave");
                        App.Get<ComboBox>(dialog, "fileNameComboBox").Text = file;
                        App.Get<Button>(dialog, "openSaveButton").PerformClick();
                    });
                    app.Click("startLoggingToolStripMenuItem");
                    // While logging is on, the same menu item offers to stop it.
                    Assert.Equal("Stop logging", app.Get<ToolStripMenuItem>("startLoggingToolStripMenuItem").Text);
                    // The time stamp column is hidden before any row is written, so only the text
                    // column is logged.
                    app.Click("timeStampToolStripMenuItem");
                    AddRows(app, "one", "two");
                    app.Click("startLoggingToolStripMenuItem");
                    // three is added after logging stopped and must not reach the file.
                    AddRows(app, "three");
                    Assert.Equal("Start logging", app.Get<ToolStripMenuItem>("startLoggingToolStripMenuItem").Text);
                    Assert.Empty(app.Boxes);
                }
                // Each logged line is the visible text followed by a tab.
                Assert.Equal(new[] { "one\t", "two\t" }, File.ReadAllLines(file));
                File.Delete(file);
            });
        }

        [Fact]
        public void PortSettingsDialogShowsAppliesAndRestoresDefaults()
        {
            App.Run(() =>
            {
                using (App app = new App())
                {
                    app.Open();
                    string[] shown = null;
                    app.Answer(f =>
                    {
                        GUI.FormSerialPortSettings d = (GUI.FormSerialPortSettings)f;
                        // The dialog's boxes are read on opening, before anything in them changes.
                        shown = new[] { d.bitpersecondcomboBox.Text, d.databitscomboBox.Text, d.paritycomboBox.Text, d.stopbitscomboBox.Text };
                        d.bitpersecondcomboBox.Text = "19200";
                        d.databitscomboBox.Text = "7";
                        d.paritycomboBox.Text = "Even";
                        d.stopbitscomboBox.Text = "2";
                        // The dialog's handlers are called directly by name, not through clicks.
                        App.Call(d, "pictureBoxDTR_Click", d, EventArgs.Empty);
                        App.Call(d, "cancelbutton_Click", d, EventArgs.Empty);
                    });
                    app.Click("comportsettingsToolStripMenuItem");
                    Assert.Equal(new[] { "9600", "8", "None", "1" }, shown);
                    // The new rate, data bits, parity and stop bits reach both the status label
                    // and the open port.
                    Assert.Equal(App.Device + ", 19200, 7, Even, 2", app.Get<ToolStripStatusLabel>("toolStripStatusLabelcomsettings").Text);
                    SerialPort port = app.Get<jSerialPort>("jsp")._port;
                    Assert.Equal(new object[] { 19200, 7, Parity.Even, StopBits.Two }, new object[] { port.BaudRate, port.DataBits, port.Parity, port.StopBits });
                    Assert.False(port.DtrEnable);
                    // The port still exchanges data at the new settings.
                    app.Send("AT");
                    app.Pump(() => app.Rows().Count == 2);
                    Assert.Equal(new[] { "AT", "AT" }, app.Rows());

                    // The rate box emptied, then 0 typed: each key press saves, and the rate stays.
                    app.Answer(f =>
                    {
                        GUI.FormSerialPortSettings d = (GUI.FormSerialPortSettings)f;
                        d.bitpersecondcomboBox.Text = "";
                        App.Call(d, "FormSerialPort_KeyPress", d, new KeyPressEventArgs('0'));
                        d.bitpersecondcomboBox.Text = "0";
                        App.Call(d, "cancelbutton_Click", d, EventArgs.Empty);
                    });
                    app.Click("comportsettingsToolStripMenuItem");
                    Assert.Equal(19200, port.BaudRate);

                    app.Answer(f =>
                    {
                        // The defaults link is invoked with null event arguments.
                        App.Call(f, "defaultslinkLabel_LinkClicked", f, null);
                        App.Call(f, "cancelbutton_Click", f, EventArgs.Empty);
                    });
                    app.Click("comportsettingsToolStripMenuItem");
                    Assert.Equal(App.Device + ", 9600, 8, None, 1", app.Get<ToolStripStatusLabel>("toolStripStatusLabelcomsettings").Text);
                    // The defaults also switch both the DTR and RTS lines back on.
                    Assert.True(Program.PortInf.var_DTR && Program.PortInf.var_RTS);
                    Assert.Equal(new object[] { 8, Parity.None, StopBits.One }, new object[] { port.DataBits, port.Parity, port.StopBits });
                    Assert.Empty(app.Boxes);
                }
            });
        }

        [Fact]
        public void PortSettingsDialogMapsEveryParityAndStopBitsBothWays()
        {
            App.Run(() =>
            {
                // The dialog is never shown. Its Shown handler fills the boxes from PortInf, and
                // ApplySettings writes them back.
                using (GUI.FormSerialPortSettings d = new GUI.FormSerialPortSettings())
                {
                    string[] parities = { "Even", "Mark", "None", "Odd", "Space" };
                    string[] stopBits = { "1", "1.5", "2" };
                    foreach (Parity p in new[] { Parity.Even, Parity.Mark, Parity.None, Parity.Odd, Parity.Space })
                    {
                        Program.PortInf.Parity = p;
                        App.Call(d, "FormSerialPort_Shown", d, EventArgs.Empty);
                        Assert.Equal(p.ToString(), d.paritycomboBox.Text);
                        // Parity is reset to None before applying, so for every value except None
                        // itself the assert proves that ApplySettings wrote it.
                        Program.PortInf.Parity = Parity.None;
                        App.Call(d, "ApplySettings");
                        Assert.Equal(p, Program.PortInf.Parity);
                    }
                    StopBits[] values = { StopBits.One, StopBits.OnePointFive, StopBits.Two };
                    for (int i = 0; i < values.Length; i++)
                    {
                        Program.PortInf.StopBits = values[i];
                        App.Call(d, "FormSerialPort_Shown", d, EventArgs.Empty);
                        Assert.Equal(stopBits[i], d.stopbitscomboBox.Text);
                        // StopBits.None is none of the three listed values, so every case proves
                        // that the value was written.
                        Program.PortInf.StopBits = StopBits.None;
                        App.Call(d, "ApplySettings");
                        Assert.Equal(values[i], Program.PortInf.StopBits);
                    }
                    // The parity list holds exactly these five names in this order.
                    Assert.Equal(parities, d.paritycomboBox.Items.Cast<string>());
                    // PortInf is static, so its parity and stop bits are put back to their
                    // defaults once the checks are done.
                    Program.PortInf.Parity = Parity.None;
                    Program.PortInf.StopBits = StopBits.One;
                }
            });
        }

        [Fact]
        public void ToolbarsShowAndHideAndAltShowsAHiddenMenu()
        {
            App.Run(() =>
            {
                using (App app = new App())
                {
                    foreach (string item in new[] { "comportToolStripMenuItem1", "logToolStripMenuItem", "mainMenuToolStripMenuItem", "commandsToolStripMenuItem1" })
                    {
                        app.Click(item);
                        // Each item hides one of the four strips, all shown at start, leaving
                        // three visible and laid out correctly.
                        Assert.Equal(3, new[] { "menuStrip", "comporttoolStrip", "logtoolStrip", "commandstoolStrip" }.Count(n => app.Get<ToolStrip>(n).Visible));
                        AssertStripsOnScreen(app);
                        app.Click(item);
                    }
                    app.Form.Size = new Size(1000, 600);
                    foreach (string item in new[] { "comportToolStripMenuItem1", "logToolStripMenuItem", "mainMenuToolStripMenuItem" })
                        app.Click(item);
                    Assert.False(app.Get<ToolStrip>("comporttoolStrip").Visible);
                    Assert.False(app.Get<ToolStrip>("logtoolStrip").Visible);
                    Assert.False(app.Get<MenuStrip>("menuStrip").Visible);
                    // Alt, sent as Keys.Menu with the Alt modifier, brings back the hidden main
                    // menu.
                    app.Key("FormMain_KeyDown", Keys.Menu | Keys.Alt);
                    Assert.True(app.Get<MenuStrip>("menuStrip").Visible);
                    app.Click("commandsToolStripMenuItem1");
                    Assert.False(app.Form.commandstoolStrip.Visible);
                    app.Click("comportToolStripMenuItem1");
                    Assert.True(app.Get<ToolStrip>("comporttoolStrip").Visible);
                    // With the menu back and the COM port strip shown again, the layout rules
                    // still hold.
                    AssertStripsOnScreen(app);
                }
            });
        }

        [Fact]
        public void LogViewSettingsApplyEolAndMaxLinesWhenClosed()
        {
            App.Run(() =>
            {
                using (App app = new App())
                {
                    // The default EOL is a single carriage return, saved as <CR>.
                    Assert.Equal("\r", app.Form.EOL);
                    app.Answer(f =>
                    {
                        GUI.FormLogViewSettings d = (GUI.FormLogViewSettings)f;
                        d.eolcomboBox.Text = "<LF>";
                        d.numericUpDown1.Value = 2;
                        f.Close();
                    });
                    app.Click("logViewSettingsToolStripMenuItem");
                    // Closing the dialog is enough for FormMain to apply it: <LF> becomes "\n".
                    Assert.Equal("\n", app.Form.EOL);
                    app.Call("PortAnswerToLogView", "1\n2\n3\n");
                    // Three complete lines under a limit of 2 leave the last two.
                    Assert.Equal(new[] { "2", "3" }, app.Rows());
                }
            });
        }

        [Fact]
        public void AboutShowsProductDescriptionAndVersion()
        {
            App.Run(() =>
            {
                using (App app = new App())
                {
                    string[] shown = null;
                    app.Answer(f =>
                    {
                        GUI.FormAbout d = (GUI.FormAbout)f;
                        shown = new[] { d.productlabel.Text, d.Desclabel.Text, d.verlabel.Text };
                        f.Close();
                    });
                    app.Click("aboutToolStripMenuItem1");
                    // The three labels hold the product name, the description and the version, in
                    // that order.
                    Assert.Equal(new[] { "Terminal", "Serial port terminal", "1.0.0.0" }, shown);
                }
            });
        }

        [Fact]
        public void DebugLogWindowShowsEachPortAnswer()
        {
            App.Run(() =>
            {
                // debug: true makes FormMain create its log window, which it keeps in the f_loger
                // field and shows at once.
                using (App app = new App(debug: true))
                {
                    GUI.FormLoger loger = app.Get<GUI.FormLoger>("f_loger");
                    Assert.True(loger.Visible);
                    app.Open();
                    app.Send("AT");
                    ListBox lines = App.Get<ListBox>(loger, "loglistBox");
                    app.Pump(() => lines.Items.Count > 0);
                    // Each port answer is logged with a "Port:  " prefix and keeps its raw
                    // trailing \r.
                    Assert.Equal("Port:  AT\r", lines.Items[0]);
                }
            });
        }
    }
}
