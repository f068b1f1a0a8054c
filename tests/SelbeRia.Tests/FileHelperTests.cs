/*
 * Tests FileHelper against real files in a temporary folder. WriteToFile returns an empty string
 * on success and a non-empty message on failure; it creates missing folders and appends by
 * default. GetFolderData returns one entry per extension, with FileType and Count, for a folder
 * and its subfolders.
 */
using System;
using System.IO;
using System.Linq;
using SelbeRia.Helpers;
using Xunit;

namespace SelbeRia.Tests
{
    public class FileHelperTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so every test gets its own folder, and Dispose
        /// deletes it with all its contents.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        public void Dispose()
        {
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
        }

        [Fact]
        public void WriteToFile_MakesTheFolder_AppendsOrOverwrites()
        {
            var path = Path.Combine(folder, "sub", "a.txt");

            Assert.Equal("", FileHelper.WriteToFile(path, "one"));
            Assert.Equal("", FileHelper.WriteToFile(path, "two"));
            Assert.Equal(new[] { "one", "two" }, File.ReadAllLines(path));

            // Passing false overwrites, so only the new line is left.
            Assert.Equal("", FileHelper.WriteToFile(path, "three", false));
            Assert.Equal(new[] { "three" }, File.ReadAllLines(path));

            // A bare file name goes to the working folder.
            var bare = Guid.NewGuid() + ".txt";
            try
            {
                Assert.Equal("", FileHelper.WriteToFile(bare, "four"));
                Assert.Equal(new[] { "four" }, File.ReadAllLines(bare));
            }
            finally
            {
                File.Delete(bare);
            }
        }

        [Fact]
        public void WriteToFile_BlankPathWritesNothing()
        {
            // A blank path must come back as success rather than as an error message.
            Assert.Equal("", FileHelper.WriteToFile("  ", "text"));
        }

        [Fact]
        public void WriteToFile_PathThatIsAFolder_ReturnsTheMessage()
        {
            Directory.CreateDirectory(folder);

            // Writing to an existing folder fails, and the failure comes back as text instead of
            // an exception.
            Assert.NotEqual("", FileHelper.WriteToFile(folder, "text"));
        }

        [Fact]
        public void GetFolderData_CountsFilesPerExtension_InSubfoldersToo()
        {
            Directory.CreateDirectory(Path.Combine(folder, "sub"));
            foreach (var name in new[] { "a.txt", "b.log", Path.Combine("sub", "c.txt"), Path.Combine("sub", "README") })
            {
                File.WriteAllText(Path.Combine(folder, name), "");
            }

            var counts = FileHelper.GetFolderData(folder).ToDictionary(info => info.FileType, info => info.Count);

            Assert.Equal(3, counts.Count);
            Assert.Equal(2, counts[".txt"]);
            Assert.Equal(1, counts[".log"]);
            // README has no extension, so it is counted under the empty string.
            Assert.Equal(1, counts[""]);
        }
    }
}
