// Stand-in for the Android host (Mono.Android): Java.IO.File over the host's file system.
using System.IO;
using System.Linq;

namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        public File(string pathname) { Path = pathname; }

        public File(File parent, string child) { Path = System.IO.Path.Combine(parent.Path, child); }

        public string Path { get; }
        public string Parent => System.IO.Path.GetDirectoryName(System.IO.Path.TrimEndingDirectorySeparator(Path));
        public bool IsDirectory => Directory.Exists(Path);
        public bool IsFile => System.IO.File.Exists(Path);

        public bool Exists() => IsDirectory || IsFile;

        /// <summary>Names of the entries of this directory, or null when it is not a directory.</summary>
        public string[] List() =>
            IsDirectory ? Directory.EnumerateFileSystemEntries(Path).Select(System.IO.Path.GetFileName).ToArray() : null;

        public File[] ListFiles() =>
            IsDirectory ? Directory.EnumerateFileSystemEntries(Path).Select(p => new File(p)).ToArray() : null;

        /// <summary>Deletes the file or the empty directory; false when it cannot.</summary>
        public bool Delete()
        {
            try
            {
                if (IsFile) { System.IO.File.Delete(Path); return true; }
                if (IsDirectory) { Directory.Delete(Path, false); return true; }
                return false;
            }
            catch (IOException) { return false; }
            catch (System.UnauthorizedAccessException) { return false; }
        }

        public override string ToString() => Path;
    }
}
