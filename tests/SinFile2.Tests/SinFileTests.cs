/*
 * xUnit tests for writing, reading and editing lines of the form "[tag]element:value;", each run
 * against a file in its own temporary directory. They cover normal use, duplicate lines, tags that
 * only share a prefix, a missing file, and edits that match nothing.
 */
using System;
using System.IO;
using Xunit;
namespace SinFile2
{
    public class SinFileTests : IDisposable
    {
        /// <summary>
        /// The only item the readers return when the file does not exist.
        /// </summary>
        const string NoFile = "很抱歉，您指定的文件并不存在";
        /// <summary>
        /// xUnit creates a new instance for each test, so every test gets a fresh random directory.
        /// </summary>
        readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
        string SinPath => Path.Combine(dir, "test.sin");

        public void Dispose()
        {
            // Deletes the directory recursively, removing the test file with it.
            Directory.Delete(dir, true);
        }

        [Fact]
        public void CreateSinCreatesOrAppends()
        {
            FileOpeare.CreateSin(SinPath, "a", "x", "1", true);
            FileOpeare.CreateSin(SinPath, "b", "y", "2", false);
            Assert.Equal(new[] { "[a]x:1;", "[b]y:2;" }, File.ReadAllLines(SinPath));
            FileOpeare.CreateSin(SinPath, "c", "z", "3", true);
            Assert.Equal(new[] { "[c]z:3;" }, File.ReadAllLines(SinPath));
        }

        [Fact]
        public void GetTagContentReturnsLinesWithTagInOrder()
        {
            // The "[ab]" line shows that a tag must match whole, not as a prefix.
            File.WriteAllLines(SinPath, new[] { "[a]x:1;", "[b]y:2;", "[a]z:3;", "[ab]a:a;" });
            Assert.Equal(new[] { "[a]x:1;", "[a]z:3;" }, TagMain.GetTagContent(SinPath, "a"));
        }

        [Fact]
        public void GetNoTagContentStripsTagLastLineFirst()
        {
            // The repeated "[a]x:1;" line appears twice in the result, so duplicates are kept.
            File.WriteAllLines(SinPath, new[] { "[a]x:1;", "[b]y:2;", "[a]z:3;", "[a]x:1;" });
            Assert.Equal(new[] { "x:1;", "z:3;", "x:1;" }, TagMain.GetNoTagContent(SinPath, "a"));
        }

        [Fact]
        public void SetTagRenamesTagOfThatEntry()
        {
            File.WriteAllLines(SinPath, new[] { "[a]x:1;", "[a]y:2;" });
            // Only the entry with element x and value 1 is renamed, so "[a]y:2;" keeps its tag.
            TagMain.SetTag(SinPath, "x", "1", "a", "c");
            Assert.Equal(new[] { "[c]x:1;", "[a]y:2;" }, File.ReadAllLines(SinPath));
        }

        [Fact]
        public void GetValueReturnsValuesOfTagElement()
        {
            // "[b]x:4;" is left out because its tag differs, and the values come back in file
            // order.
            File.WriteAllLines(SinPath, new[] { "[a]x:1;", "[a]y:2;", "[b]x:4;", "[a]x:3;" });
            Assert.Equal(new[] { "1", "3" }, ValueMain.GetValue(SinPath, "a", "x"));
        }

        [Fact]
        public void SetValueChangesValueOfThatEntry()
        {
            File.WriteAllLines(SinPath, new[] { "[a]x:1;", "[a]y:1;" });
            ValueMain.SetValue(SinPath, "a", "x", "1", "5");
            Assert.Equal(new[] { "[a]x:5;", "[a]y:1;" }, File.ReadAllLines(SinPath));
        }

        [Fact]
        public void SetElementRenamesElementOfThatEntry()
        {
            // The tag argument limits the rename to "[a]", so "[b]x:1;" is unchanged.
            File.WriteAllLines(SinPath, new[] { "[a]x:1;", "[b]x:1;" });
            ElementMain.SetElement(SinPath, "a", "1", "x", "w");
            Assert.Equal(new[] { "[a]w:1;", "[b]x:1;" }, File.ReadAllLines(SinPath));
        }

        [Fact]
        public void ReadersOnMissingFileReturnMessage()
        {
            Assert.Equal(new[] { NoFile }, TagMain.GetTagContent(SinPath, "a"));
            Assert.Equal(new[] { NoFile }, TagMain.GetNoTagContent(SinPath, "a"));
            Assert.Equal(new[] { NoFile }, ValueMain.GetValue(SinPath, "a", "x"));
        }

        [Fact]
        public void SettersOnMissingFileCreateNoFile()
        {
            // The setters create no file when none exists.
            TagMain.SetTag(SinPath, "x", "1", "a", "c");
            ValueMain.SetValue(SinPath, "a", "x", "1", "5");
            ElementMain.SetElement(SinPath, "a", "1", "x", "w");
            Assert.False(File.Exists(SinPath));
        }

        [Fact]
        public void SettersWithoutMatchingEntryLeaveFile()
        {
            File.WriteAllLines(SinPath, new[] { "[a]x:1;" });
            // Each call here matches no entry, so the file stays as written.
            TagMain.SetTag(SinPath, "x", "2", "a", "c");
            ValueMain.SetValue(SinPath, "a", "y", "1", "5");
            ElementMain.SetElement(SinPath, "b", "1", "x", "w");
            Assert.Equal(new[] { "[a]x:1;" }, File.ReadAllLines(SinPath));
        }
    }
}
