/*
 * Persists the terminal's window, toolbar, log view, serial port and command-button settings
 * between runs through two Config files in the executable's directory, one for settings and one
 * for the command list. The constructor opens or creates both. SaveOptions copies the current
 * control and port state into them and saves. LoadOptions reads it back with a default for every
 * entry and pushes the values onto the forms' controls and Program.PortInf. Command buttons are
 * stored as numbered entries that end at the first empty one, so saving blanks every slot past the
 * last button.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;

namespace Terminal
{
	/// <summary>
	/// Class save and load terminal setting in xml config files
	/// </summary>
	class LoadAndSave
	{
		private Config cfg; // settings.xml
		private Config cfgCommands; // commands.xml

		/// <summary>
		/// Constructor
		/// </summary>
		public LoadAndSave()
		{
			// Both files are created with an empty root when missing, so the first run starts from
			// defaults.
			cfg = new Config();
			cfg.openXmlFile(getProgramDirectory() + "\\settings.xml", true);

			cfgCommands = new Config();
			cfgCommands.openXmlFile(getProgramDirectory() + "\\commands.xml", true);
		}

		/// <summary>
		/// Save Terminal settings
		/// </summary>
		public void SaveOptions()
		{
			try
			{
				// When maximized, only the flag is written and the previously stored bounds stay
				// in the file untouched.
				if (FormMain.Instance.WindowState != FormWindowState.Maximized)
				{
					// A minimized window (in the tray, say) reports its minimized place and size;
					// RestoreBounds keeps the normal ones.
					Rectangle bounds = (FormMain.Instance.WindowState == FormWindowState.Minimized) ? FormMain.Instance.RestoreBounds : FormMain.Instance.Bounds;
					cfg.setValue("root/Settings/Window/Top", bounds.Top.ToString());
					cfg.setValue("root/Settings/Window/Left", bounds.Left.ToString());
					cfg.setValue("root/Settings/Window/Width", bounds.Width.ToString());
					cfg.setValue("root/Settings/Window/Height", bounds.Height.ToString());
					cfg.setValue("root/Settings/Window/Maximized", "False");
				}
				else// maximized
				{
					cfg.setValue("root/Settings/Window/Maximized", "True");
				}

				cfg.setValue("root/Settings/Toolbars/MainMenu", FormMain.Instance.mainMenuToolStripMenuItem.Checked.ToString());
				cfg.setValue("root/Settings/Toolbars/COMPort", FormMain.Instance.comportToolStripMenuItem1.Checked.ToString());
				cfg.setValue("root/Settings/Toolbars/Log", FormMain.Instance.logToolStripMenuItem.Checked.ToString());
				cfg.setValue("root/Settings/Toolbars/Commands", FormMain.Instance.commandsToolStripMenuItem1.Checked.ToString());

				cfg.setValue("root/Settings/StatusBar", FormMain.Instance.statusbarToolStripMenuItem.Checked.ToString());

				cfg.setValue("root/Settings/LogView/Headers", FormMain.Instance.showHeadersToolStripMenuItem.Checked.ToString());

				cfg.setValue("root/Settings/LogView/Columns/Icons", FormMain.Instance.iconsToolStripMenuItem.Checked.ToString());
				cfg.setValue("root/Settings/LogView/Columns/TimeStamp", FormMain.Instance.timeStampToolStripMenuItem.Checked.ToString());
				cfg.setValue("root/Settings/LogView/Columns/Text", FormMain.Instance.textToolStripMenuItem.Checked.ToString());

				// Parity and StopBits are stored as their enum names, which are the strings the
				// switches in LoadOptions match.
				cfg.setValue("root/Settings/Port/Name", Terminal.Program.PortInf.Name);
				cfg.setValue("root/Settings/Port/BitsPerSecond", Terminal.Program.PortInf.BitsPerSecond.ToString());
				cfg.setValue("root/Settings/Port/DataBits", Terminal.Program.PortInf.DataBits.ToString());
				cfg.setValue("root/Settings/Port/Parity", Terminal.Program.PortInf.Parity.ToString());
				cfg.setValue("root/Settings/Port/StopBits", Terminal.Program.PortInf.StopBits.ToString());
				cfg.setValue("root/Settings/Port/FlowControl/DTR", Terminal.Program.PortInf.var_DTR.ToString());
				cfg.setValue("root/Settings/Port/FlowControl/RTS", Terminal.Program.PortInf.var_RTS.ToString());

				// The command list goes to the second file and is saved there at once; the
				// settings file is saved only at the end of this method.
				SaveCommandsList();

				cfg.setValue("root/Settings/MinimizeToSystray", Terminal.GUI.FormProgramSettings.Instance.minimizetosystraycheckBox.Checked.ToString());
				cfg.setValue("root/LogViewWindow/EOL", Terminal.GUI.FormLogViewSettings.Instance.eolcomboBox.Text);
				cfg.setValue("root/LogViewWindow/MaxLinesCount", Terminal.GUI.FormLogViewSettings.Instance.numericUpDown1.Value.ToString());

				// Nothing reaches settings.xml until this call; an exception earlier in the method
				// skips it and is shown in a message box.
				cfg.save();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, null, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Load Terminal settings
		/// </summary>
		public void LoadOptions()
		{
			try
			{
				// Every defaulted read that misses also inserts its default into the settings
				// document, so a first run fills the document in memory and the next SaveOptions
				// writes it out.
				if (cfg.getBool("root/Settings/Window/Maximized", false))
				{
					// Bounds are not applied in this case.
					FormMain.Instance.FormMainState = FormWindowState.Maximized;
				}
				else
				{
					FormMain.Instance.Top = cfg.getInt("root/Settings/Window/Top", 100);
					FormMain.Instance.Left = cfg.getInt("root/Settings/Window/Left", 100);
					FormMain.Instance.Width = cfg.getInt("root/Settings/Window/Width", 640);
					FormMain.Instance.Height = cfg.getInt("root/Settings/Window/Height", 480);
				}

				FormMain.Instance.mainMenuToolStripMenuItem.Checked = cfg.getBool("root/Settings/Toolbars/MainMenu", true);
				FormMain.Instance.comportToolStripMenuItem1.Checked = cfg.getBool("root/Settings/Toolbars/COMPort", true);
				FormMain.Instance.logToolStripMenuItem.Checked = cfg.getBool("root/Settings/Toolbars/Log", true);
				FormMain.Instance.commandsToolStripMenuItem1.Checked = cfg.getBool("root/Settings/Toolbars/Commands", true);

				FormMain.Instance.statusbarToolStripMenuItem.Checked = cfg.getBool("root/Settings/StatusBar", true);

				FormMain.Instance.showHeadersToolStripMenuItem.Checked = cfg.getBool("root/Settings/LogView/Headers", false);

				FormMain.Instance.iconsToolStripMenuItem.Checked = cfg.getBool("root/Settings/LogView/Columns/Icons", false);
				FormMain.Instance.timeStampToolStripMenuItem.Checked = cfg.getBool("root/Settings/LogView/Columns/TimeStamp", true);
				FormMain.Instance.textToolStripMenuItem.Checked = cfg.getBool("root/Settings/LogView/Columns/Text", true);

				Terminal.Program.PortInf.Name = cfg.getString("root/Settings/Port/Name", "");
				// Selects the saved port when it is listed; otherwise the last port stays selected.
				FormMain.Instance.portstoolStripComboBox.Text = Terminal.Program.PortInf.Name;
				Terminal.Program.PortInf.BitsPerSecond = cfg.getInt("root/Settings/Port/BitsPerSecond", 9600);
				Terminal.Program.PortInf.DataBits = cfg.getInt("root/Settings/Port/DataBits", 8);

				string strvalue = cfg.getString("root/Settings/Port/Parity", "None");
				// Stored text that matches no case leaves the current parity unchanged rather than
				// falling back to None.
				switch (strvalue)
				{
					case "Even":
						Terminal.Program.PortInf.Parity = Parity.Even;
						break;
					case "Mark":
						Terminal.Program.PortInf.Parity = Parity.Mark;
						break;
					case "None":
						Terminal.Program.PortInf.Parity = Parity.None;
						break;
					case "Odd":
						Terminal.Program.PortInf.Parity = Parity.Odd;
						break;
					case "Space":
						Terminal.Program.PortInf.Parity = Parity.Space;
						break;
				} // switch

				strvalue = cfg.getString("root/Settings/Port/StopBits", "One");
				// Only One, OnePointFive and Two are matched; any other stored name, including
				// None, keeps the current stop bits.
				switch (strvalue)
				{
					case "One":
						Terminal.Program.PortInf.StopBits = StopBits.One;
						break;
					case "OnePointFive":
						Terminal.Program.PortInf.StopBits = StopBits.OnePointFive;
						break;
					case "Two":
						Terminal.Program.PortInf.StopBits = StopBits.Two;
						break;
				} // switch                

				Terminal.Program.PortInf.var_DTR = cfg.getBool("root/Settings/Port/FlowControl/DTR", true);
				Terminal.Program.PortInf.var_RTS = cfg.getBool("root/Settings/Port/FlowControl/RTS", true);

				// Buttons are appended to the commands strip after the items it already holds.
				LoadCommandsList();

				Terminal.GUI.FormProgramSettings.Instance.minimizetosystraycheckBox.Checked = cfg.getBool("root/Settings/MinimizeToSystray", false);

				Terminal.GUI.FormLogViewSettings.Instance.eolcomboBox.Text = cfg.getString("root/LogViewWindow/EOL", "<CR>");
				// The int converts to decimal implicitly; a value outside the control's range
				// throws, and the catch below reports it.
				Terminal.GUI.FormLogViewSettings.Instance.numericUpDown1.Value = cfg.getInt("root/LogViewWindow/MaxLinesCount", 5000);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, null, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Save list of commands
		/// </summary>
		private void SaveCommandsList()
		{
			try
			{
				// save commands
				for (int i = 1; i < FormMain.Instance.commandstoolStrip.Items.Count - 1; i++)
				{
					// Item i+1 of the strip is stored as command i, so the first two strip items
					// are never saved. For example, with 5 items, items 2, 3 and 4 become command1
					// to command3.
					cfgCommands.setValue("root/commands/command" + i.ToString(), FormMain.Instance.commandstoolStrip.Items[i + 1].Text);
				}

				// Drop commands after last one
				for (int i = FormMain.Instance.commandstoolStrip.Items.Count - 1; i <= 100; i++)
				{
					// Continuing the example, command4 to command100 are blanked, so stale entries
					// from a longer earlier list cannot be loaded back.
					cfgCommands.setValue("root/commands/command" + i.ToString(), "");
				}
			}
			catch (Exception)
			{
				
			}
			// Runs even when a loop above throws, saving whatever was written up to that point.
			cfgCommands.save();
		}

		/// <summary>
		/// Load list of commands
		/// </summary>
		private void LoadCommandsList()
		{
			try
			{
				// Reads up to 100 commands and stops at the first empty or missing one, so a blank
				// command saved in the middle of the list hides all that follow it.
				for (int i = 1; i <= 100; i++)
				{
					string str = cfgCommands.getString("root/commands/command" + i.ToString(), "");
					if (!string.IsNullOrEmpty(str))
					{
						ToolStripButton btn = new ToolStripButton(str);
						btn.TextAlign = ContentAlignment.MiddleLeft;
						// The name keeps the slot number, for example "command_3" for the third
						// stored command.
						btn.Name = "command_" + i.ToString();
						btn.MouseUp += new MouseEventHandler(FormMain.Instance.OnMouseUp);
						// Both mouse events go to the same OnMouseUp handler.
						btn.MouseDown += new MouseEventHandler(FormMain.Instance.OnMouseUp);
						FormMain.Instance.commandstoolStrip.Items.Add(btn);
					}
					else
					{
						break;
					}
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Get directory of executable file
		/// </summary>
		/// <returns></returns>
		public static string getProgramDirectory()
		{
			string fileName = Process.GetCurrentProcess().MainModule.FileName;
			// Removing the file name from the full executable path leaves its directory with the
			// trailing separator.
			return fileName.Replace(Path.GetFileName(fileName), "");
		}

		/// <summary>
		/// Get name of executable file
		/// </summary>
		/// <returns></returns>        
		public static string getProgramFileName()
		{
			return Path.GetFileName(Process.GetCurrentProcess().MainModule.FileName);
		}
	}
}
