/*
 * A read-only text window whose public text box the caller fills before showing it. The Cancel
 * button or the Escape key closes it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Terminal.GUI
{
    /// <summary>
    /// Shows the whole text of one log row.
    /// </summary>
    public class FormView : Form
    {
        public TextBox textBox1;
        private Button cancelbutton;
        private IContainer components = null;

        public FormView()
        {
            InitializeComponent();
        }

        private void cancelbutton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FormView_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Unlike the other dialogs, this one ignores Enter. KeyPreview lets the form see
            // Escape before the read-only text box does.
            if (e.KeyChar == (char)Keys.Escape)
            {
                Close();
            }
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormView));
            this.textBox1 = new TextBox();
            this.cancelbutton = new Button();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            // 
            // cancelbutton
            // 
            resources.ApplyResources(this.cancelbutton, "cancelbutton");
            this.cancelbutton.Name = "cancelbutton";
            this.cancelbutton.UseVisualStyleBackColor = true;
            this.cancelbutton.Click += new EventHandler(this.cancelbutton_Click);
            // 
            // FormView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.cancelbutton);
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.Name = "FormView";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.KeyPress += new KeyPressEventHandler(this.FormView_KeyPress);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
