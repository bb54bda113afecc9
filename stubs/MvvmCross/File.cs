// Stands in for the MvvmCross 3 File plugin (Cirrious.MvvmCross.Plugins.File) on System.IO.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Cirrious.CrossCore.Platform;

namespace Cirrious.MvvmCross.Plugins.File
{
    public interface IMvxFileStore
    {
        bool Exists(string path);
        bool TryReadTextFile(string path, out string contents);
        bool TryReadBinaryFile(string path, out byte[] contents);
        void WriteFile(string path, string contents);
        void WriteFile(string path, IEnumerable<byte> contents);
        void WriteFile(string path, Action<Stream> writeMethod);
        Stream OpenRead(string path);
        Stream OpenWrite(string path);
        bool TryMove(string from, string to, bool deleteExistingTo);
        void EnsureFolderExists(string folderPath);
        IEnumerable<string> GetFilesIn(string folderPath);
        void DeleteFile(string path);
        void DeleteFolder(string folderPath, bool recursive);
        string NativePath(string path);
    }

    // Relative paths are taken under the root folder given to the constructor.
    public class MvxFileStore : IMvxFileStore
    {
        private readonly string _rootFolder;

        public MvxFileStore(string rootFolder)
        {
            _rootFolder = rootFolder;
            Directory.CreateDirectory(rootFolder);
        }

        public string NativePath(string path)
        {
            return Path.Combine(_rootFolder, path);
        }

        public bool Exists(string path)
        {
            return System.IO.File.Exists(NativePath(path));
        }

        public bool TryReadTextFile(string path, out string contents)
        {
            contents = Exists(path) ? System.IO.File.ReadAllText(NativePath(path)) : null;
            return contents != null;
        }

        public bool TryReadBinaryFile(string path, out byte[] contents)
        {
            contents = Exists(path) ? System.IO.File.ReadAllBytes(NativePath(path)) : null;
            return contents != null;
        }

        public void WriteFile(string path, string contents)
        {
            System.IO.File.WriteAllText(NativePath(path), contents);
        }

        public void WriteFile(string path, IEnumerable<byte> contents)
        {
            System.IO.File.WriteAllBytes(NativePath(path), contents.ToArray());
        }

        public void WriteFile(string path, Action<Stream> writeMethod)
        {
            using (var stream = OpenWrite(path))
                writeMethod(stream);
        }

        public Stream OpenRead(string path)
        {
            return System.IO.File.OpenRead(NativePath(path));
        }

        public Stream OpenWrite(string path)
        {
            return new FileStream(NativePath(path), FileMode.Create, FileAccess.Write);
        }

        public bool TryMove(string from, string to, bool deleteExistingTo)
        {
            try
            {
                if (!Exists(from) || (Exists(to) && !deleteExistingTo))
                    return false;
                System.IO.File.Move(NativePath(from), NativePath(to), true);
                return true;
            }
            catch (Exception ex)
            {
                MvxTrace.TaggedTrace(MvxTraceLevel.Error, "[File]", "TryMove {0} to {1} failed: {2}", from, to, ex.Message);
                return false;
            }
        }

        public void EnsureFolderExists(string folderPath)
        {
            Directory.CreateDirectory(NativePath(folderPath));
        }

        public IEnumerable<string> GetFilesIn(string folderPath)
        {
            return Directory.GetFiles(NativePath(folderPath));
        }

        public void DeleteFile(string path)
        {
            System.IO.File.Delete(NativePath(path));
        }

        public void DeleteFolder(string folderPath, bool recursive)
        {
            Directory.Delete(NativePath(folderPath), recursive);
        }
    }
}
