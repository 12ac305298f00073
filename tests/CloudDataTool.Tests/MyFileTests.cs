/*
 * Checks MyFile's config parsing, text and byte round trips, folder copying, deleting, name
 * cleaning, logging and folder opening. xUnit makes a new instance per test, so each test works in
 * its own folder under the temp path. The constructor creates that folder, and Dispose removes it
 * together with the copy made beside it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using MyTool;
using Xunit;

namespace CloudDataTool.Tests
{
    /// <summary>
    /// Reading and writing config and data files, in a folder of their own under the system's
    /// temp folder.
    /// </summary>
    public class MyFileTests : IDisposable
    {
        /// <summary>
        /// The GUID in "N" form keeps parallel and repeated runs apart.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "MyFileTests" + Guid.NewGuid().ToString("N"));

        public MyFileTests()
        {
            MyFile.CreateFolderIfNotExists(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
            // Only FilesHoldWhatWasWritten makes the copy, so it is deleted only when present.
            if (Directory.Exists(dir + "copy"))
            {
                Directory.Delete(dir + "copy", true);
            }
        }

        [Fact]
        public void ConfigFilesAreReadAsTheCommentsSay()
        {
            var path = Path.Combine(dir, "dev.ini");
            // The section reader drops "//note" and "top=1" from before the first section. It
            // keeps the first "ip" within a section, trims "  port" and splits at the first '=',
            // and merges the repeated [Dev1] into one entry.
            File.WriteAllText(path, "//note=x\ntop=1\n[Dev1]\nip=1\nip=2\n  port=80=x\n\n[Dev2]\nid=7\n[Dev1]\nname=a\n");
            var sections = MyFile.ReadKeyDicValuesFromConfig(path);
            Assert.Equal(new[] { "Dev1", "Dev2" }, sections.Keys);
            Assert.Equal(new Dictionary<string, string> { { "ip", "1" }, { "port", "80=x" }, { "name", "a" } }, sections["Dev1"]);

            // The flat reader instead keeps the last "ip" and leaves "  port" untrimmed, but still
            // skips the comment line.
            var pairs = MyFile.ReadKeyValuesFromConfig(path);
            Assert.Equal("2", pairs["ip"]);
            Assert.Equal("80=x", pairs["  port"]);
            Assert.False(pairs.ContainsKey("//note"));

            // The text has 11 lines. With "//" the comment and the blank line are dropped, leaving
            // 9; null and false keep all 11.
            Assert.Equal(9, MyFile.ReadLines(path, "//").Count);
            Assert.Equal(11, MyFile.ReadLines(path, null, false).Count);
            // A missing file gives an empty map, not an exception.
            Assert.Empty(MyFile.ReadKeyValuesFromConfig(Path.Combine(dir, "missing.ini")));
        }

        [Fact]
        public void FilesHoldWhatWasWritten()
        {
            var text = Path.Combine(dir, "a.txt");
            MyFile.Write(text, "one", false, Encoding.UTF8);
            // Passing true appends, so the two writes join with no separator.
            MyFile.Write(text, "two", true, Encoding.UTF8);
            Assert.Equal("onetwo", MyFile.ReadFile(text));
            Assert.Null(MyFile.ReadFile(Path.Combine(dir, "none.txt")));

            var bin = Path.Combine(dir, "sub", "b.bin");
            MyFile.CreateFolderIfNotExists(Path.Combine(dir, "sub"));
            MyFile.Write(bin, new byte[] { 0, 1, 255 });
            Assert.Equal(new byte[] { 0, 1, 255 }, MyFile.ReadBytes(bin));

            var map = Path.Combine(dir, "map.txt");
            MyFile.SaveMapToFile(new Dictionary<string, string> { { "a", "1" }, { "b", "x=y" } }, map);
            // Pairs are written as key=value with CRLF. "x=y" reads back whole because only the
            // first '=' splits.
            Assert.Equal("a=1\r\nb=x=y\r\n", File.ReadAllText(map));
            Assert.Equal("x=y", MyFile.ReadKeyValuesFromConfig(map)["b"]);

            var copy = dir + "copy";
            // The copy sits beside dir, not inside it, so copying never walks into its own output.
            MyFile.CopyDirectory(dir, copy);
            Assert.Equal(new byte[] { 0, 1, 255 }, File.ReadAllBytes(Path.Combine(copy, "sub", "b.bin")));
            Assert.Equal("onetwo", File.ReadAllText(Path.Combine(copy, "a.txt")));
            // Copying onto an existing copy throws unless the overwrite flag is true.
            Assert.Throws<IOException>(() => MyFile.CopyDirectory(dir, copy));
            MyFile.CopyDirectory(dir, copy, true);

            MyFile.Delete(text);
            Assert.False(MyFile.IsExist(text));
            // Colon, asterisk and double quote each become an underscore.
            Assert.Equal("a_b_c_d", MyFile.ReplaceFileNameSpecailChar("a:b*c\"d"));

            MyFile.WriteLog("log line " + dir);
            // log.txt is in the current folder and is shared across runs, so the line carries dir
            // to be unique. An entry starts with ">>" and ends with CRLF.
            Assert.Contains(">>log line " + dir + "\r\n", File.ReadAllText("log.txt"));
        }

        [Fact]
        public void OpenFolderStartsTheFileBrowserStandIn()
        {
            // Putting stubs first on PATH means a program of the same name there is found before
            // any other. The test passes if openFolder does not throw.
            var stubs = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../../stubs"));
            Environment.SetEnvironmentVariable("PATH", stubs + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
            MyFile.openFolder(AppContext.BaseDirectory);
        }
    }
}
