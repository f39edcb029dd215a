using System;
using System.IO;

namespace EasyEmailClassLibrary
{
    /// <summary>
    /// A new empty directory under the system temp folder, deleted with its content on Dispose.
    /// </summary>
    public sealed class TemporaryDirectory : IDisposable
    {
        private readonly string _directoryPath;

        public TemporaryDirectory()
        {
            _directoryPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(_directoryPath);
        }

        public string DirectoryPath
        {
            get { return _directoryPath; }
        }

        public void Dispose()
        {
            try
            {
                if (Directory.Exists(_directoryPath))
                    Directory.Delete(_directoryPath, true);
            }
            catch
            {
            }
        }
    }
}
