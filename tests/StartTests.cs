/*
 * Checks a first start from empty files: the window title, the creation of both XML files, and the
 * defaults written on exit. The saved values are read back through XmlDocument and XPath, not
 * through Config.
 */
using System.IO;
using System.Xml;
using Xunit;

namespace Terminal.Tests
{
    public class StartTests
    {
        /// <summary>
        /// Returns the value attribute of the element found by the XPath, or null when no element
        /// matches.
        /// </summary>
        static string Value(string file, string path)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            XmlElement e = (XmlElement)doc.SelectSingleNode(path);
            return e == null ? null : e.GetAttribute("value");
        }

        [Fact]
        public void FirstStartShowsTitleAndExitWritesEveryDefault()
        {
            App.Run(() =>
            {
                using (App app = new App())
                {
                    Assert.Equal("Terminal 1.0.0.0", app.Form.Text);
                    // Both files exist while the form is still open, before any exit has saved
                    // them.
                    Assert.True(File.Exists(App.SettingsFile));
                    Assert.True(File.Exists(App.CommandsFile));
                    app.Click("exitToolStripMenuItem1");
                    Assert.True(app.Form.IsDisposed);
                    Assert.Empty(app.Boxes);
                }
                // These are read only after the using block ends, when the form has exited and
                // saved its defaults.
                Assert.Equal("9600", Value(App.SettingsFile, "root/Settings/Port/BitsPerSecond"));
                Assert.Equal("One", Value(App.SettingsFile, "root/Settings/Port/StopBits"));
                Assert.Equal("<CR>", Value(App.SettingsFile, "root/LogViewWindow/EOL"));
                // 5000 matches the starting value of the log view settings spinner.
                Assert.Equal("5000", Value(App.SettingsFile, "root/LogViewWindow/MaxLinesCount"));
                Assert.Equal("False", Value(App.SettingsFile, "root/Settings/MinimizeToSystray"));
                // The first command slot is written even with no commands, with its value empty.
                Assert.Equal("", Value(App.CommandsFile, "root/commands/command1"));
            });
        }
    }
}
