/*
 * A Windows Forms dialog that edits the shared serial-port settings held in Program.PortInf. When
 * the form is shown, it copies the rate, data bits, parity, stop bits and DTR/RTS flags into its
 * combo boxes and two private flags. Clicking the DTR or RTS picture, or its caption, flips that
 * flag and redraws a green or red image. ApplySettings writes everything back to Program.PortInf;
 * it runs after the button click and after every key press.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Terminal.Properties;

namespace Terminal.GUI
{
    public class FormSerialPortSettings : Form
    {
        /// <summary>
        /// Set by the constructor, so it refers to the most recently created form and stays null
        /// until one exists.
        /// </summary>
        private static FormSerialPortSettings instance;
        private TableLayoutPanel tableLayoutPanel1;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private LinkLabel defaultslinkLabel;
        public ComboBox bitpersecondcomboBox;
        public ComboBox databitscomboBox;
        public ComboBox paritycomboBox;
        public ComboBox stopbitscomboBox;
        private Panel panel1;
        public PictureBox pictureBoxRTS;
        private Label label7;
        public PictureBox pictureBoxDTR;
        private Label label6;
        public PictureBox pictureBoxDCD;
        private Label label10;
        public PictureBox pictureBoxDSR;
        private Label label9;
        public PictureBox pictureBoxCTS;
        private Label label8;
        private Button cancelbutton;
        /// <summary>
        /// Pending line states, held here until ApplySettings copies them out; FormSerialPort_Shown
        /// overwrites the false defaults.
        /// </summary>
        private bool DTR = false;
        private bool RTS = false;
        private System.ComponentModel.IContainer components = null;

        public FormSerialPortSettings()
        {
            instance = this;

            InitializeComponent();
        }

        public static FormSerialPortSettings Instance { get { return instance; } }

        private void defaultslinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            RestoreDefaults();
        }

        public void RestoreDefaults()
        {
            // Defaults are chosen by list position, so they depend on the resource item order:
            // rate entry 11 of 21, data-bits entry 3 of 4, the parity slot that Shown uses for
            // "None", and the stop-bits slot it uses for "One". Nothing reaches Program.PortInf
            // until the next ApplySettings.
            bitpersecondcomboBox.Text = bitpersecondcomboBox.Items[11].ToString();
            databitscomboBox.Text = databitscomboBox.Items[3].ToString();

            paritycomboBox.Text = paritycomboBox.Items[2].ToString();

            stopbitscomboBox.Text = stopbitscomboBox.Items[0].ToString();

            DTR = true;
            RTS = true;

            RefreshPicturesFlowControl();
        }

        private void cancelbutton_Click(object sender, EventArgs e)
        {
            ApplySettings();
            Close();
        }

        private void FormSerialPort_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyPreview is on, so this handler also sees keys typed into the combo boxes. Neither
            // branch returns, which means ApplySettings below runs for Enter, Escape and every
            // other key.
            if (e.KeyChar == '\r')
            {
                Close();
            }
            if (e.KeyChar == (char)Keys.Escape)
            {
                Close();
            }
            ApplySettings();
        }

        private void FormSerialPort_Shown(object sender, EventArgs e)
        {
            bitpersecondcomboBox.Text = Program.PortInf.BitsPerSecond.ToString();
            databitscomboBox.Text = Program.PortInf.DataBits.ToString();
            // Each enum name maps to a fixed item index, so the resource order must stay Even,
            // Mark, None, Odd, Space. A name with no case leaves the box as it was.
            switch (Program.PortInf.Parity.ToString())
            {
                case "Even":
                    paritycomboBox.Text = paritycomboBox.Items[0].ToString();
                    break;
                case "Mark":
                    paritycomboBox.Text = paritycomboBox.Items[1].ToString();
                    break;
                case "None":
                    paritycomboBox.Text = paritycomboBox.Items[2].ToString();
                    break;
                case "Odd":
                    paritycomboBox.Text = paritycomboBox.Items[3].ToString();
                    break;
                case "Space":
                    paritycomboBox.Text = paritycomboBox.Items[4].ToString();
                    break;
            }
            // StopBits.None has no case, so the box keeps its previous selection.
            switch (Program.PortInf.StopBits.ToString())
            {
                case "One":
                    stopbitscomboBox.Text = stopbitscomboBox.Items[0].ToString();
                    break;
                case "OnePointFive":
                    stopbitscomboBox.Text = stopbitscomboBox.Items[1].ToString();
                    break;
                case "Two":
                    stopbitscomboBox.Text = stopbitscomboBox.Items[2].ToString();
                    break;
            }
            DTR = Program.PortInf.var_DTR;
            RTS = Program.PortInf.var_RTS;
            RefreshPicturesFlowControl();
        }

        /// <summary>
        /// Only DTR and RTS are redrawn; the CTS, DSR and DCD pictures keep whatever images the
        /// resources gave them.
        /// </summary>
        private void RefreshPicturesFlowControl()
        {
            if (DTR)
            {
                pictureBoxDTR.Image = Resources.green_button;
            }
            else
            {
                pictureBoxDTR.Image = Resources.red_button2;
            }

            if (RTS)
            {
                pictureBoxRTS.Image = Resources.green_button;
            }
            else
            {
                pictureBoxRTS.Image = Resources.red_button2;
            }
        }

        /// <summary>
        /// label6 is wired to this handler too, so clicking the caption also toggles the flag.
        /// </summary>
        private void pictureBoxDTR_Click(object sender, EventArgs e)
        {
            if (DTR == true)
            {
                DTR = false;
            }
            else
            {
                DTR = true;
            }
            RefreshPicturesFlowControl();
        }

        private void pictureBoxRTS_Click(object sender, EventArgs e)
        {
            if (RTS == true)
            {
                RTS = false;
            }
            else
            {
                RTS = true;
            }
            RefreshPicturesFlowControl();
        }

        /// <summary>
        /// The CTS, DSR and DCD handlers, also wired to their captions, change no state; they only
        /// redraw the DTR and RTS images.
        /// </summary>
        private void pictureBoxCTS_Click(object sender, EventArgs e)
        {
            RefreshPicturesFlowControl();
        }

        private void pictureBoxDSR_Click(object sender, EventArgs e)
        {
            RefreshPicturesFlowControl();
        }

        private void pictureBoxDCD_Click(object sender, EventArgs e)
        {
            RefreshPicturesFlowControl();
        }

        private void ApplySettings()
        {
            // Only this box is editable, so its text is whatever the user typed. Text that is not a
            // rate above zero (an emptied box, a letter) leaves the stored value unchanged.
            int bitsPerSecond;
            if (int.TryParse(bitpersecondcomboBox.Text, out bitsPerSecond) && bitsPerSecond > 0)
            {
                Program.PortInf.BitsPerSecond = bitsPerSecond;
            }

            // This box is a DropDownList, so its text is always one of its items, and
            // Convert.ToInt32 parses it.
            Program.PortInf.DataBits = Convert.ToInt32(databitscomboBox.Text);

            // Parity is matched on literal English names, so a box item with different text leaves
            // the stored parity unchanged.
            switch (paritycomboBox.Text)
            {
                case "Even":
                    Program.PortInf.Parity = System.IO.Ports.Parity.Even;
                    break;
                case "Mark":
                    Program.PortInf.Parity = System.IO.Ports.Parity.Mark;
                    break;
                case "None":
                    Program.PortInf.Parity = System.IO.Ports.Parity.None;
                    break;
                case "Odd":
                    Program.PortInf.Parity = System.IO.Ports.Parity.Odd;
                    break;
                case "Space":
                    Program.PortInf.Parity = System.IO.Ports.Parity.Space;
                    break;
            }

            // Shown selects stop bits by index, but this switch matches on text, so a round trip
            // works only while items 0 to 2 read "1", "1.5" and "2".
            switch (stopbitscomboBox.Text)
            {
                case "1":
                    Program.PortInf.StopBits = System.IO.Ports.StopBits.One;
                    break;
                case "1.5":
                    Program.PortInf.StopBits = System.IO.Ports.StopBits.OnePointFive;
                    break;
                case "2":
                    Program.PortInf.StopBits = System.IO.Ports.StopBits.Two;
                    break;
            }

            // Copied unconditionally, so toggles made in the dialog take effect on any apply,
            // including one triggered by a key press.
            Program.PortInf.var_DTR = DTR;
            Program.PortInf.var_RTS = RTS;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// All combo item lists, captions and layout come from the form's resource file. The
        /// index-based selections in RestoreDefaults and Shown rely on the item order loaded here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSerialPortSettings));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.bitpersecondcomboBox = new System.Windows.Forms.ComboBox();
            this.databitscomboBox = new System.Windows.Forms.ComboBox();
            this.paritycomboBox = new System.Windows.Forms.ComboBox();
            this.stopbitscomboBox = new System.Windows.Forms.ComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pictureBoxDCD = new System.Windows.Forms.PictureBox();
            this.label10 = new System.Windows.Forms.Label();
            this.pictureBoxDSR = new System.Windows.Forms.PictureBox();
            this.label9 = new System.Windows.Forms.Label();
            this.pictureBoxCTS = new System.Windows.Forms.PictureBox();
            this.label8 = new System.Windows.Forms.Label();
            this.pictureBoxRTS = new System.Windows.Forms.PictureBox();
            this.label7 = new System.Windows.Forms.Label();
            this.pictureBoxDTR = new System.Windows.Forms.PictureBox();
            this.label6 = new System.Windows.Forms.Label();
            this.defaultslinkLabel = new System.Windows.Forms.LinkLabel();
            this.cancelbutton = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDCD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDSR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCTS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRTS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDTR)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.label1, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.label2, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.label3, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.label4, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.label5, 1, 9);
            this.tableLayoutPanel1.Controls.Add(this.bitpersecondcomboBox, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.databitscomboBox, 3, 3);
            this.tableLayoutPanel1.Controls.Add(this.paritycomboBox, 3, 5);
            this.tableLayoutPanel1.Controls.Add(this.stopbitscomboBox, 3, 7);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 3, 9);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // bitpersecondcomboBox
            // 
            this.bitpersecondcomboBox.FormattingEnabled = true;
            this.bitpersecondcomboBox.Items.AddRange(new object[] {
            resources.GetString("bitpersecondcomboBox.Items"),
            resources.GetString("bitpersecondcomboBox.Items1"),
            resources.GetString("bitpersecondcomboBox.Items2"),
            resources.GetString("bitpersecondcomboBox.Items3"),
            resources.GetString("bitpersecondcomboBox.Items4"),
            resources.GetString("bitpersecondcomboBox.Items5"),
            resources.GetString("bitpersecondcomboBox.Items6"),
            resources.GetString("bitpersecondcomboBox.Items7"),
            resources.GetString("bitpersecondcomboBox.Items8"),
            resources.GetString("bitpersecondcomboBox.Items9"),
            resources.GetString("bitpersecondcomboBox.Items10"),
            resources.GetString("bitpersecondcomboBox.Items11"),
            resources.GetString("bitpersecondcomboBox.Items12"),
            resources.GetString("bitpersecondcomboBox.Items13"),
            resources.GetString("bitpersecondcomboBox.Items14"),
            resources.GetString("bitpersecondcomboBox.Items15"),
            resources.GetString("bitpersecondcomboBox.Items16"),
            resources.GetString("bitpersecondcomboBox.Items17"),
            resources.GetString("bitpersecondcomboBox.Items18"),
            resources.GetString("bitpersecondcomboBox.Items19"),
            resources.GetString("bitpersecondcomboBox.Items20")});
            resources.ApplyResources(this.bitpersecondcomboBox, "bitpersecondcomboBox");
            this.bitpersecondcomboBox.Name = "bitpersecondcomboBox";
            // 
            // databitscomboBox
            // 
            this.databitscomboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.databitscomboBox.FormattingEnabled = true;
            this.databitscomboBox.Items.AddRange(new object[] {
            resources.GetString("databitscomboBox.Items"),
            resources.GetString("databitscomboBox.Items1"),
            resources.GetString("databitscomboBox.Items2"),
            resources.GetString("databitscomboBox.Items3")});
            resources.ApplyResources(this.databitscomboBox, "databitscomboBox");
            this.databitscomboBox.Name = "databitscomboBox";
            // 
            // paritycomboBox
            // 
            this.paritycomboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.paritycomboBox.FormattingEnabled = true;
            this.paritycomboBox.Items.AddRange(new object[] {
            resources.GetString("paritycomboBox.Items"),
            resources.GetString("paritycomboBox.Items1"),
            resources.GetString("paritycomboBox.Items2"),
            resources.GetString("paritycomboBox.Items3"),
            resources.GetString("paritycomboBox.Items4")});
            resources.ApplyResources(this.paritycomboBox, "paritycomboBox");
            this.paritycomboBox.Name = "paritycomboBox";
            // 
            // stopbitscomboBox
            // 
            this.stopbitscomboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.stopbitscomboBox.FormattingEnabled = true;
            this.stopbitscomboBox.Items.AddRange(new object[] {
            resources.GetString("stopbitscomboBox.Items"),
            resources.GetString("stopbitscomboBox.Items1"),
            resources.GetString("stopbitscomboBox.Items2")});
            resources.ApplyResources(this.stopbitscomboBox, "stopbitscomboBox");
            this.stopbitscomboBox.Name = "stopbitscomboBox";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.pictureBoxDCD);
            this.panel1.Controls.Add(this.label10);
            this.panel1.Controls.Add(this.pictureBoxDSR);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.pictureBoxCTS);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.pictureBoxRTS);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.pictureBoxDTR);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Name = "panel1";
            // 
            // pictureBoxDCD
            // 
            resources.ApplyResources(this.pictureBoxDCD, "pictureBoxDCD");
            this.pictureBoxDCD.Name = "pictureBoxDCD";
            this.pictureBoxDCD.TabStop = false;
            this.pictureBoxDCD.Click += new System.EventHandler(this.pictureBoxDCD_Click);
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            this.label10.Click += new System.EventHandler(this.pictureBoxDCD_Click);
            // 
            // pictureBoxDSR
            // 
            resources.ApplyResources(this.pictureBoxDSR, "pictureBoxDSR");
            this.pictureBoxDSR.Name = "pictureBoxDSR";
            this.pictureBoxDSR.TabStop = false;
            this.pictureBoxDSR.Click += new System.EventHandler(this.pictureBoxDSR_Click);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            this.label9.Click += new System.EventHandler(this.pictureBoxDSR_Click);
            // 
            // pictureBoxCTS
            // 
            resources.ApplyResources(this.pictureBoxCTS, "pictureBoxCTS");
            this.pictureBoxCTS.Name = "pictureBoxCTS";
            this.pictureBoxCTS.TabStop = false;
            this.pictureBoxCTS.Click += new System.EventHandler(this.pictureBoxCTS_Click);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            this.label8.Click += new System.EventHandler(this.pictureBoxCTS_Click);
            // 
            // pictureBoxRTS
            // 
            resources.ApplyResources(this.pictureBoxRTS, "pictureBoxRTS");
            this.pictureBoxRTS.Name = "pictureBoxRTS";
            this.pictureBoxRTS.TabStop = false;
            this.pictureBoxRTS.Click += new System.EventHandler(this.pictureBoxRTS_Click);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            this.label7.Click += new System.EventHandler(this.pictureBoxRTS_Click);
            // 
            // pictureBoxDTR
            // 
            resources.ApplyResources(this.pictureBoxDTR, "pictureBoxDTR");
            this.pictureBoxDTR.Name = "pictureBoxDTR";
            this.pictureBoxDTR.TabStop = false;
            this.pictureBoxDTR.Click += new System.EventHandler(this.pictureBoxDTR_Click);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            this.label6.Click += new System.EventHandler(this.pictureBoxDTR_Click);
            // 
            // defaultslinkLabel
            // 
            resources.ApplyResources(this.defaultslinkLabel, "defaultslinkLabel");
            this.defaultslinkLabel.Name = "defaultslinkLabel";
            ((System.Windows.Forms.Label)(this.defaultslinkLabel)).TabStop = true;
            this.defaultslinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.defaultslinkLabel_LinkClicked);
            // 
            // cancelbutton
            // 
            resources.ApplyResources(this.cancelbutton, "cancelbutton");
            this.cancelbutton.Name = "cancelbutton";
            this.cancelbutton.UseVisualStyleBackColor = true;
            this.cancelbutton.Click += new System.EventHandler(this.cancelbutton_Click);
            // 
            // FormSerialPortSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.cancelbutton);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.defaultslinkLabel);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSerialPort";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Shown += new System.EventHandler(this.FormSerialPort_Shown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FormSerialPort_KeyPress);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDCD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDSR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCTS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRTS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDTR)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
