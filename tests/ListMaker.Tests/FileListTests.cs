using System;
using System.IO;
using System.Linq;
using Xunit;

namespace ListMaker.Tests
{
    public class FileListTests : IDisposable
    {
        /// <summary>
        /// Each test gets its own folder, so tests never see each other's files.
        /// </summary>
        private readonly string root = Path.Combine(Path.GetTempPath(), "ListMakerTests", Guid.NewGuid().ToString("N"));

        public FileListTests()
        {
            Directory.CreateDirectory(root);
        }

        public void Dispose()
        {
            Directory.Delete(root, true);
        }

        // Makes a file whose content is its own relative path, so a renamed file can be traced back.
        private string Make(string relative)
        {
            var path = Path.Combine(root, relative);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, relative);
            return path;
        }

        private string Read(string relative)
        {
            return File.ReadAllText(Path.Combine(root, relative));
        }

        private string[] Names(string relative)
        {
            // Sorted, so asserts do not depend on the order GetFiles returns.
            return Directory.GetFiles(Path.Combine(root, relative)).Select(Path.GetFileName).OrderBy(n => n).ToArray();
        }

        [Fact]
        public void StartupArgsFilesAreRenamedInTheOrderGivenInTheirOwnFolder()
        {
            var args = new[] { Make("w/one.txt"), Make("w/two.jpg"), Make("w/three.png") };

            FileList.BatchRenameAll(args);

            Assert.Equal(new[] { "a.txt", "b.jpg", "c.png" }, Names("w"));
            Assert.Equal("w/one.txt", Read("w/a.txt"));
            Assert.Equal("w/two.jpg", Read("w/b.jpg"));
            Assert.Equal("w/three.png", Read("w/c.png"));
            // No file may end up moved out of its own folder into root.
            Assert.Empty(Directory.GetFiles(root));
        }

        [Fact]
        public void DroppedFolderIsAGroupOfItsOwnTopLevelFiles()
        {
            Make("d/x.txt");
            Make("d/y.jpg");
            Make("d/z.txt");
            Make("d/sub/w.txt");
            var dropped = new[] { Path.Combine(root, "d"), Make("f/k.md") };

            FileList.BatchRenameAll(dropped);

            var names = Names("d");
            Assert.Equal(new[] { "a", "b", "c" }, names.Select(Path.GetFileNameWithoutExtension));
            // Contents are sorted, since the order in which a dropped folder's files get letters
            // is not fixed here.
            Assert.Equal(new[] { "d/x.txt", "d/y.jpg", "d/z.txt" }, names.Select(n => Read("d/" + n)).OrderBy(c => c));
            Assert.All(names, n => Assert.Equal(Path.GetExtension(Read("d/" + n)), Path.GetExtension(n)));
            // Files in subfolders stay as they are.
            Assert.Equal(new[] { "w.txt" }, Names("d/sub"));
            // A file from another folder starts its own run at "a".
            Assert.Equal(new[] { "a.md" }, Names("f"));
            Assert.Equal("f/k.md", Read("f/a.md"));
        }

        [Fact]
        public void DialogFilesThatHoldEachOthersNamesSwap()
        {
            var fileNames = new[] { Make("b.txt"), Make("a.txt") };

            FileList.BatchRenameAll(fileNames);

            Assert.Equal(new[] { "a.txt", "b.txt" }, Names(""));
            // Each file wants the name the other holds, so the renames must not overwrite each
            // other.
            Assert.Equal("b.txt", Read("a.txt"));
            Assert.Equal("a.txt", Read("b.txt"));

            // Only some files of a folder picked: a name another file there holds is passed over.
            var picked = new[] { Make("s/y.txt"), Make("s/x.txt") };
            // Made after picking, so "a" is taken by a file not in the batch and the picked files
            // start at "b".
            Make("s/a.txt");

            FileList.BatchRenameAll(picked);

            Assert.Equal(new[] { "a.txt", "b.txt", "c.txt" }, Names("s"));
            Assert.Equal("s/a.txt", Read("s/a.txt"));
            Assert.Equal("s/y.txt", Read("s/b.txt"));
            Assert.Equal("s/x.txt", Read("s/c.txt"));
        }

        [Fact]
        public void NoPathsOrAPathThatIsNeitherIsSkipped()
        {
            FileList.BatchRenameAll(new string[0]);

            // The missing path is passed over and the rest are still renamed.
            FileList.BatchRenameAll(new[] { Path.Combine(root, "missing"), Make("q.txt") });

            Assert.Equal(new[] { "a.txt" }, Names(""));
            Assert.Equal("q.txt", Read("a.txt"));
        }

        [Fact]
        public void NamesPast26GoOnByFromIntsRule()
        {
            Assert.Equal("z", FileList.FromInt(25));
            Assert.Equal("ab", FileList.FromInt(26));
            // 27 = 1 + 1*26, so both letters are "b"; the lowest letter comes first, as 26 = 0 +
            // 1*26 gives "ab".
            Assert.Equal("bb", FileList.FromInt(27));
        }
    }
}
