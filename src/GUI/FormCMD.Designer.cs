using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Terminal.GUI
{
    public class FormCMD : Form
    {
        public TextBox CMDtextBox;
        private Button okbutton;
        private Button cancelbutton;
        public int cmd_id = -1;
        private IContainer components = null;

        public FormCMD()
        {
            InitializeComponent();            
        }
        
        private void okbutton_Click(object sender, EventArgs e)
        {
            this.AddCommandToToolbar();
            this.Close();
        }

        private void AddCommandToToolbar()
        {
            if (!string.IsNullOrEmpty(this.CMDtextBox.Text))
            {
                if (cmd_id == -1) // create new command
                {
                    ToolStripButton command = new ToolStripButton(CMDtextBox.Text);
                    command.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                    command.Name = "command_" + FormMain.Instance.commandstoolStrip.Items.Count.ToString();
                    // The context menu finds a button by its name, so a name still in use is skipped.
                    for (int n = FormMain.Instance.commandstoolStrip.Items.Count + 1; FormMain.Instance.commandstoolStrip.Items.ContainsKey(command.Name); n++)
                        command.Name = "command_" + n.ToString();
                    if(!Program.PortInf.Connected) command.Enabled = false;
                    command.MouseUp += new MouseEventHandler(FormMain.Instance.OnMouseUp);
                    command.MouseDown += new MouseEventHandler(FormMain.Instance.OnMouseUp);
                    FormMain.Instance.commandstoolStrip.Items.Add(command);
                }
                else // edit existing command
                {
                    FormMain.Instance.commandstoolStrip.Items[cmd_id].Text = CMDtextBox.Text;
                }
                // Mono's ToolStripPanel keeps a strip at the size it had when first laid out.
                FormMain.Instance.commandstoolStrip.Size = FormMain.Instance.commandstoolStrip.GetPreferredSize(System.Drawing.Size.Empty);
            }
        }        

        private void cancelbutton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FormCMD_KeyPress(object sender, KeyPressEventArgs e)
        {
            if(e.KeyChar == (char)Keys.Enter)
            {
                AddCommandToToolbar();
                Close();
            }
            if(e.KeyChar == (char)Keys.Escape)
            {
                Close();
            }            
        }

        private void FormCMD_Shown(object sender, EventArgs e)
        {
            CMDtextBox.Focus();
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormCMD));
            this.CMDtextBox = new TextBox();
            this.okbutton = new Button();
            this.cancelbutton = new Button();
            this.SuspendLayout();
            // 
            // CMDtextBox
            // 
            resources.ApplyResources(this.CMDtextBox, "CMDtextBox");
            this.CMDtextBox.Name = "CMDtextBox";
            // 
            // okbutton
            // 
            resources.ApplyResources(this.okbutton, "okbutton");
            this.okbutton.Name = "okbutton";
            this.okbutton.UseVisualStyleBackColor = true;
            this.okbutton.Click += new EventHandler(this.okbutton_Click);
            // 
            // cancelbutton
            // 
            resources.ApplyResources(this.cancelbutton, "cancelbutton");
            this.cancelbutton.Name = "cancelbutton";
            this.cancelbutton.UseVisualStyleBackColor = true;
            this.cancelbutton.Click += new EventHandler(this.cancelbutton_Click);
            // 
            // FormCMD
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.cancelbutton);
            this.Controls.Add(this.okbutton);
            this.Controls.Add(this.CMDtextBox);
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.Name = "FormCMD";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Shown += new EventHandler(this.FormCMD_Shown);
            this.KeyPress += new KeyPressEventHandler(this.FormCMD_KeyPress);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
