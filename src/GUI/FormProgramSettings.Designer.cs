using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Terminal.GUI
{
    public class FormProgramSettings : Form
    {
        private static FormProgramSettings instance;
        private Button cancelbutton;
        private LinkLabel defaultslinkLabel;
        public CheckBox minimizetosystraycheckBox;
        private IContainer components = null;
       
        public FormProgramSettings()
        {
            instance = this;
            InitializeComponent();
        }

        public static FormProgramSettings Instance { get { return instance; } }
        
        private void FormOptions_KeyPress(object sender, KeyPressEventArgs e)
        {            
            if (e.KeyChar == (char)Keys.Escape)
            {
                this.Close();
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

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormProgramSettings));
            this.cancelbutton = new Button();
            this.defaultslinkLabel = new LinkLabel();
            this.minimizetosystraycheckBox = new CheckBox();
            this.SuspendLayout();
            // 
            // cancelbutton
            // 
            resources.ApplyResources(this.cancelbutton, "cancelbutton");
            this.cancelbutton.Name = "cancelbutton";
            this.cancelbutton.UseVisualStyleBackColor = true;
            this.cancelbutton.Click += new EventHandler(this.cancelbutton_Click);
            // 
            // defaultslinkLabel
            // 
            resources.ApplyResources(this.defaultslinkLabel, "defaultslinkLabel");
            this.defaultslinkLabel.Name = "defaultslinkLabel";
            this.defaultslinkLabel.TabStop = true;
            // 
            // minimizetosystraycheckBox
            // 
            resources.ApplyResources(this.minimizetosystraycheckBox, "minimizetosystraycheckBox");
            this.minimizetosystraycheckBox.Name = "minimizetosystraycheckBox";
            this.minimizetosystraycheckBox.UseVisualStyleBackColor = true;
            // 
            // FormProgramSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.minimizetosystraycheckBox);
            this.Controls.Add(this.cancelbutton);
            this.Controls.Add(this.defaultslinkLabel);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.Name = "FormProgramSettings";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.KeyPress += new KeyPressEventHandler(this.FormOptions_KeyPress);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
