/*
 * Exercises Config against temporary files. Each test writes an empty document with createDoc,
 * opens it, and then writes and reads values by slash-separated paths. Together they fix the rules
 * that setValue builds any missing elements and refuses a path with no slash. They also fix that
 * the defaulting getters store their default back whenever the entry is missing or cannot be
 * parsed.
 */
using System.IO;
using Xunit;

namespace Terminal.Tests
{
    /// <summary>The rules of Config that settings.xml and commands.xml rest on.</summary>
    public class ConfigTests
    {
        static string NewFile()
        {
            string file = Path.GetTempFileName();
            Config.createDoc(file);
            return file;
        }

        static Config Open(string file)
        {
            Config cfg = new Config();
            cfg.openXmlFile(file, false);
            return cfg;
        }

        [Fact]
        public void SetValueCreatesThePathAndSaveKeepsIt()
        {
            string file = NewFile();
            Config cfg = Open(file);
            // The doubled slash gives an empty segment that is passed over: the read below finds
            // this value under root/A/B/C.
            Assert.True(cfg.setValue("root/A//B/C", "x"));
            Assert.True(cfg.setValue("root/A/B/D", "y"));
            Assert.False(cfg.setValue("noslash", "x"));
            cfg.save();

            // A second Config opened on the same file proves that save wrote both values to disk.
            Config again = Open(file);
            Assert.Equal("x", again.getString("root/A/B/C"));
            Assert.Equal("y", again.getString("root/A/B/D"));
            // A path that was never written throws rather than returning null.
            Assert.Throws<Config.EntryNotFoundException>(() => again.getString("root/A/B/E"));
            File.Delete(file);
            // Once the file is deleted, opening it again fails; any exception type is accepted.
            Assert.ThrowsAny<System.Exception>(() => again.openXmlFile(file, false));
        }

        [Fact]
        public void DefaultingGettersWriteTheirDefaultForMissingAndBadValues()
        {
            string file = NewFile();
            Config cfg = Open(file);
            Assert.Equal(5, cfg.getInt("root/N", 5));
            Assert.Equal("5", cfg.getString("root/N"));
            // "five" cannot be parsed, so the next getInt returns its default of 7 and replaces
            // "five" with "7".
            cfg.setValue("root/N", "five");
            Assert.Equal(7, cfg.getInt("root/N", 7));
            Assert.Equal("7", cfg.getString("root/N"));
            Assert.Equal("<CR>", cfg.getString("root/S", "<CR>"));
            Assert.Equal("<CR>", cfg.getString("root/S"));
            File.Delete(file);
        }

        [Fact]
        public void BoolAcceptsItsWordsAndAnInvalidOneTakesTheDefault()
        {
            string file = NewFile();
            Config cfg = Open(file);
            // Matching is case-insensitive: "YES" and "True" both read as true.
            foreach (string word in new[] { "1", "true", "YES", "True" })
            {
                cfg.setValue("root/B", word);
                Assert.True(cfg.getBool("root/B"));
            }
            foreach (string word in new[] { "0", "false", "No" })
            {
                cfg.setValue("root/B", word);
                Assert.False(cfg.getBool("root/B"));
            }
            cfg.setValue("root/B", "maybe");
            // Without a default, an unrecognised word throws the same exception as a missing
            // entry. With a default of true, the getter returns true and stores "True".
            Assert.Throws<Config.EntryNotFoundException>(() => cfg.getBool("root/B"));
            Assert.True(cfg.getBool("root/B", true));
            Assert.Equal("True", cfg.getString("root/B"));
            File.Delete(file);
        }
    }
}
