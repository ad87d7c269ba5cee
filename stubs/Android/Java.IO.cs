// Stand-in for Mono.Android's Java.IO (not served here): java.io.File as a path on the real file system.
using System;
using System.IO;
using Android.Runtime;

namespace Java.IO
{
    [Register ("java/io/File", DoNotGenerateAcw = true)]
    public class File : Java.Lang.Object
    {
        public File (string pathname) { Path = pathname; }
        public File (string parent, string child) : this (System.IO.Path.Combine (parent, child)) { }
        public File (File parent, string child) : this (parent.Path, child) { }

        public string Path { get; }
        /// <summary>
        /// GetFullPath also resolves . and .. parts, which java.io.File's getAbsolutePath keeps.
        /// </summary>
        public string AbsolutePath => System.IO.Path.GetFullPath (Path);
        public string Name => System.IO.Path.GetFileName (Path);
        public bool IsDirectory => Directory.Exists (Path);

        public bool Exists () => System.IO.File.Exists (Path) || Directory.Exists (Path);

        public bool Mkdirs ()
        {
            if (Exists ())
                return false;
            Directory.CreateDirectory (Path);
            return true;
        }

        public override string ToString () => Path;
    }
}
