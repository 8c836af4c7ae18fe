/*
 * A dialog holding the log view's end-of-line choice and its maximum line count in two public
 * controls. The static Instance property hands the most recently built form to other code, which
 * reads the controls without keeping a reference. Cancel, Enter and Escape all just close the
 * dialog.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Terminal.GUI
{
    /// <summary>
    /// EOL and maximum line count of the log view. FormMain applies them when the dialog closes.
    /// </summary>
    public class FormLogViewSettings : Form
    {
        private static FormLogViewSettings instance;
        private Label label1;
        private Label label2;
        public ComboBox eolcomboBox;
        public NumericUpDown numericUpDown1;
        private Button cancelbutton;
        private IContainer components = null;

        public FormLogViewSettings()
        {
            // Each construction replaces this reference, so Instance always returns the newest
            // form. Nothing here clears it, so it stays set even after that form has closed.
            instance = this;
            InitializeComponent();
        }

        public static FormLogViewSettings Instance { get { return instance; } }

        private void FormLogViewSettings_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter || e.KeyChar == (char)Keys.Escape)
            {
                Close();
            }
        }

        private void cancelbutton_Click(object sender, EventArgs e)
        {
            Close();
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
        /// The line limit spinner allows 1 to 1,000,000 and starts at 5000. The EOL list is a
        /// drop-down list whose three entries are loaded from the form's resources.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormLogViewSettings));
            this.label1 = new Label();
            this.label2 = new Label();
            this.eolcomboBox = new ComboBox();
            this.numericUpDown1 = new NumericUpDown();
            this.cancelbutton = new Button();
            ((ISupportInitialize)(this.numericUpDown1)).BeginInit();
            this.SuspendLayout();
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
            // eolcomboBox
            // 
            this.eolcomboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.eolcomboBox.FormattingEnabled = true;
            this.eolcomboBox.Items.AddRange(new object[] {
            resources.GetString("eolcomboBox.Items"),
            resources.GetString("eolcomboBox.Items1"),
            resources.GetString("eolcomboBox.Items2")});
            resources.ApplyResources(this.eolcomboBox, "eolcomboBox");
            this.eolcomboBox.Name = "eolcomboBox";
            // 
            // numericUpDown1
            // 
            resources.ApplyResources(this.numericUpDown1, "numericUpDown1");
            this.numericUpDown1.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.numericUpDown1.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Value = new decimal(new int[] { 5000, 0, 0, 0 });
            // 
            // cancelbutton
            // 
            resources.ApplyResources(this.cancelbutton, "cancelbutton");
            this.cancelbutton.Name = "cancelbutton";
            this.cancelbutton.UseVisualStyleBackColor = true;
            this.cancelbutton.Click += new EventHandler(this.cancelbutton_Click);
            // 
            // FormLogViewSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.cancelbutton);
            this.Controls.Add(this.numericUpDown1);
            this.Controls.Add(this.eolcomboBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.Name = "FormLogViewSettings";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.KeyPress += new KeyPressEventHandler(this.FormLogViewSettings_KeyPress);
            ((ISupportInitialize)(this.numericUpDown1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
