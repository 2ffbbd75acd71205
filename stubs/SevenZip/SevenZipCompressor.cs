// Stand-in for the SevenZip archive library's compressor: the archive is written by the 7zz program
// of Debian's 7zip package, whose percentage output drives the progress events.
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace SevenZip
{
    public enum OutArchiveFormat
    {
        Zip,
        SevenZip,
        Tar
    }

    public enum CompressionLevel
    {
        None,
        Fast,
        Low,
        Normal,
        High,
        Ultra
    }

    public sealed class FileNameEventArgs : EventArgs
    {
        public FileNameEventArgs(int percentDone)
        {
            this.PercentDone = percentDone;
        }

        public int PercentDone { get; private set; }
    }

    public class SevenZipCompressor : SevenZipBase
    {
        private static readonly string[] FormatSwitches = { "zip", "7z", "tar" };
        private static readonly int[] LevelSwitches = { 0, 1, 3, 5, 7, 9 };

        public OutArchiveFormat ArchiveFormat { get; set; }
        public CompressionLevel CompressionLevel { get; set; } = CompressionLevel.Normal;
        /// <summary>When true, no FileCompressionStarted progress is raised.</summary>
        public bool FastCompression { get; set; }
        /// <summary>With a password, hides the file names of a 7z archive too.</summary>
        public bool EncryptHeaders { get; set; }

        public event EventHandler<FileNameEventArgs> FileCompressionStarted;
        public event EventHandler<EventArgs> CompressionFinished;

        public void BeginCompressDirectory(string directory, string archiveName)
        {
            this.BeginCompressDirectory(directory, archiveName, null);
        }

        /// <summary>
        /// Writes the directory's files and folders, without the directory itself, to the archive in
        /// the background, then raises CompressionFinished once, also when writing failed (no archive
        /// is left then).
        /// </summary>
        public void BeginCompressDirectory(string directory, string archiveName, string password)
        {
            SynchronizationContext context = SynchronizationContext.Current;
            string arguments = "a -y -bsp1 -t" + FormatSwitches[(int)this.ArchiveFormat] + " -mx" + LevelSwitches[(int)this.CompressionLevel];
            if (!string.IsNullOrEmpty(password))
            {
                arguments += " " + Quote("-p" + password);
                if (this.EncryptHeaders && this.ArchiveFormat == OutArchiveFormat.SevenZip) arguments += " -mhe=on";
            }
            arguments += " " + Quote(archiveName) + " " + Quote(Path.Combine(directory, "*"));
            ThreadPool.QueueUserWorkItem(delegate
            {
                try
                {
                    ProcessStartInfo startInfo = new ProcessStartInfo("7zz", arguments) { UseShellExecute = false, RedirectStandardOutput = true };
                    using (Process process = Process.Start(startInfo))
                    {
                        int percent = -1, number = 0, c;
                        while ((c = process.StandardOutput.Read()) >= 0)
                        {
                            if (c >= '0' && c <= '9')
                            {
                                number = number * 10 + c - '0';
                                continue;
                            }
                            if (c == '%' && number > percent) this.Progress(context, percent = number);
                            number = 0;
                        }
                        process.WaitForExit();
                        if (process.ExitCode != 0) File.Delete(archiveName);
                        else if (percent < 100) this.Progress(context, 100);
                    }
                }
                catch { }
                this.Raise(context, this.CompressionFinished, EventArgs.Empty);
            });
        }

        private void Progress(SynchronizationContext context, int percentDone)
        {
            if (!this.FastCompression) this.Raise(context, this.FileCompressionStarted, new FileNameEventArgs(percentDone));
        }

        /// <summary>Quotes one argument for the runtime's splitting of a command line.</summary>
        private static string Quote(string argument)
        {
            return "\"" + argument.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
        }
    }
}
