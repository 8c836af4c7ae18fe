/*
 * A small about box with three public labels that the caller fills, closed by its OK button or by
 * Enter or Escape. The labels are public so that code outside the form can set their text before
 * showing it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Terminal.GUI
{
    /// <summary>
    /// About box. FormMain fills the labels with the assembly's product, description and version.
    /// </summary>
    public class FormAbout : Form
    {
        public Label productlabel;
        public Label Desclabel;
        public Label verlabel;
        private Button okbutton;
        private IContainer components = null;

        public FormAbout()
        {
            InitializeComponent();
        }

        private void okbutton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FormAbout_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyPreview is switched on in InitializeComponent, so these keys reach the form
            // before the focused button and close the box from any control.
            if (e.KeyChar == (char)Keys.Enter || e.KeyChar == (char)Keys.Escape)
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormAbout));
            this.productlabel = new Label();
            this.Desclabel = new Label();
            this.verlabel = new Label();
            this.okbutton = new Button();
            this.SuspendLayout();
            // 
            // productlabel
            // 
            resources.ApplyResources(this.productlabel, "productlabel");
            this.productlabel.Name = "productlabel";
            // 
            // Desclabel
            // 
            resources.ApplyResources(this.Desclabel, "Desclabel");
            this.Desclabel.Name = "Desclabel";
            // 
            // verlabel
            // 
            resources.ApplyResources(this.verlabel, "verlabel");
            this.verlabel.Name = "verlabel";
            // 
            // okbutton
            // 
            resources.ApplyResources(this.okbutton, "okbutton");
            this.okbutton.Name = "okbutton";
            this.okbutton.UseVisualStyleBackColor = true;
            this.okbutton.Click += new EventHandler(this.okbutton_Click);
            // 
            // FormAbout
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.okbutton);
            this.Controls.Add(this.verlabel);
            this.Controls.Add(this.Desclabel);
            this.Controls.Add(this.productlabel);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAbout";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.KeyPress += new KeyPressEventHandler(this.FormAbout_KeyPress);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
