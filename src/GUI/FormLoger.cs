/*
 * A window that shows strings appended through WriteToLog in a list box, keeping the newest line
 * scrolled into view. ControlBox is off, so the title bar has no close button.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Terminal.GUI
{
    /// <summary>
    /// Debug log window, opened when the program starts with /debug. It stays open until the
    /// program ends.
    /// </summary>
    public class FormLoger : Form
    {
        private ListBox loglistBox;
        private IContainer components = null;

        public FormLoger()
        {
            InitializeComponent();
        }

        public void WriteToLog(string str)
        {
            loglistBox.Items.Add(str);
            // TopIndex set to the last index, Count - 1, scrolls the list so the entry just added
            // is visible.
            loglistBox.TopIndex = loglistBox.Items.Count - 1;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormLoger));
            this.loglistBox = new ListBox();
            this.SuspendLayout();
            // 
            // loglistBox
            // 
            resources.ApplyResources(this.loglistBox, "loglistBox");
            this.loglistBox.FormattingEnabled = true;
            this.loglistBox.Name = "loglistBox";
            // 
            // FormLoger
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.loglistBox);
            this.Name = "FormLoger";
            this.ShowIcon = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
