// Stand-in for the SevenZip archive library's extractor: SharpCompress reads the archive (RAR, 7z,
// zip, tar), and its GZip and BZip2 streams unpack a lone .gz or .bz2 file.
using System;
using System.IO;
using System.Threading;
using SharpCompress.Archives;
using SharpCompress.Common;
using SharpCompress.Compressors;
using SharpCompress.Compressors.BZip2;
using SharpCompress.Compressors.Deflate;
using SharpCompress.Readers;

namespace SevenZip
{
    public sealed class ProgressEventArgs : EventArgs
    {
        public ProgressEventArgs(int percentDelta)
        {
            this.PercentDelta = percentDelta;
        }

        public int PercentDelta { get; private set; }
    }

    public class SevenZipExtractor : SevenZipBase
    {
        private readonly string archiveFullName;
        private readonly string password;

        public event EventHandler<ProgressEventArgs> Extracting;
        public event EventHandler<EventArgs> ExtractionFinished;

        public SevenZipExtractor(string archiveFullName) : this(archiveFullName, null)
        {
        }

        public SevenZipExtractor(string archiveFullName, string password)
        {
            this.archiveFullName = archiveFullName;
            this.password = password;
        }

        /// <summary>
        /// Opens the archive and reads every entry through. False for a file that is no archive, a
        /// missing password or a wrong one.
        /// </summary>
        public bool Check()
        {
            try
            {
                this.Extract(null, delegate { });
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Writes every entry under the directory in the background, raising Extracting with deltas
        /// that add up to 100, then ExtractionFinished once.
        /// </summary>
        public void BeginExtractArchive(string directory)
        {
            SynchronizationContext context = SynchronizationContext.Current;
            ThreadPool.QueueUserWorkItem(delegate
            {
                try
                {
                    this.Extract(directory, delta => this.Raise(context, this.Extracting, new ProgressEventArgs(delta)));
                }
                catch { }
                this.Raise(context, this.ExtractionFinished, EventArgs.Empty);
            });
        }

        /// <summary>
        /// Reads every entry, writing it under the directory unless that is null, and hands on each
        /// rise of the percentage done.
        /// </summary>
        private void Extract(string directory, Action<int> progress)
        {
            int percent = 0;
            Action<long, long> report = (done, total) =>
            {
                int now = total <= 0 ? 100 : (int)Math.Min(100, done * 100 / total);
                if (now <= percent) return;
                progress(now - percent);
                percent = now;
            };
            if (directory != null) Directory.CreateDirectory(directory);
            string extension = Path.GetExtension(this.archiveFullName).ToLowerInvariant();
            if (extension == ".gz" || extension == ".bz2")
            {
                using (FileStream input = File.OpenRead(this.archiveFullName))
                using (Stream stream = extension == ".gz" ? (Stream)new GZipStream(input, CompressionMode.Decompress) : new BZip2Stream(input, CompressionMode.Decompress, false))
                {
                    string path = directory == null ? null : Path.Combine(directory, Path.GetFileNameWithoutExtension(this.archiveFullName));
                    // The BZip2 stream closes the file once it has read it all.
                    long length = input.Length;
                    Copy(stream, path, count => report(input.CanSeek ? input.Position : length, length));
                }
            }
            else
            {
                using (IArchive archive = ArchiveFactory.Open(this.archiveFullName, new ReaderOptions { Password = this.password }))
                {
                    long total = archive.TotalUncompressSize, done = 0;
                    Action<IEntry, Func<Stream>> write = (entry, open) =>
                    {
                        string path = directory == null ? null : Path.Combine(directory, entry.Key);
                        if (entry.IsDirectory)
                        {
                            if (path != null) Directory.CreateDirectory(path);
                            return;
                        }
                        if (path != null) Directory.CreateDirectory(Path.GetDirectoryName(path));
                        using (Stream stream = open())
                        {
                            Copy(stream, path, count => report(done += count, total));
                        }
                    };
                    // A solid or 7z archive is read in one pass; the others entry by entry.
                    if (archive.IsSolid || archive.Type == ArchiveType.SevenZip)
                    {
                        using (IReader reader = archive.ExtractAllEntries())
                        {
                            while (reader.MoveToNextEntry()) write(reader.Entry, reader.OpenEntryStream);
                        }
                    }
                    else
                    {
                        foreach (IArchiveEntry entry in archive.Entries) write(entry, entry.OpenEntryStream);
                    }
                }
            }
            report(1, 1);
        }

        private static void Copy(Stream source, string path, Action<int> written)
        {
            using (Stream target = path == null ? Stream.Null : File.Create(path))
            {
                byte[] buffer = new byte[81920];
                int count;
                while ((count = source.Read(buffer, 0, buffer.Length)) > 0)
                {
                    target.Write(buffer, 0, count);
                    written(count);
                }
            }
        }
    }
}
