// Stand-in for the Java types of Mono.Android that the app uses.
using System;

namespace Java.Lang
{
    public class Object : IDisposable
    {
        public void Dispose()
        {
        }
    }
}

namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        public File(string path)
        {
            AbsolutePath = System.IO.Path.GetFullPath(path);
            // Unlike Java's File, whose constructor creates nothing on disk, this one creates the
            // directory.
            System.IO.Directory.CreateDirectory(AbsolutePath);
        }

        public string AbsolutePath { get; }
    }

    public class FileNotFoundException : Exception
    {
        public FileNotFoundException(string message) : base(message)
        {
        }
    }
}
