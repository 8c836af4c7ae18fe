/*
 * Runs the main window of a serial terminal. Received text is buffered until the end-of-line
 * marker, stamped with the time and added to a three-column grid, and commands typed in a combo
 * box or picked from a side toolbar are sent with that marker and echoed in blue. TakeControl, the
 * callback given to jSerialPort, may be called off the UI thread, so it re-invokes itself there
 * before PortAnswerToLogView splits chunks into rows. Each added row trims the grid to the
 * configured maximum and, while file logging is on, is appended to the chosen file by the
 * RowsAdded handler. Connection state, line settings and DTR/RTS are shared through
 * Program.PortInf, and the settings forms are reached through their Instance singletons. A find
 * panel walks the grid forward or backward from a remembered row, and the command toolbar keeps
 * its new button and separator at indexes 0 and 1, with commands from index 2 on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

// For serial port communication
using System.IO.Ports;

// For form styles
using System.Runtime.InteropServices;

// Application settings file
using System.Xml.Serialization;

namespace Terminal
{
    /// <summary>
    /// Each constructed form stores itself in a static field, so Instance returns the most recently
    /// created one.
    /// </summary>
    public class FormMain : Form
    {
        //////////////////////////////////////////////////////////////////////////////////
        // For form styles
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern int SendMessage(IntPtr hWnd, int wMsg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Win32 scroll message and scroll bar code values. CB_SHOWDROPDOWN is the combo box
        /// message that cmdComboBox_KeyUp sends with wParam 1 to open the history list.
        /// </summary>
        private const int WM_SCROLL = 276;
        private const int WM_VSCROLL = 277;
        private const int SB_LINEUP = 0;
        private const int SB_LINELEFT = 0;
        private const int SB_LINEDOWN = 1;
        private const int SB_LINERIGHT = 1;
        private const int SB_PAGEUP = 2;
        private const int SB_PAGELEFT = 2;
        private const int SB_PAGEDOWN = 3;
        private const int SB_PAGERIGTH = 3;
        private const int SB_PAGETOP = 6;
        private const int SB_LEFT = 6;
        private const int SB_PAGEBOTTOM = 7;
        private const int SB_RIGHT = 7;
        private const int SB_ENDSCROLL = 8;
        public const int CB_SHOWDROPDOWN = 0x14F;
        //////////////////////////////////////////////////////////////////////////////////
        private jSerialPort jsp = null;
        /// <summary>
        /// Bound to TakeControl in the constructor; Connect builds its own delegate to the same
        /// method for jSerialPort.
        /// </summary>
        public jSerialPort.SetCallback call;
        /// <summary>
        /// These dialogs are created once with the form and reused on every ShowDialog, so what
        /// they hold survives between openings; f_about is instead made anew on each About click.
        /// </summary>
        private Terminal.GUI.FormView          f_view = new Terminal.GUI.FormView();
        private Terminal.GUI.FormCMD           f_cmd = new Terminal.GUI.FormCMD();
        /// <summary>
        /// The command button last released on with the mouse, recorded by OnMouseUp. It is reset
        /// to null when commands are deleted, and the context menu keeps its item actions disabled
        /// while it is null.
        /// </summary>
        private System.Windows.Forms.ToolStripItem curr_toolstripbutton = null;
        private Terminal.GUI.FormAbout         f_about = null;
        private Terminal.GUI.FormSerialPortSettings f_serialPort = new Terminal.GUI.FormSerialPortSettings();
        private Terminal.GUI.FormProgramSettings f_options = new Terminal.GUI.FormProgramSettings();
        private Terminal.GUI.FormLogViewSettings f_logview = new Terminal.GUI.FormLogViewSettings();
        /// <summary>
        /// Created only in FormMain_Load when a /debug argument is given; Log writes to it only
        /// while debug is true.
        /// </summary>
        private Terminal.GUI.FormLoger f_loger = null;
        /// <summary>
        /// LoadOptions runs in FormMain_Load and SaveOptions in FormMain_FormClosing.
        /// </summary>
        LoadAndSave loadSave = new LoadAndSave();
        /// <summary>
        /// Replaced on each click of the logging menu item; while logging_to_file is true, its
        /// FileName is the file that StringToFile appends to.
        /// </summary>
        private SaveFileDialog logDialogSave = null;
        /// <summary>
        /// Only Maximized has an effect: FormMain_Shown copies it to WindowState.
        /// </summary>
        public     FormWindowState FormMainState = FormWindowState.Normal;
        private static FormMain instance;
        /// <summary>
        /// Received text that follows the last EOL, held until a later chunk completes the line.
        /// </summary>
        private string last_string = "";
        public string EOL = ""; // End of line WIN - "\r\n", Unix - "\n"
        /// <summary>
        /// Row of the last find match. -1 means the next search starts at the top for Next or at
        /// the bottom for Prev.
        /// </summary>
        private int current_find_line = -1;
        /// <summary>
        /// Set by FormMain_KeyDown before the focused control sees the key: the row that was
        /// current when Enter went down (the grid then moves on), and whether the last key went
        /// down with Ctrl.
        /// </summary>
        private int enter_key_row = -1;
        private bool key_down_with_ctrl = false;
        /// <summary>
        /// Turned on in FormMain_Load when any command-line argument equals /debug, ignoring case.
        /// </summary>
        public bool debug = false;
        /// <summary>
        /// Set only after a file has been chosen in the save dialog; LoggingToFile checks it for
        /// every added row.
        /// </summary>
        private bool logging_to_file = false;

        public FormMain()
        {
            // Stored before InitializeComponent, so Instance already returns this form while the
            // controls are being built.
            instance = this;
            
            InitializeComponent();
            
            call = new jSerialPort.SetCallback(this.TakeControl);
        }

        public static FormMain Instance
        {
            get
            {
                return FormMain.instance;
            }
        }

        
        /// <summary>
        /// Entry point for received port data. Off the UI thread it calls itself again through
        /// Invoke, which blocks the calling thread until the UI thread has handled the chunk. If
        /// the invoke throws, for example because the form is going away, only the exception
        /// message is shown.
        /// </summary>
        public void TakeControl(jSerialPort modcall)
        {
            if (this.InvokeRequired)
            {
                try
                {
                    jSerialPort.SetCallback d = new jSerialPort.SetCallback(TakeControl);
                    this.Invoke(d, new object[] { modcall });
                }
                catch (Exception e)
                {
                    // If exit while thread is delegated
                    MessageError(e.Message);
                }
            }
            else
            {
                // Enter point from SerialPort 
                Log("Port:  " + modcall.PortAnswer);
                // PortAnswer is read here on the UI thread and passed through the line splitter,
                // which adds one row per complete line.
                PortAnswerToLogView(modcall.PortAnswer);
            }
        }

        /// <summary>
        /// Writes nothing unless debug is on, and relies on f_loger, which FormMain_Load creates
        /// under the same condition.
        /// </summary>
        public void Log(string str)
        {
            if (debug)
            {
                f_loger.WriteToLog(str);
            }
        }

        /// <summary>
        /// Splits buffered received text into complete lines. The previous leftover is put in front
        /// of the new chunk, each piece up to an EOL becomes a row through StrToLogView, and the
        /// tail is kept. Example with EOL "\r\n": leftover "AB" plus chunk "C\r\nDE" gives
        /// "ABC\r\nDE". The marker is found at 3, "ABC" is shown, 3 + 2 = 5 characters are removed,
        /// and "DE" waits for the next chunk.
        /// </summary>
        private void PortAnswerToLogView(string str)
        {
            last_string += str;
            str = last_string;
            last_string = "";
            
            int ln_position = str.IndexOf(this.EOL);

            while ( ln_position != -1)
            {
                string OneLine = str.Substring(0, ln_position);
                // The marker's full length is removed along with the line, so a two-character
                // "\r\n" leaves neither character at the front of the rest.
                str = str.Remove(0, (ln_position+(this.EOL.Length)));
                StrToLogView(OneLine);
                ln_position = str.IndexOf(this.EOL);
            }

            // Whatever follows the last marker, possibly nothing, is carried over to the next
            // call.
            last_string = str;
        }

        /// <summary>
        /// Builds a row for one received line: an empty icon cell, a green timestamp, and the text
        /// with carriage returns and line feeds shown as the literal tags used below, passed
        /// through EncodingStr. The EOL marker is already gone, so only stray control characters
        /// remain; for example "OK\r" under an EOL of "\n" shows as "OK&lt;CR&gt;". Each row is
        /// added, then the grid is trimmed and auto-scrolled.
        /// </summary>
        private void StrToLogView(string str)
        {
            DataGridViewRow new_row = new DataGridViewRow();
            
            DataGridViewImageCell image = new DataGridViewImageCell();
            DataGridViewTextBoxCell time = new DataGridViewTextBoxCell();
            DataGridViewTextBoxCell text = new DataGridViewTextBoxCell();

            new_row.Height = dataGridView1.RowTemplate.Height;
            new_row.Cells.Add(image);
            // Current date/time in the current culture, then a comma and the milliseconds of the
            // same reading in three digits, for example "...12:30:05,047".
            DateTime now = DateTime.Now;
            time.Value = now + "," + now.Millisecond.ToString("000");
            time.Style.ForeColor = Color.Green;
            new_row.Cells.Add(time);

            // Replace all <CR> to string "<CR>"
            if (str.IndexOf('\r') != -1)
            {
                str = str.Replace("\r", "<CR>");
            }

            // Replace all <LF> to string "<CL>"
            if (str.IndexOf('\n') != -1)
            {
                str = str.Replace("\n", "<CL>");
            }
            text.Value = EncodingStr(str);
            new_row.Cells.Add(text);

            // Rows.Add raises RowsAdded synchronously, so the row is written to the log file, when
            // logging is on, before the trim below can remove old rows.
            dataGridView1.Rows.Add(new_row);
            DeleteLinesOverMaxLinesCout();
            scrollDown();

            return;
        }


        /// <summary>
        /// Removes rows from the top until the count equals the maximum set in the log view
        /// settings. Example: with a maximum of 1000 and 1003 rows, count is 3. Row 0 is removed
        /// three times, leaving the newest 1000. At or under the maximum, nothing happens.
        /// </summary>
        public void DeleteLinesOverMaxLinesCout()
        {
            if (dataGridView1.Rows.Count > Terminal.GUI.FormLogViewSettings.Instance.numericUpDown1.Value)
            {
                int count = dataGridView1.Rows.Count - (int)Terminal.GUI.FormLogViewSettings.Instance.numericUpDown1.Value;
                for (int i = 0; i < count; i++)
                {
                    // Each pass removes the current top row; i-- and count-- together keep i at 0,
                    // so the loop runs exactly count times.
                    dataGridView1.Rows.RemoveAt(i);
                    i--;
                    count--;
                }
            }
        }

        /// <summary>
        /// Row for a sent command, with the whole row drawn in the given colour (blue from
        /// SendCMD). Unlike the one-argument overload, it does no CR/LF tagging, no EncodingStr and
        /// no scrolling; SendCMD scrolls after calling it.
        /// </summary>
        private void StrToLogView(string str, Color col)
        {
            DataGridViewRow new_row = new DataGridViewRow();

            DataGridViewImageCell image = new DataGridViewImageCell();
            DataGridViewTextBoxCell time = new DataGridViewTextBoxCell();
            DataGridViewTextBoxCell text = new DataGridViewTextBoxCell();

            new_row.Height = dataGridView1.RowTemplate.Height;
            new_row.DefaultCellStyle.ForeColor = col;
            new_row.Cells.Add(image);
            DateTime now = DateTime.Now;
            time.Value = now + "," + now.Millisecond.ToString("000");
            time.Style.ForeColor = Color.Green;
            new_row.Cells.Add(time);

            text.Value = str;
            new_row.Cells.Add(text);

            dataGridView1.Rows.Add(new_row);

            DeleteLinesOverMaxLinesCout();
            return;
        }

        /// <summary>
        /// Acts only when auto-scroll is checked and the grid reports a displayed row (-1 means
        /// none, as on an empty grid). Setting the first displayed row to the last index brings the
        /// newest row into view.
        /// </summary>
        private void scrollDown() 
        {
            if ((autoScrollToolStripMenuItem.Checked) && (dataGridView1.FirstDisplayedScrollingRowIndex != -1))
            {
                dataGridView1.FirstDisplayedScrollingRowIndex = (dataGridView1.RowCount - 1);
            }
        }

        // Windows form main menu buttons
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Closing goes through FormMain_FormClosing, which saves the options and closes an
            // open port.
            Close();
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A new About form each time, filled from the assembly's product, description and
            // version attributes.
            f_about = new Terminal.GUI.FormAbout();
            f_about.productlabel.Text = ProductName;
            f_about.Desclabel.Text = Description;
            f_about.verlabel.Text = Version.ToString();
            f_about.ShowDialog();
        }

        // Refresh button handler
        private void refreshtoolStripButton2_Click(object sender, EventArgs e)
        {
            refreshPorts();
        }

        /// <summary>
        /// Refills the port list from SerialPort.GetPortNames and selects the last name returned.
        /// With no ports, nothing is selected here.
        /// </summary>
        private void refreshPorts()
        {
            portstoolStripComboBox.Items.Clear();
            string[] ports = SerialPort.GetPortNames();
            foreach (string port in ports)
            {               
                portstoolStripComboBox.Items.Add(port);
            }

            if (portstoolStripComboBox.Items.Count > 0)
            {
                portstoolStripComboBox.Text = portstoolStripComboBox.Items[(portstoolStripComboBox.Items.Count - 1)].ToString();
            }
        }
        
        // Open port button handler
        private void opentoolStripButton1_Click(object sender, EventArgs e)
        {
            // The shared connection flag decides the toggle, so this one button, and F6 through
            // FormMain_KeyUp, both opens and closes.
            if (!Program.PortInf.Connected)
            {
                Connect();
            }
            else
            {
                Disconnect();
            }
        }

        /// <summary>
        /// Starts at index 2, so the new-command button and its separator stay usable; only saved
        /// command buttons follow the connection state.
        /// </summary>
        private void EnableDisabeCommandsButtons(Boolean enable)
        {
            for (int i = 2; i < commandstoolStrip.Items.Count; i++)
            {
                commandstoolStrip.Items[i].Enabled = enable;
            }
        }

        /// <summary>
        /// Creates the port wrapper for the name shown in the port list, with TakeControl as its
        /// callback, then switches the UI to the connected state. If the constructor throws, none
        /// of the UI changes happen, the error is shown and false is returned.
        /// </summary>
        public Boolean Connect()
        {
            try
            {
                jsp = new jSerialPort(new System.IO.Ports.SerialPort(), this.portstoolStripComboBox.Text, new jSerialPort.SetCallback(this.TakeControl));
                Program.PortInf.Name = this.portstoolStripComboBox.Text;
                EnableDisabeCommandsButtons(true);
                opentoolStripButton1.Text = Terminal.Properties.Resources.PortButtonNameClose;
                opentoolStripButton1.Image = global::Terminal.Properties.Resources.close_button1;
                sendbutton.Enabled = true;
                portstoolStripComboBox.Enabled = false;
                refreshtoolStripButton2.Enabled = false;
                cmdComboBox.Focus();
				// Set last, so the shared flag turns on only after every step above has succeeded.
				Program.PortInf.Connected = true;

                return true;
            }
            catch (Exception ex)
            {
                MessageError(ex.Message);
            }
            return false;
        }

        /// <summary>
        /// Clears the shared flag and restores the disconnected UI before closing the port;
        /// Application.DoEvents lets pending window messages run first. An exception from ClosePort
        /// is only shown, and the UI stays disconnected.
        /// </summary>
        public void Disconnect()
        {
            try
            {
                Program.PortInf.Connected = false;
                EnableDisabeCommandsButtons(false);
                opentoolStripButton1.Text = Terminal.Properties.Resources.PortButtonNameOpen;
                opentoolStripButton1.Image = global::Terminal.Properties.Resources.open3;
                sendbutton.Enabled = false;
                portstoolStripComboBox.Enabled = true;
                refreshtoolStripButton2.Enabled = true;
                Application.DoEvents();
                jsp.ClosePort();
            }
            catch (Exception ex)
            {
                MessageError(ex.Message);
            }
        }

        /// <summary>
        /// Order matters here. The title and port list come first, then options are loaded, and
        /// only after that are status bar visibility, status bar text and EOL read from controls,
        /// so they reflect whatever LoadOptions set on them. Debug mode is read last, and the
        /// logger window opens only when it is on.
        /// </summary>
        private void FormMain_Load(object sender, EventArgs e)
        {
            this.Text = Terminal.FormMain.formTitle();
            refreshPorts();
            loadSave.LoadOptions();
            
            LoadLocatozation();

            statusBarStrip.Visible = statusbarToolStripMenuItem.Checked;
            RefreshStatusBar();
            ApplyLogViewSettings();

            // GetCommandLineArgs includes the program path as its first element; comparing the
            // lower-cased value makes /DEBUG count too.
            foreach (string st in System.Environment.GetCommandLineArgs())
            {
                if (st.ToLower() == "/debug")
                {
                    FormMain.Instance.debug = true;
                }
            }

            if (debug)
            {
                f_loger = new GUI.FormLoger();
                f_loger.Show();
            }
        }

        /// <summary>
        /// Maps the text chosen in the log view settings to the marker used both to split received
        /// text and to end sent commands. Any other text leaves EOL as it was.
        /// </summary>
        private void ApplyLogViewSettings()
        {
            switch (f_logview.eolcomboBox.Text)
            {
                case "<CR><LF>": EOL = "\r\n"; break;
                case "<CR>": EOL = "\r"; break;
                case "<LF>": EOL = "\n"; break;
                default: break;
            }
        }

        /// <summary>
        /// Takes the open button's caption from the resource strings; Connect and Disconnect later
        /// switch it between the open and close strings.
        /// </summary>
        private void LoadLocatozation()
        {
            // This is for using Resoursec file strings
            opentoolStripButton1.Text = Terminal.Properties.Resources.PortButtonNameOpen;
        }

        private static string formTitle()
        {
            return ProductName + " " + Version;
        }

        public static System.Version Version
        {
            get
            {
                // GetCallingAssembly returns the assembly of the code that reads this property.
                return System.Reflection.Assembly.GetCallingAssembly().GetName().Version;
            }
        }

        /// <summary>
        /// Property ProductName as string
        /// </summary>
        public static string ProductName
        {
            get
            {
                //Get all ProductName attributes on this assembly
                object[] attributes = System.Reflection.Assembly.GetCallingAssembly().GetCustomAttributes(typeof(System.Reflection.AssemblyProductAttribute), false);
                //If at least one was found, return the product of the first
                return attributes.Length == 0 ? "" : ((System.Reflection.AssemblyProductAttribute)attributes[0]).Product;
            }
        }

        /// <summary>
        /// Same pattern as ProductName: the first AssemblyDescription attribute, or an empty string
        /// when none is declared.
        /// </summary>
        public static string Description
        {
            get
            {
                //Get all Description attributes on this assembly
                object[] attributes = System.Reflection.Assembly.GetCallingAssembly().GetCustomAttributes(typeof(System.Reflection.AssemblyDescriptionAttribute), false);
                //If at least one was found, return the description of the first
                return attributes.Length == 0 ? "" : ((System.Reflection.AssemblyDescriptionAttribute)attributes[0]).Description;
            }
        }

        /// <summary>
        /// Sends the command box text, not the argument, and only while the send button is enabled,
        /// which Connect and Disconnect toggle. So Enter does nothing while no port is open.
        /// </summary>
        public void SendCMD(string cmd) // Click on send button
        {
            if (sendbutton.Enabled)
            {
                if (cmdComboBox.Items.Count > 0)
                {
                    // Both branches insert at the top, so every send adds an entry and repeating a
                    // command adds another copy.
                    cmdComboBox.Items.Insert(0, cmdComboBox.Text);
                }
                else
                {
                    cmdComboBox.Items.Insert(0, cmdComboBox.Text);
                }
                try
                {
                    // EOL is appended here; for example "AT" with "<CR><LF>" selected goes out as
                    // "AT\r\n".
                    jsp.SendCMD(cmdComboBox.Text + EOL);
                }
                catch (Exception exc)
                {
                    MessageError(exc.Message);
                }

                // The command is echoed in blue even when sending threw, once the error box has
                // been closed.
                StrToLogView(cmdComboBox.Text, Color.Blue);
                cmdComboBox.Focus();
				cmdComboBox.SelectAll();
                scrollDown();
            }
        }

        public void MessageError(string str)
        {
            MessageBox.Show(str, null, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void cmdComboBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // '\r' is the character Enter produces in KeyPress.
            if (e.KeyChar == '\r')
            {
                SendCMD(cmdComboBox.Text);
            }
        }

        /// <summary>
        /// Opens the detail dialog with the LogText value (column 2) of the current row. Nothing
        /// happens when no row is current, for example on an empty grid.
        /// </summary>
        private void ShowDetailsWindow()
        {
            if (dataGridView1.CurrentRow != null)
            {
                f_view.textBox1.Text = dataGridView1.Rows[dataGridView1.CurrentRow.Index].Cells[2].Value.ToString();
                f_view.ShowDialog();
            }
        }

        private void dataGridView1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            ShowDetailsWindow();
        }

        private void cmdComboBox_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == (char)Keys.Down)
            {
                // Uses the int-handle overload of SendMessage. CB_SHOWDROPDOWN with wParam 1 opens
                // the drop-down list of earlier commands when Down is released.
                SendMessage(this.cmdComboBox.Handle.ToInt32(), CB_SHOWDROPDOWN, 0x1, IntPtr.Zero);
            }
        }

        private void sendbutton_Click(object sender, EventArgs e)
        {
            SendCMD(cmdComboBox.Text);
        }

        private void cleartoolStripButton1_Click(object sender, EventArgs e)
        {
            // current_find_line is left as it is; FindTextinLogView resets it when it points past
            // the last row.
            dataGridView1.Rows.Clear();
        }

        private void SendCMDFromCommandsList(string cmd)
        {
            // The text goes into the box first, because SendCMD sends and records cmdComboBox.Text
            // rather than its argument.
            cmdComboBox.Text = cmd;
            SendCMD(cmd);
        }

        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            dataGridView1.Rows.Clear();
        }

        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
				// Options are saved before the port is closed. Any exception from either step is
				// swallowed, so it never stops the form from closing.
				loadSave.SaveOptions();
                if (Program.PortInf.Connected)
                {
					Application.DoEvents();
                // Closes the wrapper's SerialPort directly instead of going through Disconnect, so
                // no UI updates run during shutdown.
                jsp._port.Close();
                }
            }
            catch (Exception)
            {

            }
        }

        private void updateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process proc = new System.Diagnostics.Process();
                // For an executable at C:\App\Term.exe the folder is C:\App\, including the
                // trailing backslash. C:\App\Updater.exe is then started with the argument
                // /D=C:\App\.
                proc.StartInfo.FileName = Application.ExecutablePath.Substring(0, Application.ExecutablePath.LastIndexOf("\\") + 1) + "Updater.exe";
                proc.StartInfo.Arguments = @"/D=" + Application.ExecutablePath.Substring(0, Application.ExecutablePath.LastIndexOf("\\") + 1);
                proc.Start();
            }
            catch (Exception)
            {
                MessageBox.Show("Error executing updater!");
            }
            // The form closes whether or not the updater started.
            this.Close();
        }

        private void newtoolStripButton_Click(object sender, EventArgs e)
        {
            // cmd_id -1 with empty text is what this form passes for a new command;
            // edittoolStripMenuItem_Click passes the button's index and text instead.
            f_cmd.CMDtextBox.Text = "";
            f_cmd.cmd_id = -1;
            f_cmd.ShowDialog();
        }

        private void commandstoolStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Every item except the new button sends its text as a command. Items are told apart
            // by Text, so a command whose text equals the new button's caption is not sent from
            // here.
            if (e.ClickedItem.Text != newtoolStripButton.Text)
            {
                SendCMDFromCommandsList(e.ClickedItem.Text);
            }
        }

        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            // The toolbar button and the menu item mirror each other; turning auto-scroll on jumps
            // to the newest row at once.
            autoScrollToolStripMenuItem.Checked = toolStripButton2.Checked;
            scrollDown();
        }

        private void autoScrollToolStripMenuItem_Click(object sender, EventArgs e)
        {
            toolStripButton2.Checked = autoScrollToolStripMenuItem.Checked;
            scrollDown();
        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Walks from the last item down to index 2, keeping the new button and separator.
            // Going backward keeps the indexes still to be visited valid if each disposed item
            // leaves the collection.
            for (int i = (commandstoolStrip.Items.Count - 1); i > 1; i--)
            {
                commandstoolStrip.Items[i].Dispose();
            }
            curr_toolstripbutton = null;
        }

        private void FormMain_Shown(object sender, EventArgs e)
        {
            // Only a saved maximized state is restored; Normal needs no change and Minimized is
            // not applied.
            if (FormMainState == FormWindowState.Maximized)
            {
                WindowState = FormMainState;
            }

            // Command buttons start disabled because no port is open yet.
            EnableDisabeCommandsButtons(false);
            ShowHideLogColumns();
            ShowHideLogHeaders();
            ShowHideToolbars();
            // Fixed positions put the menu on its own row and the port and log toolbars side by
            // side on the row 24 pixels below, with the log toolbar 295 pixels from the left.
            menuStrip.Top  = 0;
            menuStrip.Left = 0;
            comporttoolStrip.Top  = 24;
            comporttoolStrip.Left = 1;
            logtoolStrip.Top  = 24;
            logtoolStrip.Left = 295;
            // Sizes the command strip to fit its buttons; the MaximumSize set in
            // InitializeComponent caps its width at 250.
            commandstoolStrip.Size = commandstoolStrip.GetPreferredSize(Size.Empty);
            // Mono sizes the top panel by flowing its visible strips, not by its rows of strips.
            toolStripContainer1.TopToolStripPanel.AutoSize = (System.Type.GetType("Mono.Runtime") == null);
            cmdComboBox.Focus();
        }

        private void timeStampToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowHideLogColumns();
        }

        /// <summary>
        /// Column indexes follow the order in InitializeComponent: 0 icon, 1 time, 2 text. The
        /// icons, time stamp and text menu items all reach this through one Click handler.
        /// </summary>
        private void ShowHideLogColumns()
        {
            if (iconsToolStripMenuItem.Checked)
            {
                dataGridView1.Columns[0].Visible = true;
            }
            else
            {
                dataGridView1.Columns[0].Visible = false;
            }

            if (timeStampToolStripMenuItem.Checked)
            {
                dataGridView1.Columns[1].Visible = true;
            }
            else
            {
                dataGridView1.Columns[1].Visible = false;
            }

            if (textToolStripMenuItem.Checked)
            {
                dataGridView1.Columns[2].Visible = true;
            }
            else
            {
                dataGridView1.Columns[2].Visible = false;
            }
        }

        private void showHeadersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowHideLogHeaders();
        }

        private void ShowHideLogHeaders()
        {
            dataGridView1.ColumnHeadersVisible = showHeadersToolStripMenuItem.Checked;
        }

        private void ShowHideToolbars()
        {
            // Each bar follows its check item; all four check items share
            // mainMenuToolStripMenuItem_Click, which calls this.
            menuStrip.Visible      = mainMenuToolStripMenuItem.Checked;
            comporttoolStrip.Visible = comportToolStripMenuItem1.Checked;
            logtoolStrip.Visible   = logToolStripMenuItem.Checked;
            commandstoolStrip.Visible = commandsToolStripMenuItem1.Checked;
        }

        private void statusbarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            statusBarStrip.Visible = statusbarToolStripMenuItem.Checked;
        }

        private void mainMenuToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowHideToolbars();
        }

        private void FormMain_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so this runs before the focused control gets the key;
            // findtextBox_KeyUp reads the Ctrl flag recorded here.
            key_down_with_ctrl = e.Control;
            if (e.KeyCode == Keys.Enter && dataGridView1.CurrentRow != null)
            {
                enter_key_row = dataGridView1.CurrentRow.Index;
            }

            // Alt shows or hides the menu bar for the moment, but only while it is turned off in
            // the toolbar settings. When it is turned on, Alt leaves it alone.
            if (e.Alt)
            {
                if (!mainMenuToolStripMenuItem.Checked)
                {
                    if (!menuStrip.Visible)
                    {
                        menuStrip.Visible = true;
                    }
                    else
                    {
                        menuStrip.Visible = false;
                    }
                }
            }

            // Control + F
            if (e.Control && e.KeyCode == Keys.F)
            {
                // Ctrl+F toggles the find panel; opening it puts focus in the search box with its
                // text selected, so typing replaces the old search.
                if (findpanel.Visible)
                {
                    findpanel.Visible = false;
                }
                else
                {
                    findpanel.Visible = true;
                    findtextBox.Focus();
                    findtextBox.SelectAll();
                }
            }
        }

        private void bugReportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(@"http://www.bugtracker.example/mantisbt/bug_report_page.php");
        }

        private void findToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowHideFindPanel(true);
        }

        private void xbutton_Click(object sender, EventArgs e)
        {
            ShowHideFindPanel(false);
        }

        private void ShowHideFindPanel(bool show)
        {
            // Showing only makes the panel visible; hiding also returns focus to the command box
            // with its text selected.
            if (show)
            {               
                findpanel.Visible = true;
            }
            else
            {
                findpanel.Visible = false;
                cmdComboBox.Focus();
                cmdComboBox.SelectAll();
            }
        }

        private void findtextBox_TextChanged(object sender, EventArgs e)
        {
            // A changed search text restarts the search from the top for Next or from the bottom
            // for Prev. The search buttons are usable only while the box has text.
            current_find_line = -1;
            if (!string.IsNullOrEmpty(findtextBox.Text))
            {
                nextbutton.Enabled = true;
                previousbutton.Enabled = true;
                highlightallbutton.Enabled = true;
            }
            else
            {
                nextbutton.Enabled = false;
                previousbutton.Enabled = false;
                highlightallbutton.Enabled = false;
            }            
        }

        private void findtextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// Plain substring test. Without match case, both sides are lower-cased with the current
        /// culture first, so "ok" finds "OK".
        /// </summary>
        private bool isTextInString(string text, string find_text, bool match_case)
        {
            if (match_case)
            {
                if (text.Contains(find_text))
                {
                    return true;
                }
            }
            else
            {
                if (text.ToLower().Contains(find_text.ToLower()))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// find_to picks the direction. "Next" moves one row down from current_find_line and scans
        /// to the last row; "Prev" moves one row up and scans to the first; any other value
        /// searches nothing. Rows passed over are deselected, and the first match becomes the
        /// current cell, with its index kept. Example with 5 rows and no earlier match (-1): Next
        /// scans rows 0 to 4, while Prev turns -1 into 5, steps to 4 and scans down to 0. On no
        /// match, focus returns to the search box and false is returned.
        /// </summary>
        private bool FindTextinLogView(string find_text, string find_to)
        {
            if (!string.IsNullOrEmpty(find_text))
            {
                int i;
                // Rows cleared or trimmed since the last match can leave its row past the end; the
                // search then starts again from one end.
                if (current_find_line >= dataGridView1.Rows.Count)
                {
                    current_find_line = -1;
                }
                switch (find_to)
                {
                    case "Next":
                        if ((current_find_line + 1) < dataGridView1.Rows.Count && dataGridView1.Rows.Count > 0)
                        {
                            current_find_line++;
                        }

                        if (current_find_line < dataGridView1.Rows.Count && dataGridView1.Rows.Count > 0)
                        {
                            for (i = current_find_line; i < dataGridView1.Rows.Count; i++)
                            {
                                // Matching reads findtextBox.Text and the match-case box; the
                                // argument is only checked for emptiness, and every caller passes
                                // the box's text.
                                if (isTextInString(dataGridView1.Rows[i].Cells["LogText"].Value.ToString(), findtextBox.Text, matchcasecheckBox.Checked))
                                {
                                    // The old current cell is deselected before the match is
                                    // selected and made current, so only the match stays
                                    // highlighted.
                                    dataGridView1.CurrentCell.Selected = false;
                                    dataGridView1.Rows[i].Cells["LogText"].Selected = true;
                                    dataGridView1.CurrentCell = dataGridView1.Rows[i].Cells["LogText"];
                                    current_find_line = i;
                                    return true;
                                }
                                dataGridView1.Rows[i].Selected = false;
                            }
                        }
                        break;

                    case "Prev":
                        // -1 means no earlier match. Starting one past the last row makes the step
                        // below land on the last row.
                        if (current_find_line == -1)
                        {
                            current_find_line = dataGridView1.Rows.Count;
                        }

                        if ((current_find_line - 1) > -1)
                        {
                            current_find_line--;
                        }

                        if (current_find_line > -1 && dataGridView1.Rows.Count > 0)
                        {
                            for (i = current_find_line; i > -1; i--)
                            {
                                if (isTextInString(dataGridView1.Rows[i].Cells["LogText"].Value.ToString(), findtextBox.Text, matchcasecheckBox.Checked))
                                {
                                    dataGridView1.CurrentCell.Selected = false;
                                    dataGridView1.Rows[i].Cells["LogText"].Selected = true;
                                    dataGridView1.CurrentCell = dataGridView1.Rows[i].Cells["LogText"];
                                    current_find_line = i;
                                    return true;
                                }
                                dataGridView1.Rows[i].Selected = false;
                            }
                        }
                        break;
                    default:
                        break;
                }
            }

            if (!findtextBox.Focused)
            {
                findtextBox.SelectAll();
                findtextBox.Focus();
            }
            return false;
        }

        private void nextbutton_Click(object sender, EventArgs e)
        {
            FindNextTextInLogView();
        }

        private void previousbutton_Click(object sender, EventArgs e)
        {
            FindPrevTextInLogView();
        }

        private void FindNextTextInLogView()
        {
            // On a miss the message is shown and the position reset to -1, so the next search in
            // either direction starts from its end again.
            if (!FindTextinLogView(findtextBox.Text, "Next"))
            {
                MessageBox.Show("The following specified text not found: \"" + findtextBox.Text + "\"");
                current_find_line = -1;
            }
        }

        private void FindPrevTextInLogView()
        {
            if (!FindTextinLogView(findtextBox.Text, "Prev"))
            {
                MessageBox.Show("The following specified text not found: \"" + findtextBox.Text + "\"");
                current_find_line = -1;
            }
        }

        private void findtextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape hides the panel and returns focus to the command box. Ctrl+Enter searches
            // backward, while a plain Enter is searched forward by findtextBox_KeyUp when the key
            // is released.
            if (e.KeyValue == (char)Keys.Escape)
            {
                ShowHideFindPanel(false);
            }

            // Control + Enter
            if (e.Control && e.KeyCode == Keys.Enter)
            {
                FindPrevTextInLogView();
            }
        }

        /// <summary>
        /// Searches forward on every key release but those of a key pressed with Ctrl (Ctrl+Enter,
        /// Ctrl+F), whichever is released first, and that of Shift, so a capital searches once, and
        /// turns the box red when nothing matches. An empty box gets its normal colour back.
        /// </summary>
        private void findtextBox_KeyUp(object sender, KeyEventArgs e)
        {
            if (!string.IsNullOrEmpty(findtextBox.Text) && !key_down_with_ctrl && e.KeyCode != Keys.ShiftKey)
            {
                if (FindTextinLogView(findtextBox.Text, "Next"))
                {
                    findtextBox.BackColor = System.Drawing.SystemColors.Window;
                }
                else
                {
                    findtextBox.BackColor = Color.Red;
                }
            }
            
            if (string.IsNullOrEmpty(findtextBox.Text))
            {
                findtextBox.BackColor = System.Drawing.SystemColors.Window;
            }
        }

        private void dataGridView1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter on the grid opens the detail window for the row the user was on.
            if (e.KeyChar == '\r')
            {
                if (dataGridView1.CurrentRow != null)
                {
                    // By the time KeyPress runs, the grid's own Enter handling has already moved
                    // the current row down, except on the last row. This steps back to the row the
                    // user was on, which FormMain_KeyDown recorded.
                    if (dataGridView1.CurrentRow.Index > 0 && dataGridView1.CurrentRow.Index != enter_key_row)
                    {
                        dataGridView1.CurrentCell.Selected = false;
                        dataGridView1.Rows[dataGridView1.CurrentRow.Index - 1].Cells["LogText"].Selected = true;
                        dataGridView1.CurrentCell = dataGridView1.Rows[dataGridView1.CurrentRow.Index - 1].Cells["LogText"];
                    }
                    ShowDetailsWindow();
                }
            }
        }

        private void settingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // After the port settings dialog closes, the new settings go to an open port at once
            // and the status bar is redrawn from Program.PortInf.
            f_serialPort.ShowDialog();
            if (jsp != null)
            {
                jsp.ApplyPortSettings();
            }
            RefreshStatusBar();
        }

        /// <summary>
        /// Writes port name, speed, data bits, parity and stop bits into one comma-separated label,
        /// then shows DTR and RTS as green (on) or red (off) and pushes the settings to an open
        /// port. Stop bits are written by their ToString name: "One", "OnePointFive" and "Two"
        /// become 1, 1.5 and 2, and any other name adds nothing after the last comma.
        /// </summary>
        private void RefreshStatusBar()
        {
            toolStripStatusLabelcomsettings.Text = portstoolStripComboBox.Text + ", " + Program.PortInf.BitsPerSecond.ToString() + ", " + Program.PortInf.DataBits.ToString() + ", " + Program.PortInf.Parity.ToString() + ", ";
            switch (Program.PortInf.StopBits.ToString())
            {
                case "One":             toolStripStatusLabelcomsettings.Text += "1"; break;
                case "OnePointFive":    toolStripStatusLabelcomsettings.Text += "1.5"; break;
                case "Two":             toolStripStatusLabelcomsettings.Text += "2"; break;

                default: break;
            }

            if (Program.PortInf.var_DTR)
            {
                toolStripStatusLabelDTR.Image = Terminal.Properties.Resources.green_button;
            }
            else
            {
                toolStripStatusLabelDTR.Image = Terminal.Properties.Resources.red_button2;
            }

            if (Program.PortInf.var_RTS)
            {
                toolStripStatusLabelRTS.Image = Terminal.Properties.Resources.green_button;
            }
            else
            {
                toolStripStatusLabelRTS.Image = Terminal.Properties.Resources.red_button2;
            }

            if (jsp != null)
            {
                jsp.ApplyPortSettings();
            }
        }

        private void toolStripStatusLabelRTS_Click(object sender, EventArgs e)
        {
            // Flips the shared RTS flag; RefreshStatusBar then redraws the indicator and applies
            // the flag to an open port through ApplyPortSettings.
            if (Program.PortInf.var_RTS)
            {
                Program.PortInf.var_RTS = false;
            }
            else
            {
                Program.PortInf.var_RTS = true;
            }
            RefreshStatusBar();
        }

        private void toolStripStatusLabelDTR_Click(object sender, EventArgs e)
        {
            // Same as the RTS label: flips the shared DTR flag, then redraws it and applies it to
            // an open port.
            if (Program.PortInf.var_DTR)
            {
                Program.PortInf.var_DTR = false;
            }
            else
            {
                Program.PortInf.var_DTR = true;
            }
            RefreshStatusBar();
        }

        private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Program options dialog; FormMain_Resize reads its minimize-to-tray check box through
            // FormProgramSettings.Instance.
            f_options.ShowDialog();
        }

        private void FormMain_Resize(object sender, EventArgs e)
        {
            // With minimize-to-tray on, minimizing hides the window and shows the tray icon, and
            // returning to Normal does the reverse. Maximized changes nothing here, and with the
            // option off the tray icon is never touched.
            if (GUI.FormProgramSettings.Instance.minimizetosystraycheckBox.Checked)
            {
                if (FormWindowState.Minimized == this.WindowState)
                {
                    SystrayIcon.Visible = true;
                    this.Hide();
                }
                else if (FormWindowState.Normal == this.WindowState)
                {
                    SystrayIcon.Visible = false;
                    Show();
                }
            }
        }

        private void exitToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            Close();
        }

        private void showHideWindowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SystrayIcon.Visible = false;
            // Restored first, and Resize shows it once it is Normal: under Mono a form hidden while
            // minimized is shown minimized, and Resize would hide it again at once.
            WindowState = FormWindowState.Normal;
            // The window is looked up by its title, which FormMain_Load set from formTitle, so the
            // title must still match exactly.
            ShowToFront(this.Text); 
            StartPosition = FormStartPosition.Manual;
        }

        private void logViewSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            f_logview.ShowDialog();
            ApplyLogViewSettings();
        }

        #region WINDOWS_API
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern int SendMessage(int hWnd, int msg, int wParam, IntPtr lParam); // ComboBox.ShowDropDorp();

        [DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll", EntryPoint = "FindWindow")]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll", EntryPoint = "ShowWindow")]
        public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        /// <summary>
        /// FindWindow takes the first top-level window whose title equals windowName exactly;
        /// nCmdShow 1 is SW_SHOWNORMAL.
        /// </summary>
        public static void ShowToFront(string windowName)
        {
            IntPtr hWnd = FindWindow(null, windowName);
            ShowWindow(hWnd, 1); //to undo minimisation 
            SetForegroundWindow(hWnd);//bring it to the forefront
        }
        #endregion

        private void FormMain_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// Rebuilds the string one character at a time. Each char is cast to a byte, which keeps
        /// only its low 8 bits, and that byte is decoded with code page 1252 (Windows Western
        /// European). Characters 0 to 127 come back unchanged, while 0x80, for example, becomes the
        /// euro sign. A char above 0xFF loses its high byte before decoding.
        /// </summary>
        private string EncodingStr(string str)
        {
            string strtmp = "";

            for (int i = 0; i < str.Length; i++)
            {
                byte[] btr = new byte[] { (byte)str[i] };

                string strconverted = System.Text.Encoding.GetEncoding(1252).GetString(btr);

                strtmp += strconverted;
            }
            return strtmp;
        }

        private void Encoding()
        {
        }

        /// <summary>
        /// Toggles file logging. Starting asks for a file, adding an extension when none is typed,
        /// and turns logging on only on OK; cancelling leaves it off. Stopping just clears the flag
        /// and resets the caption, and the dialog created on that click is never shown.
        /// </summary>
        private void startLoggingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            logDialogSave = new System.Windows.Forms.SaveFileDialog();
            logDialogSave.DefaultExt = "log";
            logDialogSave.Filter = "Log file (*.log)|*.log|Text file (*.txt)|*.txt|All files (*.*)|*.*";
            logDialogSave.AddExtension = true;
            logDialogSave.RestoreDirectory = true;
            if ( !logging_to_file )
            {
                if (logDialogSave.ShowDialog() == DialogResult.OK)
                {
                    startLoggingToolStripMenuItem.Text = Terminal.Properties.Resources.LoggingStop;
                    logging_to_file = true;
                }
             }
             else
             {
                 startLoggingToolStripMenuItem.Text = Terminal.Properties.Resources.LoggingStart;
                 logging_to_file = false;
             }
        }

        private void LoggingToFile(string str)
        {
            if (logging_to_file)
            {
                StringToFile(str);
            }
        }

        private void StringToFile(string str)
        {
	        // For each row, the file is opened for appending (created if missing), written and
	        // closed. Nothing stays open between rows, and earlier contents are kept.
	        System.IO.StreamWriter log_file_to_save = System.IO.File.AppendText( logDialogSave.FileName); 
	        log_file_to_save.WriteLine(str); 
	        log_file_to_save.Close(); 
        }

        /// <summary>
        /// Builds the file log line from the newly added row: each visible column's value followed
        /// by a tab, in column order, with the empty icon cell converting to an empty string. With
        /// time and text shown, a row is written as "&lt;time&gt;\t&lt;text&gt;\t". Both received
        /// lines and sent commands pass through here, as displayed.
        /// </summary>
        private void dataGridView1_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            string str = "";
            for (int i = 0; i < dataGridView1.Columns.Count; i++)
            {
                if (dataGridView1.Columns[i].Visible)
                {
                    str += Convert.ToString(dataGridView1.Rows[e.RowIndex].Cells[i].Value) + "\t";                    
                }
            }
            LoggingToFile(str);
        }

        // Need for right mouse clik selected element from ToolStrip menu
        public void OnMouseUp(object sender, MouseEventArgs e)
        {
            // Records which command button the mouse was released on, so the context menu knows
            // its target. The sender must be a ToolStripButton, and items are matched by Name, so
            // with duplicate names the last match wins.
            for (int i = 0; i < commandstoolStrip.Items.Count; i++)
                if (commandstoolStrip.Items[i].Name == ((ToolStripButton)sender).Name)
                    curr_toolstripbutton = commandstoolStrip.Items[i];
        }

        private void deleteCommandToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Disabled buttons (while no port is open) are not removed; Opening already keeps this
            // action disabled for them and when nothing is recorded.
            if ( curr_toolstripbutton.Enabled )
                commandstoolStrip.Items.Remove(curr_toolstripbutton);
            // Forgotten with its button, so the context menu acts on no command that is gone.
            curr_toolstripbutton = null;
        }

        /// <summary>
        /// All four item actions start disabled and are enabled only for a recorded, enabled
        /// button. Move down stays off for the last item, and move up for the item at index 2, the
        /// first command after the new button and separator.
        /// </summary>
        private void commandscontextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            deleteCommandToolStripMenuItem.Enabled = false;
            edittoolStripMenuItem.Enabled          = false;
            moveUpToolStripMenuItem.Enabled        = false;
            moveDownToolStripMenuItem.Enabled      = false;
            // Slect up part Disabled
            if ( curr_toolstripbutton != null )
                if (curr_toolstripbutton.Enabled)
                {
                    deleteCommandToolStripMenuItem.Enabled = true;
                    edittoolStripMenuItem.Enabled = true;

                    if (curr_toolstripbutton.Name == commandstoolStrip.Items[(commandstoolStrip.Items.Count - 1)].Name)
                        moveDownToolStripMenuItem.Enabled = false;
                    else
                        moveDownToolStripMenuItem.Enabled = true;

                    if (curr_toolstripbutton.Name == commandstoolStrip.Items[2].Name)
                        moveUpToolStripMenuItem.Enabled = false;
                    else
                        moveUpToolStripMenuItem.Enabled = true;
                }
        }

        /// <summary>
        /// Opens the command dialog for the recorded button, with cmd_id set to its index and its
        /// text in the box. If no enabled button matches, it opens as for a new command, with
        /// cmd_id -1 and empty text.
        /// </summary>
        private void edittoolStripMenuItem_Click(object sender, EventArgs e)
        {
            f_cmd.CMDtextBox.Text = "";
            f_cmd.cmd_id = -1;
            if (curr_toolstripbutton != null)
                if (curr_toolstripbutton.Enabled)
                {
                    for (int i = 0; i < commandstoolStrip.Items.Count; i++)
                        if (commandstoolStrip.Items[i].Name == curr_toolstripbutton.Name)
                        {
                            f_cmd.cmd_id = i;
                            f_cmd.CMDtextBox.Text = commandstoolStrip.Items[i].Text;
                        }
                }
            f_cmd.ShowDialog();
        }

        /// <summary>
        /// Handled on key release through KeyPreview: F5 refreshes the port list and F6 toggles the
        /// connection.
        /// </summary>
        private void FormMain_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == (int)Keys.F5)
            {
                refreshPorts();
            }

            if (e.KeyValue == (int)Keys.F6)
            {
                // Calls the open button's handler directly, so F6 follows the same
                // connect/disconnect toggle.
                opentoolStripButton1_Click(sender, new EventArgs());
            }
        }

        /// <summary>
        /// Finds the recorded button by Name and inserts it at the position one earlier, returning
        /// after the first match. Index 2 is never moved up, so commands stay after the new button
        /// and separator.
        /// </summary>
        private void moveUpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (curr_toolstripbutton != null)
                if (curr_toolstripbutton.Enabled)
                {
                    for (int i = 0; i < commandstoolStrip.Items.Count; i++)
                        if (commandstoolStrip.Items[i].Name == curr_toolstripbutton.Name)
                            if (i != 2)
                            {
                                commandstoolStrip.Items.Insert(i - 1, curr_toolstripbutton);
                                return;
                            }
                }
        }

        /// <summary>
        /// Same search as move up, inserting the button at the position one later; the last item is
        /// never moved down.
        /// </summary>
        private void moveDownToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (curr_toolstripbutton != null)
                if (curr_toolstripbutton.Enabled)
                {
                    for (int i = 0; i < commandstoolStrip.Items.Count; i++)
                        if (commandstoolStrip.Items[i].Name == curr_toolstripbutton.Name)
                            if ((i + 1) != commandstoolStrip.Items.Count)
                            {
                                commandstoolStrip.Items.Insert(i + 1, curr_toolstripbutton);
                                return;
                            }
                }
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the components container, which holds the context menus and the tray icon,
        /// before the base form disposes its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and wires every control: the grid's columns in the order Icon, LogTime, LogText
        /// that the index-based code relies on, the command strip with only the new button and a
        /// separator, all event handlers, and layout and text from the form's resources. KeyPreview
        /// is turned on here, which FormMain_KeyDown and FormMain_KeyUp depend on. The grid starts
        /// read-only, with headers hidden, full-row selection and a row height of 19.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.Icon = new System.Windows.Forms.DataGridViewImageColumn();
            this.LogTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LogText = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LogViewcontextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.showHeadersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.iconsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.timeStampToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.textToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.autoScrollToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.findToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.findpanel = new System.Windows.Forms.Panel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.xbutton = new System.Windows.Forms.Button();
            this.findtextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.nextbutton = new System.Windows.Forms.Button();
            this.previousbutton = new System.Windows.Forms.Button();
            this.highlightallbutton = new System.Windows.Forms.Button();
            this.matchcasecheckBox = new System.Windows.Forms.CheckBox();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.cmdComboBox = new System.Windows.Forms.ComboBox();
            this.sendbutton = new System.Windows.Forms.Button();
            this.commandstoolStrip = new System.Windows.Forms.ToolStrip();
            this.commandscontextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripSeparator();
            this.edittoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteCommandToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.moveUpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveDownToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem11 = new System.Windows.Forms.ToolStripSeparator();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newtoolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolbarsToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.mainMenuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.comportToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.logToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.commandsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.statusbarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolbarsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.commandsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.logToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.startLoggingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.comportsettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.logViewSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.updateToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.bugReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripSeparator();
            this.aboutToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.comporttoolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.portstoolStripComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.opentoolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.refreshtoolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.logtoolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel4 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel5 = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusBarStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel6 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelcomsettings = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelDTR = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelRTS = new System.Windows.Forms.ToolStripStatusLabel();
            this.SystrayIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.systraycontextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.showHideWindowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.RightToolStripPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.LogViewcontextMenuStrip.SuspendLayout();
            this.findpanel.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.commandstoolStrip.SuspendLayout();
            this.commandscontextMenuStrip.SuspendLayout();
            this.menuStrip.SuspendLayout();
            this.comporttoolStrip.SuspendLayout();
            this.logtoolStrip.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.statusBarStrip.SuspendLayout();
            this.systraycontextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.dataGridView1);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.findpanel);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.panelBottom);
            resources.ApplyResources(this.toolStripContainer1.ContentPanel, "toolStripContainer1.ContentPanel");
            resources.ApplyResources(this.toolStripContainer1, "toolStripContainer1");
            this.toolStripContainer1.Name = "toolStripContainer1";
            // 
            // toolStripContainer1.RightToolStripPanel
            // 
            this.toolStripContainer1.RightToolStripPanel.Controls.Add(this.commandstoolStrip);
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.logtoolStrip);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.comporttoolStrip);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.menuStrip);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.dataGridView1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridView1.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dataGridView1.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.ColumnHeadersVisible = false;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Icon,
            this.LogTime,
            this.LogText});
            this.dataGridView1.ContextMenuStrip = this.LogViewcontextMenuStrip;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle3;
            resources.ApplyResources(this.dataGridView1, "dataGridView1");
            this.dataGridView1.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dataGridView1.EnableHeadersVisualStyles = false;
            this.dataGridView1.GridColor = System.Drawing.SystemColors.ScrollBar;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridView1.RowTemplate.Height = 19;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.StandardTab = true;
            this.dataGridView1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.dataGridView1_MouseDoubleClick);
            this.dataGridView1.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dataGridView1_RowsAdded);
            this.dataGridView1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dataGridView1_KeyPress);
            // 
            // Icon
            // 
            resources.ApplyResources(this.Icon, "Icon");
            this.Icon.Name = "Icon";
            this.Icon.ReadOnly = true;
            this.Icon.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // LogTime
            // 
            this.LogTime.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            resources.ApplyResources(this.LogTime, "LogTime");
            this.LogTime.Name = "LogTime";
            this.LogTime.ReadOnly = true;
            this.LogTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // LogText
            // 
            this.LogText.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.LogText, "LogText");
            this.LogText.Name = "LogText";
            this.LogText.ReadOnly = true;
            this.LogText.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // LogViewcontextMenuStrip
            // 
            this.LogViewcontextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem3,
            this.toolStripMenuItem1,
            this.autoScrollToolStripMenuItem,
            this.findToolStripMenuItem,
            this.toolStripMenuItem5,
            this.toolStripMenuItem2});
            this.LogViewcontextMenuStrip.Name = "contextMenuStrip1";
            resources.ApplyResources(this.LogViewcontextMenuStrip, "LogViewcontextMenuStrip");
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showHeadersToolStripMenuItem,
            this.toolStripMenuItem6,
            this.iconsToolStripMenuItem,
            this.timeStampToolStripMenuItem,
            this.textToolStripMenuItem});
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            resources.ApplyResources(this.toolStripMenuItem3, "toolStripMenuItem3");
            // 
            // showHeadersToolStripMenuItem
            // 
            this.showHeadersToolStripMenuItem.CheckOnClick = true;
            this.showHeadersToolStripMenuItem.Name = "showHeadersToolStripMenuItem";
            resources.ApplyResources(this.showHeadersToolStripMenuItem, "showHeadersToolStripMenuItem");
            this.showHeadersToolStripMenuItem.Click += new System.EventHandler(this.showHeadersToolStripMenuItem_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            resources.ApplyResources(this.toolStripMenuItem6, "toolStripMenuItem6");
            // 
            // iconsToolStripMenuItem
            // 
            this.iconsToolStripMenuItem.CheckOnClick = true;
            this.iconsToolStripMenuItem.Name = "iconsToolStripMenuItem";
            resources.ApplyResources(this.iconsToolStripMenuItem, "iconsToolStripMenuItem");
            this.iconsToolStripMenuItem.Click += new System.EventHandler(this.timeStampToolStripMenuItem_Click);
            // 
            // timeStampToolStripMenuItem
            // 
            this.timeStampToolStripMenuItem.CheckOnClick = true;
            this.timeStampToolStripMenuItem.Name = "timeStampToolStripMenuItem";
            resources.ApplyResources(this.timeStampToolStripMenuItem, "timeStampToolStripMenuItem");
            this.timeStampToolStripMenuItem.Click += new System.EventHandler(this.timeStampToolStripMenuItem_Click);
            // 
            // textToolStripMenuItem
            // 
            this.textToolStripMenuItem.Checked = true;
            this.textToolStripMenuItem.CheckOnClick = true;
            this.textToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.textToolStripMenuItem.Name = "textToolStripMenuItem";
            resources.ApplyResources(this.textToolStripMenuItem, "textToolStripMenuItem");
            this.textToolStripMenuItem.Click += new System.EventHandler(this.timeStampToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            // 
            // autoScrollToolStripMenuItem
            // 
            this.autoScrollToolStripMenuItem.Checked = true;
            this.autoScrollToolStripMenuItem.CheckOnClick = true;
            this.autoScrollToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.autoScrollToolStripMenuItem.Name = "autoScrollToolStripMenuItem";
            resources.ApplyResources(this.autoScrollToolStripMenuItem, "autoScrollToolStripMenuItem");
            this.autoScrollToolStripMenuItem.Click += new System.EventHandler(this.autoScrollToolStripMenuItem_Click);
            // 
            // findToolStripMenuItem
            // 
            this.findToolStripMenuItem.Name = "findToolStripMenuItem";
            resources.ApplyResources(this.findToolStripMenuItem, "findToolStripMenuItem");
            this.findToolStripMenuItem.Click += new System.EventHandler(this.findToolStripMenuItem_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            resources.ApplyResources(this.toolStripMenuItem5, "toolStripMenuItem5");
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // findpanel
            // 
            resources.ApplyResources(this.findpanel, "findpanel");
            this.findpanel.Controls.Add(this.tableLayoutPanel2);
            this.findpanel.Name = "findpanel";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.xbutton, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.findtextBox, 2, 1);
            this.tableLayoutPanel2.Controls.Add(this.label1, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.nextbutton, 6, 0);
            this.tableLayoutPanel2.Controls.Add(this.previousbutton, 7, 0);
            this.tableLayoutPanel2.Controls.Add(this.highlightallbutton, 8, 0);
            this.tableLayoutPanel2.Controls.Add(this.matchcasecheckBox, 9, 1);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // xbutton
            // 
            resources.ApplyResources(this.xbutton, "xbutton");
            this.xbutton.Image = global::Terminal.Properties.Resources.close_find;
            this.xbutton.Name = "xbutton";
            this.tableLayoutPanel2.SetRowSpan(this.xbutton, 2);
            this.xbutton.UseVisualStyleBackColor = true;
            this.xbutton.Click += new System.EventHandler(this.xbutton_Click);
            this.xbutton.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.findtextBox_KeyPress);
            // 
            // findtextBox
            // 
            resources.ApplyResources(this.findtextBox, "findtextBox");
            this.findtextBox.Name = "findtextBox";
            this.findtextBox.TextChanged += new System.EventHandler(this.findtextBox_TextChanged);
            this.findtextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.findtextBox_KeyDown);
            this.findtextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.findtextBox_KeyUp);
            this.findtextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.findtextBox_KeyPress);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.tableLayoutPanel2.SetRowSpan(this.label1, 2);
            // 
            // nextbutton
            // 
            resources.ApplyResources(this.nextbutton, "nextbutton");
            this.nextbutton.Image = global::Terminal.Properties.Resources.arrow_down_green;
            this.nextbutton.Name = "nextbutton";
            this.tableLayoutPanel2.SetRowSpan(this.nextbutton, 2);
            this.nextbutton.UseVisualStyleBackColor = true;
            this.nextbutton.Click += new System.EventHandler(this.nextbutton_Click);
            this.nextbutton.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.findtextBox_KeyPress);
            // 
            // previousbutton
            // 
            resources.ApplyResources(this.previousbutton, "previousbutton");
            this.previousbutton.Image = global::Terminal.Properties.Resources.arrow_up_green;
            this.previousbutton.Name = "previousbutton";
            this.tableLayoutPanel2.SetRowSpan(this.previousbutton, 2);
            this.previousbutton.UseVisualStyleBackColor = true;
            this.previousbutton.Click += new System.EventHandler(this.previousbutton_Click);
            this.previousbutton.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.findtextBox_KeyPress);
            // 
            // highlightallbutton
            // 
            resources.ApplyResources(this.highlightallbutton, "highlightallbutton");
            this.highlightallbutton.Image = global::Terminal.Properties.Resources.highlight;
            this.highlightallbutton.Name = "highlightallbutton";
            this.tableLayoutPanel2.SetRowSpan(this.highlightallbutton, 2);
            this.highlightallbutton.UseVisualStyleBackColor = true;
            this.highlightallbutton.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.findtextBox_KeyPress);
            // 
            // matchcasecheckBox
            // 
            resources.ApplyResources(this.matchcasecheckBox, "matchcasecheckBox");
            this.matchcasecheckBox.Name = "matchcasecheckBox";
            this.matchcasecheckBox.UseVisualStyleBackColor = true;
            this.matchcasecheckBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.findtextBox_KeyPress);
            // 
            // panelBottom
            // 
            resources.ApplyResources(this.panelBottom, "panelBottom");
            this.panelBottom.Controls.Add(this.tableLayoutPanel1);
            this.panelBottom.Name = "panelBottom";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 81F));
            this.tableLayoutPanel1.Controls.Add(this.cmdComboBox, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.sendbutton, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // cmdComboBox
            // 
            resources.ApplyResources(this.cmdComboBox, "cmdComboBox");
            this.cmdComboBox.FormattingEnabled = true;
            this.cmdComboBox.Name = "cmdComboBox";
            this.cmdComboBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmdComboBox_KeyPress);
            this.cmdComboBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cmdComboBox_KeyUp);
            // 
            // sendbutton
            // 
            resources.ApplyResources(this.sendbutton, "sendbutton");
            this.sendbutton.Name = "sendbutton";
            this.sendbutton.UseVisualStyleBackColor = true;
            this.sendbutton.Click += new System.EventHandler(this.sendbutton_Click);
            // 
            // commandstoolStrip
            // 
            this.commandstoolStrip.AllowDrop = true;
            this.commandstoolStrip.AllowMerge = false;
            this.commandstoolStrip.ContextMenuStrip = this.commandscontextMenuStrip;
            resources.ApplyResources(this.commandstoolStrip, "commandstoolStrip");
            this.commandstoolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newtoolStripButton,
            this.toolStripSeparator1});
            this.commandstoolStrip.MaximumSize = new System.Drawing.Size(250, 0);
            this.commandstoolStrip.Name = "commandstoolStrip";
            this.commandstoolStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.commandstoolStrip_ItemClicked);
            // 
            // commandscontextMenuStrip
            // 
            this.commandscontextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem7,
            this.toolStripMenuItem8,
            this.edittoolStripMenuItem,
            this.deleteCommandToolStripMenuItem,
            this.toolStripSeparator2,
            this.moveUpToolStripMenuItem,
            this.moveDownToolStripMenuItem,
            this.toolStripMenuItem11,
            this.deleteToolStripMenuItem});
            this.commandscontextMenuStrip.Name = "commandscontextMenuStrip";
            resources.ApplyResources(this.commandscontextMenuStrip, "commandscontextMenuStrip");
            this.commandscontextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.commandscontextMenuStrip_Opening);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            resources.ApplyResources(this.toolStripMenuItem7, "toolStripMenuItem7");
            this.toolStripMenuItem7.Click += new System.EventHandler(this.newtoolStripButton_Click);
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            resources.ApplyResources(this.toolStripMenuItem8, "toolStripMenuItem8");
            // 
            // edittoolStripMenuItem
            // 
            this.edittoolStripMenuItem.Name = "edittoolStripMenuItem";
            resources.ApplyResources(this.edittoolStripMenuItem, "edittoolStripMenuItem");
            this.edittoolStripMenuItem.Click += new System.EventHandler(this.edittoolStripMenuItem_Click);
            // 
            // deleteCommandToolStripMenuItem
            // 
            this.deleteCommandToolStripMenuItem.Name = "deleteCommandToolStripMenuItem";
            resources.ApplyResources(this.deleteCommandToolStripMenuItem, "deleteCommandToolStripMenuItem");
            this.deleteCommandToolStripMenuItem.Click += new System.EventHandler(this.deleteCommandToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // moveUpToolStripMenuItem
            // 
            this.moveUpToolStripMenuItem.Name = "moveUpToolStripMenuItem";
            resources.ApplyResources(this.moveUpToolStripMenuItem, "moveUpToolStripMenuItem");
            this.moveUpToolStripMenuItem.Click += new System.EventHandler(this.moveUpToolStripMenuItem_Click);
            // 
            // moveDownToolStripMenuItem
            // 
            this.moveDownToolStripMenuItem.Name = "moveDownToolStripMenuItem";
            resources.ApplyResources(this.moveDownToolStripMenuItem, "moveDownToolStripMenuItem");
            this.moveDownToolStripMenuItem.Click += new System.EventHandler(this.moveDownToolStripMenuItem_Click);
            // 
            // toolStripMenuItem11
            // 
            this.toolStripMenuItem11.Name = "toolStripMenuItem11";
            resources.ApplyResources(this.toolStripMenuItem11, "toolStripMenuItem11");
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            resources.ApplyResources(this.deleteToolStripMenuItem, "deleteToolStripMenuItem");
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // newtoolStripButton
            // 
            this.newtoolStripButton.Image = global::Terminal.Properties.Resources.plus_2;
            resources.ApplyResources(this.newtoolStripButton, "newtoolStripButton");
            this.newtoolStripButton.Name = "newtoolStripButton";
            this.newtoolStripButton.Click += new System.EventHandler(this.newtoolStripButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // menuStrip
            // 
            resources.ApplyResources(this.menuStrip, "menuStrip");
            this.menuStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Visible;
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.logToolStripMenuItem1,
            this.settingsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip.Name = "menuStrip";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exitToolStripMenuItem1});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            resources.ApplyResources(this.fileToolStripMenuItem, "fileToolStripMenuItem");
            // 
            // exitToolStripMenuItem1
            // 
            this.exitToolStripMenuItem1.Name = "exitToolStripMenuItem1";
            resources.ApplyResources(this.exitToolStripMenuItem1, "exitToolStripMenuItem1");
            this.exitToolStripMenuItem1.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolbarsToolStripMenuItem2,
            this.statusbarToolStripMenuItem,
            this.toolbarsToolStripMenuItem});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            resources.ApplyResources(this.viewToolStripMenuItem, "viewToolStripMenuItem");
            // 
            // toolbarsToolStripMenuItem2
            // 
            this.toolbarsToolStripMenuItem2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mainMenuToolStripMenuItem,
            this.comportToolStripMenuItem1,
            this.logToolStripMenuItem,
            this.commandsToolStripMenuItem1});
            this.toolbarsToolStripMenuItem2.Name = "toolbarsToolStripMenuItem2";
            resources.ApplyResources(this.toolbarsToolStripMenuItem2, "toolbarsToolStripMenuItem2");
            // 
            // mainMenuToolStripMenuItem
            // 
            this.mainMenuToolStripMenuItem.Checked = true;
            this.mainMenuToolStripMenuItem.CheckOnClick = true;
            this.mainMenuToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mainMenuToolStripMenuItem.Name = "mainMenuToolStripMenuItem";
            resources.ApplyResources(this.mainMenuToolStripMenuItem, "mainMenuToolStripMenuItem");
            this.mainMenuToolStripMenuItem.Click += new System.EventHandler(this.mainMenuToolStripMenuItem_Click);
            // 
            // comportToolStripMenuItem1
            // 
            this.comportToolStripMenuItem1.Checked = true;
            this.comportToolStripMenuItem1.CheckOnClick = true;
            this.comportToolStripMenuItem1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.comportToolStripMenuItem1.Name = "comportToolStripMenuItem1";
            resources.ApplyResources(this.comportToolStripMenuItem1, "comportToolStripMenuItem1");
            this.comportToolStripMenuItem1.Click += new System.EventHandler(this.mainMenuToolStripMenuItem_Click);
            // 
            // logToolStripMenuItem
            // 
            this.logToolStripMenuItem.Checked = true;
            this.logToolStripMenuItem.CheckOnClick = true;
            this.logToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.logToolStripMenuItem.Name = "logToolStripMenuItem";
            resources.ApplyResources(this.logToolStripMenuItem, "logToolStripMenuItem");
            this.logToolStripMenuItem.Click += new System.EventHandler(this.mainMenuToolStripMenuItem_Click);
            // 
            // commandsToolStripMenuItem1
            // 
            this.commandsToolStripMenuItem1.Checked = true;
            this.commandsToolStripMenuItem1.CheckOnClick = true;
            this.commandsToolStripMenuItem1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.commandsToolStripMenuItem1.Name = "commandsToolStripMenuItem1";
            resources.ApplyResources(this.commandsToolStripMenuItem1, "commandsToolStripMenuItem1");
            this.commandsToolStripMenuItem1.Click += new System.EventHandler(this.mainMenuToolStripMenuItem_Click);
            // 
            // statusbarToolStripMenuItem
            // 
            this.statusbarToolStripMenuItem.Checked = true;
            this.statusbarToolStripMenuItem.CheckOnClick = true;
            this.statusbarToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.statusbarToolStripMenuItem.Name = "statusbarToolStripMenuItem";
            resources.ApplyResources(this.statusbarToolStripMenuItem, "statusbarToolStripMenuItem");
            this.statusbarToolStripMenuItem.Click += new System.EventHandler(this.statusbarToolStripMenuItem_Click);
            // 
            // toolbarsToolStripMenuItem
            // 
            this.toolbarsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.commandsToolStripMenuItem,
            this.menuToolStripMenuItem});
            this.toolbarsToolStripMenuItem.Name = "toolbarsToolStripMenuItem";
            resources.ApplyResources(this.toolbarsToolStripMenuItem, "toolbarsToolStripMenuItem");
            // 
            // commandsToolStripMenuItem
            // 
            this.commandsToolStripMenuItem.Name = "commandsToolStripMenuItem";
            resources.ApplyResources(this.commandsToolStripMenuItem, "commandsToolStripMenuItem");
            // 
            // menuToolStripMenuItem
            // 
            this.menuToolStripMenuItem.Name = "menuToolStripMenuItem";
            resources.ApplyResources(this.menuToolStripMenuItem, "menuToolStripMenuItem");
            // 
            // logToolStripMenuItem1
            // 
            this.logToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.startLoggingToolStripMenuItem});
            this.logToolStripMenuItem1.Name = "logToolStripMenuItem1";
            resources.ApplyResources(this.logToolStripMenuItem1, "logToolStripMenuItem1");
            // 
            // startLoggingToolStripMenuItem
            // 
            this.startLoggingToolStripMenuItem.Name = "startLoggingToolStripMenuItem";
            resources.ApplyResources(this.startLoggingToolStripMenuItem, "startLoggingToolStripMenuItem");
            this.startLoggingToolStripMenuItem.Click += new System.EventHandler(this.startLoggingToolStripMenuItem_Click);
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.comportsettingsToolStripMenuItem,
            this.logViewSettingsToolStripMenuItem,
            this.optionsToolStripMenuItem});
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            resources.ApplyResources(this.settingsToolStripMenuItem, "settingsToolStripMenuItem");
            // 
            // comportsettingsToolStripMenuItem
            // 
            this.comportsettingsToolStripMenuItem.Name = "comportsettingsToolStripMenuItem";
            resources.ApplyResources(this.comportsettingsToolStripMenuItem, "comportsettingsToolStripMenuItem");
            this.comportsettingsToolStripMenuItem.Click += new System.EventHandler(this.settingsToolStripMenuItem_Click);
            // 
            // logViewSettingsToolStripMenuItem
            // 
            this.logViewSettingsToolStripMenuItem.Name = "logViewSettingsToolStripMenuItem";
            resources.ApplyResources(this.logViewSettingsToolStripMenuItem, "logViewSettingsToolStripMenuItem");
            this.logViewSettingsToolStripMenuItem.Click += new System.EventHandler(this.logViewSettingsToolStripMenuItem_Click);
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            resources.ApplyResources(this.optionsToolStripMenuItem, "optionsToolStripMenuItem");
            this.optionsToolStripMenuItem.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.updateToolStripMenuItem1,
            this.toolStripMenuItem4,
            this.bugReportToolStripMenuItem,
            this.toolStripMenuItem9,
            this.aboutToolStripMenuItem1});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            resources.ApplyResources(this.helpToolStripMenuItem, "helpToolStripMenuItem");
            // 
            // updateToolStripMenuItem1
            // 
            this.updateToolStripMenuItem1.Name = "updateToolStripMenuItem1";
            resources.ApplyResources(this.updateToolStripMenuItem1, "updateToolStripMenuItem1");
            this.updateToolStripMenuItem1.Click += new System.EventHandler(this.updateToolStripMenuItem_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            resources.ApplyResources(this.toolStripMenuItem4, "toolStripMenuItem4");
            // 
            // bugReportToolStripMenuItem
            // 
            this.bugReportToolStripMenuItem.Name = "bugReportToolStripMenuItem";
            resources.ApplyResources(this.bugReportToolStripMenuItem, "bugReportToolStripMenuItem");
            this.bugReportToolStripMenuItem.Click += new System.EventHandler(this.bugReportToolStripMenuItem_Click);
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            resources.ApplyResources(this.toolStripMenuItem9, "toolStripMenuItem9");
            // 
            // aboutToolStripMenuItem1
            // 
            this.aboutToolStripMenuItem1.Name = "aboutToolStripMenuItem1";
            resources.ApplyResources(this.aboutToolStripMenuItem1, "aboutToolStripMenuItem1");
            this.aboutToolStripMenuItem1.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // comporttoolStrip
            // 
            resources.ApplyResources(this.comporttoolStrip, "comporttoolStrip");
            this.comporttoolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.portstoolStripComboBox,
            this.opentoolStripButton1,
            this.refreshtoolStripButton2});
            this.comporttoolStrip.Name = "comporttoolStrip";
            this.comporttoolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
            // 
            // portstoolStripComboBox
            // 
            this.portstoolStripComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.portstoolStripComboBox, "portstoolStripComboBox");
            this.portstoolStripComboBox.Name = "portstoolStripComboBox";
            // 
            // opentoolStripButton1
            // 
            this.opentoolStripButton1.Image = global::Terminal.Properties.Resources.open3;
            resources.ApplyResources(this.opentoolStripButton1, "opentoolStripButton1");
            this.opentoolStripButton1.Name = "opentoolStripButton1";
            this.opentoolStripButton1.Click += new System.EventHandler(this.opentoolStripButton1_Click);
            // 
            // refreshtoolStripButton2
            // 
            resources.ApplyResources(this.refreshtoolStripButton2, "refreshtoolStripButton2");
            this.refreshtoolStripButton2.Name = "refreshtoolStripButton2";
            this.refreshtoolStripButton2.Click += new System.EventHandler(this.refreshtoolStripButton2_Click);
            // 
            // logtoolStrip
            // 
            resources.ApplyResources(this.logtoolStrip, "logtoolStrip");
            this.logtoolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1,
            this.toolStripButton2});
            this.logtoolStrip.Name = "logtoolStrip";
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.toolStripButton1, "toolStripButton1");
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Click += new System.EventHandler(this.cleartoolStripButton1_Click);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.Checked = true;
            this.toolStripButton2.CheckOnClick = true;
            this.toolStripButton2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.toolStripButton2, "toolStripButton2");
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel2,
            this.toolStripStatusLabel3,
            this.toolStripStatusLabel4,
            this.toolStripStatusLabel5});
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Name = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            resources.ApplyResources(this.toolStripStatusLabel1, "toolStripStatusLabel1");
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            resources.ApplyResources(this.toolStripStatusLabel2, "toolStripStatusLabel2");
            // 
            // toolStripStatusLabel3
            // 
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            resources.ApplyResources(this.toolStripStatusLabel3, "toolStripStatusLabel3");
            // 
            // toolStripStatusLabel4
            // 
            this.toolStripStatusLabel4.Name = "toolStripStatusLabel4";
            resources.ApplyResources(this.toolStripStatusLabel4, "toolStripStatusLabel4");
            // 
            // toolStripStatusLabel5
            // 
            this.toolStripStatusLabel5.Name = "toolStripStatusLabel5";
            resources.ApplyResources(this.toolStripStatusLabel5, "toolStripStatusLabel5");
            // 
            // statusBarStrip
            // 
            this.statusBarStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel6,
            this.toolStripStatusLabelcomsettings,
            this.toolStripStatusLabelDTR,
            this.toolStripStatusLabelRTS});
            resources.ApplyResources(this.statusBarStrip, "statusBarStrip");
            this.statusBarStrip.Name = "statusBarStrip";
            this.statusBarStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            // 
            // toolStripStatusLabel6
            // 
            this.toolStripStatusLabel6.Name = "toolStripStatusLabel6";
            resources.ApplyResources(this.toolStripStatusLabel6, "toolStripStatusLabel6");
            // 
            // toolStripStatusLabelcomsettings
            // 
            this.toolStripStatusLabelcomsettings.Name = "toolStripStatusLabelcomsettings";
            resources.ApplyResources(this.toolStripStatusLabelcomsettings, "toolStripStatusLabelcomsettings");
            // 
            // toolStripStatusLabelDTR
            // 
            this.toolStripStatusLabelDTR.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripStatusLabelDTR.BorderStyle = System.Windows.Forms.Border3DStyle.Adjust;
            this.toolStripStatusLabelDTR.Image = global::Terminal.Properties.Resources.green_button;
            this.toolStripStatusLabelDTR.Name = "toolStripStatusLabelDTR";
            resources.ApplyResources(this.toolStripStatusLabelDTR, "toolStripStatusLabelDTR");
            this.toolStripStatusLabelDTR.Click += new System.EventHandler(this.toolStripStatusLabelDTR_Click);
            // 
            // toolStripStatusLabelRTS
            // 
            this.toolStripStatusLabelRTS.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripStatusLabelRTS.BorderStyle = System.Windows.Forms.Border3DStyle.Raised;
            this.toolStripStatusLabelRTS.Image = global::Terminal.Properties.Resources.green_button;
            this.toolStripStatusLabelRTS.Name = "toolStripStatusLabelRTS";
            resources.ApplyResources(this.toolStripStatusLabelRTS, "toolStripStatusLabelRTS");
            this.toolStripStatusLabelRTS.Click += new System.EventHandler(this.toolStripStatusLabelRTS_Click);
            // 
            // SystrayIcon
            // 
            this.SystrayIcon.ContextMenuStrip = this.systraycontextMenuStrip;
            resources.ApplyResources(this.SystrayIcon, "SystrayIcon");
            this.SystrayIcon.Click += new System.EventHandler(this.showHideWindowToolStripMenuItem_Click);
            // 
            // systraycontextMenuStrip
            // 
            this.systraycontextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showHideWindowToolStripMenuItem,
            this.toolStripMenuItem10,
            this.exitToolStripMenuItem});
            this.systraycontextMenuStrip.Name = "systraycontextMenuStrip";
            resources.ApplyResources(this.systraycontextMenuStrip, "systraycontextMenuStrip");
            // 
            // showHideWindowToolStripMenuItem
            // 
            resources.ApplyResources(this.showHideWindowToolStripMenuItem, "showHideWindowToolStripMenuItem");
            this.showHideWindowToolStripMenuItem.Name = "showHideWindowToolStripMenuItem";
            this.showHideWindowToolStripMenuItem.Click += new System.EventHandler(this.showHideWindowToolStripMenuItem_Click);
            // 
            // toolStripMenuItem10
            // 
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            resources.ApplyResources(this.toolStripMenuItem10, "toolStripMenuItem10");
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            resources.ApplyResources(this.exitToolStripMenuItem, "exitToolStripMenuItem");
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click_1);
            // 
            // FormMain
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toolStripContainer1);
            this.Controls.Add(this.statusBarStrip);
            this.Controls.Add(this.statusStrip1);
            this.KeyPreview = true;
            this.Name = "FormMain";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.Shown += new System.EventHandler(this.FormMain_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormMain_FormClosed);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FormMain_KeyUp);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.Resize += new System.EventHandler(this.FormMain_Resize);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormMain_KeyDown);
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.ContentPanel.PerformLayout();
            this.toolStripContainer1.RightToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.RightToolStripPanel.PerformLayout();
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.LogViewcontextMenuStrip.ResumeLayout(false);
            this.findpanel.ResumeLayout(false);
            this.findpanel.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.panelBottom.ResumeLayout(false);
            this.panelBottom.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.commandstoolStrip.ResumeLayout(false);
            this.commandstoolStrip.PerformLayout();
            this.commandscontextMenuStrip.ResumeLayout(false);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.comporttoolStrip.ResumeLayout(false);
            this.comporttoolStrip.PerformLayout();
            this.logtoolStrip.ResumeLayout(false);
            this.logtoolStrip.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.statusBarStrip.ResumeLayout(false);
            this.statusBarStrip.PerformLayout();
            this.systraycontextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Log grid; users cannot add, delete or edit rows, so rows change only through this form's
        /// code.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.ToolStrip comporttoolStrip;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        /// <summary>
        /// Public; its text is the port name that Connect uses and RefreshStatusBar shows.
        /// </summary>
        public System.Windows.Forms.ToolStripComboBox portstoolStripComboBox;
        private System.Windows.Forms.ToolStripButton opentoolStripButton1;
        private System.Windows.Forms.ToolStripButton refreshtoolStripButton2;
        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// Holds the command to send and, in its item list, the history of sent commands, newest
        /// first.
        /// </summary>
        private System.Windows.Forms.ComboBox cmdComboBox;
        private System.Windows.Forms.Button sendbutton;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel3;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel4;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel5;
        private System.Windows.Forms.ContextMenuStrip LogViewcontextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem updateToolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolbarsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem commandsToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem menuToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem autoScrollToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolbarsToolStripMenuItem2;
        public System.Windows.Forms.ToolStripMenuItem comportToolStripMenuItem1;
        public System.Windows.Forms.ToolStripMenuItem logToolStripMenuItem;
        /// <summary>
        /// Public command strip: index 0 is the new button, index 1 a separator, and saved commands
        /// start at index 2.
        /// </summary>
        public System.Windows.Forms.ToolStrip commandstoolStrip;
        private System.Windows.Forms.ToolStripButton newtoolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStrip logtoolStrip;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        public System.Windows.Forms.ContextMenuStrip commandscontextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        public System.Windows.Forms.ToolStripMenuItem showHeadersToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
        public System.Windows.Forms.ToolStripMenuItem iconsToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem timeStampToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem textToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
        private System.Windows.Forms.DataGridViewImageColumn Icon;
        private System.Windows.Forms.DataGridViewTextBoxColumn LogTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn LogText;
        public System.Windows.Forms.ToolStripMenuItem mainMenuToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem commandsToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem7;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem8;
        private System.Windows.Forms.ToolStripMenuItem bugReportToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem9;
        private System.Windows.Forms.Panel findpanel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Button xbutton;
        /// <summary>
        /// Search text; its KeyUp handler searches forward as the user types and turns the box red
        /// when nothing matches.
        /// </summary>
        private System.Windows.Forms.TextBox findtextBox;
        private System.Windows.Forms.ToolStripMenuItem findToolStripMenuItem;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button nextbutton;
        private System.Windows.Forms.Button previousbutton;
        private System.Windows.Forms.Button highlightallbutton;
        private System.Windows.Forms.CheckBox matchcasecheckBox;
        private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem comportsettingsToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem statusbarToolStripMenuItem;
        private System.Windows.Forms.StatusStrip statusBarStrip;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelRTS;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelDTR;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel6;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelcomsettings;
        private System.Windows.Forms.ToolStripMenuItem logViewSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
        /// <summary>
        /// Tray icon, shown only while minimize-to-tray has hidden the form; clicking it restores
        /// the window.
        /// </summary>
        private System.Windows.Forms.NotifyIcon SystrayIcon;
        private System.Windows.Forms.ContextMenuStrip systraycontextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem showHideWindowToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem10;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem logToolStripMenuItem1;
        /// <summary>
        /// Its caption switches between the start and stop resource strings as file logging is
        /// toggled.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem startLoggingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem edittoolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem deleteCommandToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem moveUpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem moveDownToolStripMenuItem;
        /// <summary>
        /// Separator in the command context menu, placed just before the item that deletes all
        /// commands.
        /// </summary>
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem11;

        #endregion
    }
}
