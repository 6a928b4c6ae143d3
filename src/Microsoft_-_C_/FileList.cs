/*
 * Renames groups of files to letter names such as a, b, z, ab, keeping each file's directory and
 * extension. Each group takes three passes: a marked numeric temporary name, then a marked letter
 * name that skips letters already present on disk, then removal of the marker. The list is updated
 * after each move, so each pass works from the names the previous one left.
 */
using System;
using System.Collections.Generic;

using System.Linq;
using System.IO;

namespace ListMaker
{
    public static class FileList
    {
        /// <summary>
        /// Rename all the files in a directory via file names list.
        /// </summary>
        public static void BatchRenameDirectory(string directory)
        {
            if (!string.IsNullOrEmpty(directory)
                && Directory.Exists(directory))
            {
                var dir = new DirectoryInfo(directory);

                var dirFiles = dir.GetFiles("*", SearchOption.TopDirectoryOnly)
                    .Select(fi => fi.FullName).ToList();

                BatchRenameFileGroup(dirFiles);
            }
        }

        public static void BatchRenameAll(IEnumerable<string> paths)
        {
            var fileList = new List<string>();

            // Each directory is renamed at once as its own group; loose files are gathered and
            // renamed together after the loop, so they share one index sequence even across
            // folders.
            foreach (var path in paths)
            {
                if (File.Exists(path))
                {
                    fileList.Add(path);
                }
                else if (Directory.Exists(path))
                {

                    BatchRenameDirectory(path);

                }
            }
            BatchRenameFileGroup(fileList);
        }

        public static void BatchRenameFileGroup(List<string> files)
        {
            if (files != null && files.Count > 0)
            {
                List<string> dFiles;
                

                // The loops iterate over a copy because each step removes from and appends to the
                // list.
                dFiles = Duplicate(files);
                string tempName;
                foreach (var path in dFiles)
                {

                    var file = new FileInfo(path);

                    tempName = Path.Combine(file.Directory.FullName, String.Format("$$$$${0}{1}",
                        dFiles.IndexOf(path), file.Extension));

                    File.Move(path, tempName);


                    // Removing and appending every entry in order leaves the list in its original
                    // order, now holding the new names.
                    files.Remove(path);
                    files.Add(tempName);
                }
                dFiles = Duplicate(files);
                var taken = 0;
                foreach (var path in dFiles)
                {

                    var file = new FileInfo(path);
                    // taken carries over to later files: if a.txt already exists, index 0 gets b,
                    // and index 1 then tries c.
                    while (File.Exists(Path.Combine(file.Directory.FullName,
                        FromInt(dFiles.IndexOf(path) + taken) + file.Extension)))
                    {
                        taken++;
                    }
                    tempName = Path.Combine(file.Directory.FullName, String.Format("$$$$${0}{1}",
                        FromInt(dFiles.IndexOf(path) + taken), file.Extension));

                    File.Move(path, tempName);

                    files.Remove(path);
                    files.Add(tempName);
                }

                dFiles = Duplicate(files);
                foreach (var path in dFiles)
                {
                    // Replace strips the marker anywhere in the full path, not only in the file
                    // name.
                    string newName = path.Replace("$$$$$", "");
                    File.Move(path, newName);

                    files.Remove(path);
                    files.Add(newName);



                }
            }
        }

        public static List<T> Duplicate<T>(List<T> original)
        {
            List<T> newList = new List<T>();

            foreach(var obj in original)
            {
                newList.Add(obj);
            }

            return newList;
        }

        public static string FromInt(int number)
        {
            // Letters come out lowest place first: 0 gives a, 25 gives z, 26 gives ab, 27 gives
            // bb.
            var remainder = number % 26;
            var charKey = number / 26;


            char ch = (char)('a' + remainder);


            if (charKey > 0)
            {
                return ch + FromInt(charKey);
            }
            else
                return new string(ch, 1);
        }
    }
}
