/*
 * A Windows Forms dialog that converts an archive (RAR by default) into a Zip, 7z or Tar file, or
 * extracts it into a folder, using SevenZipSharp. Convert checks the inputs, then starts an
 * asynchronous extraction whose progress fills a 200-step bar. For file output, the archive is
 * first extracted into a temporary directory held in Temp_Path. When extraction finishes, that
 * directory is compressed to the target file, and clearTemp deletes it once the job ends or the
 * form closes. Radio and checkbox handlers keep the enabled state of related controls consistent
 * with each other.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SevenZip;

namespace velrovia
{
    /// <summary>
    /// Progress is split over ProgressBar.Maximum = 200: extraction uses 0 to 100 and compression
    /// 100 to 200 when writing a file, while folder output lets extraction span the whole bar.
    /// </summary>
    public class ConvertForm : Form
    {
        private IContainer components;
        private GroupBox rarGroupBox;
        private TextBox rarTextBox;
        private Button rarButton;
        private TextBox rarPasswordTextBox;
        private CheckBox rarPasswordCheckBox;
        private GroupBox outputGroupBox;
        private TextBox outputPasswordTextBox;
        private CheckBox outputPasswordCheckBox;
        private Button outputButton;
        private TextBox outputTextBox;
        private Button convertButton;
        private Button closeButton;
        private LinkLabel linkLabel;
        private OpenFileDialog openFileDialog;
        private SaveFileDialog saveFileDialog;
        private GroupBox progressGroupBox;
        private ProgressBar progressBar;
        private RadioButton outputRadioButton;
        private GroupBox levelGroupBox;
        private ComboBox levelComboBox;
        private GroupBox formatGroupBox;
        private RadioButton tarRadioButton;
        private RadioButton sevenzipRadioButton;
        private RadioButton zipRadioButton;
        private GroupBox folderGroupBox;
        private Button folderButton;
        private TextBox folderTextBox;
        private RadioButton folderRadioButton;
        private FolderBrowserDialog folderBrowserDialog;

        /// <summary>
        /// The native library is chosen by process bitness and set for both compressor and
        /// extractor before any job runs. A failure here is swallowed, so it only shows up later,
        /// when an extractor or compressor is created inside convertButton_Click's catch blocks.
        /// </summary>
        public ConvertForm()
        {
            this.InitializeComponent();
            try
            {
                string libraryPath = Path.GetDirectoryName(Application.ExecutablePath) + "\\7z.dll";
                if (Environment.Is64BitProcess)
                {
                    libraryPath = Path.GetDirectoryName(Application.ExecutablePath) + "\\7z64.dll";
                }
                SevenZipCompressor.SetLibraryPath(libraryPath);
                SevenZipExtractor.SetLibraryPath(libraryPath);
            }
            catch { }
            // Index 3 is "Normal" in the combo's item list, which ExtractionFinished maps to
            // CompressionLevel.Normal.
            this.levelComboBox.SelectedIndex = 3;
        }

        /// <summary>
        /// Creates a uniquely named, empty directory under the user's temp path and returns its
        /// full path, for example %TEMP%\abc12xyz.q3r. The caller owns it and must delete it, which
        /// clearTemp does through Temp_Path.
        /// </summary>
        public string GetTempDirectory()
        {
            string tempDirectory = Path.GetRandomFileName();
            tempDirectory = Path.Combine(Path.GetTempPath(), tempDirectory);
            Directory.CreateDirectory(tempDirectory);
            return tempDirectory;
        }

        /// <summary>
        /// Set to the source path once the archive passes Check, and reset to empty by clearTemp.
        /// </summary>
        string RAR_File = "";
        /// <summary>
        /// Temporary extraction directory for the current file-output job; empty when none exists.
        /// Folder output never sets it.
        /// </summary>
        string Temp_Path = "";

        private void closeButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void linkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start(this.linkLabel.Text);
        }

        /// <summary>
        /// Picks the source and derives default targets from it. For D:\a\movie.part01.rar the
        /// output becomes D:\a\movie.rar and the folder becomes D:\a\movie\; the format handler
        /// then changes the output to D:\a\movie.zip. The ".part01" removal is case-sensitive and
        /// applies anywhere in the path.
        /// </summary>
        private void rarButton_Click(object sender, EventArgs e)
        {
            this.openFileDialog.FileName = this.rarTextBox.Text;
            if (this.openFileDialog.ShowDialog() != DialogResult.OK) return;
            this.rarTextBox.Text = this.openFileDialog.FileName;
            this.outputTextBox.Text = this.openFileDialog.FileName.Replace(".part01", "");
            this.folderTextBox.Text = Path.GetDirectoryName(this.outputTextBox.Text) + "\\" + Path.GetFileNameWithoutExtension(this.outputTextBox.Text) + "\\";
            // For a source in a drive root, GetDirectoryName gives "C:\", so the joined
            // "C:\\data\" collapses to "C:\data\". The first character is left out of the
            // collapse, so a network share path keeps its leading double backslash.
            this.folderTextBox.Text = this.folderTextBox.Text.Substring(0, 1) + this.folderTextBox.Text.Substring(1).Replace("\\\\", "\\");
            // Called directly so the output extension and the Tar-dependent controls follow the
            // current format without a radio change.
            zipRadioButton_CheckedChanged(null, null);
            if (this.progressBar.Value != 0) this.progressBar.Value = 0;
        }

        /// <summary>
        /// A disabled checkbox disables the password box but keeps its text. An enabled but
        /// unchecked checkbox clears the text, so a password is only ever kept while it can be
        /// used.
        /// </summary>
        private void rarPasswordCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rarPasswordCheckBox.Checked && this.rarPasswordCheckBox.Enabled)
            {
                this.rarPasswordTextBox.Enabled = true;
                this.rarPasswordTextBox.BackColor = SystemColors.Window;
            }
            else
            {
                this.rarPasswordTextBox.Enabled = false;
                this.rarPasswordTextBox.BackColor = SystemColors.Control;
                if (this.rarPasswordCheckBox.Enabled)
                {
                    this.rarPasswordTextBox.Text = "";
                }
            }
        }

        /// <summary>
        /// Filter and default extension follow the selected format, for example "Zip files
        /// (*.zip)|*.zip".
        /// </summary>
        private void outputButton_Click(object sender, EventArgs e)
        {
            this.saveFileDialog.DefaultExt = this.getFileExt();
            this.saveFileDialog.Filter = this.getFormat() + " files (*."+this.saveFileDialog.DefaultExt+")|*."+ this.saveFileDialog.DefaultExt;
            this.saveFileDialog.FileName = this.outputTextBox.Text;
            if (this.saveFileDialog.ShowDialog() != DialogResult.OK) return;
            this.outputTextBox.Text = this.saveFileDialog.FileName;
        }

        private void outputPasswordCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (this.outputPasswordCheckBox.Checked && this.outputPasswordCheckBox.Enabled)
            {
                this.outputPasswordTextBox.Enabled = true;
                this.outputPasswordTextBox.BackColor = SystemColors.Window;
            }
            else
            {
                this.outputPasswordTextBox.Enabled = false;
                this.outputPasswordTextBox.BackColor = SystemColors.Control;
                if (this.outputPasswordCheckBox.Enabled)
                {
                    this.outputPasswordTextBox.Text = "";
                }
            }
        }

        /// <summary>
        /// Runs at the start of each conversion, at the end of each one and when the form closes. A
        /// failed delete is ignored, and Temp_Path is still reset, so that directory is no longer
        /// tracked.
        /// </summary>
        private void clearTemp()
        {
            this.RAR_File = "";
            if (this.Temp_Path != "")
            {
                try
                {
                    if (Directory.Exists(this.Temp_Path))
                    {
                        Directory.Delete(this.Temp_Path, true);
                    }
                }
                catch { }
                this.Temp_Path = "";
            }
        }

        /// <summary>
        /// Returns the radio button's text for messages and dialog filters. Zip is the fallback
        /// when neither SevenZip nor Tar is checked.
        /// </summary>
        public string getFormat()
        {
            if (this.sevenzipRadioButton.Checked) return this.sevenzipRadioButton.Text;
            if (this.tarRadioButton.Checked) return this.tarRadioButton.Text;
            return this.zipRadioButton.Text;
        }

        public string getFileExt()
        {
            if (this.sevenzipRadioButton.Checked) return "7z";
            if (this.tarRadioButton.Checked) return "tar";
            return "zip";
        }

        /// <summary>
        /// Close stays enabled during a job, and closing the form runs clearTemp.
        /// </summary>
        public void enableControls(bool b)
        {
            this.rarGroupBox.Enabled = b;
            this.outputGroupBox.Enabled = b;
            this.folderGroupBox.Enabled = b;
            this.convertButton.Enabled = b;
        }

        /// <summary>
        /// Extraction reports per-step percent deltas. With file output they add up to about 100,
        /// half the bar; with folder output they are doubled to fill all 200. Exceptions from
        /// updating the bar are swallowed.
        /// </summary>
        private void Extracting(object sender, ProgressEventArgs e)
        {
            try
            {
                if (this.outputRadioButton.Checked) this.progressBar.Increment(e.PercentDelta);
                if (this.folderRadioButton.Checked) this.progressBar.Increment(e.PercentDelta * 2);
                this.progressBar.Refresh();
            }
            catch { }
        }

        /// <summary>
        /// Second stage of a conversion. For file output it compresses Temp_Path into the target
        /// asynchronously, and CompressionFinished ends the job. For folder output the job ends
        /// here.
        /// </summary>
        private void ExtractionFinished(object sender, EventArgs e)
        {
            if (this.outputRadioButton.Checked)
            {
                SevenZipCompressor sevenZipCompressor = new SevenZipCompressor();
                // Zip stays the format unless SevenZip or Tar is checked, matching getFileExt.
                sevenZipCompressor.ArchiveFormat = OutArchiveFormat.Zip;
                if (this.sevenzipRadioButton.Checked) sevenZipCompressor.ArchiveFormat = OutArchiveFormat.SevenZip;
                if (this.tarRadioButton.Checked) sevenZipCompressor.ArchiveFormat = OutArchiveFormat.Tar;
                // A Tar archive keeps the compressor's default level. Tar is read from its radio
                // button, since the level box is disabled with its group during a job. Indexes 0
                // to 5 follow the order of the combo items.
                if (!this.tarRadioButton.Checked)
                {
                    if (this.levelComboBox.SelectedIndex == 0) sevenZipCompressor.CompressionLevel = CompressionLevel.None;
                    if (this.levelComboBox.SelectedIndex == 1) sevenZipCompressor.CompressionLevel = CompressionLevel.Fast;
                    if (this.levelComboBox.SelectedIndex == 2) sevenZipCompressor.CompressionLevel = CompressionLevel.Low;
                    if (this.levelComboBox.SelectedIndex == 3) sevenZipCompressor.CompressionLevel = CompressionLevel.Normal;
                    if (this.levelComboBox.SelectedIndex == 4) sevenZipCompressor.CompressionLevel = CompressionLevel.High;
                    if (this.levelComboBox.SelectedIndex == 5) sevenZipCompressor.CompressionLevel = CompressionLevel.Ultra;
                }
                // CompressionFinished deletes the temp directory and re-enables the controls, so
                // it must be attached before compression begins.
                sevenZipCompressor.CompressionFinished += new EventHandler<EventArgs>(this.CompressionFinished);
                sevenZipCompressor.FileCompressionStarted += new EventHandler<FileNameEventArgs>(this.FileCompressionStarted);
                sevenZipCompressor.FastCompression = false;
                // A password is applied only when Tar is not chosen (Tar disables its checkbox).
                // Headers are encrypted only together with a password.
                if (!this.tarRadioButton.Checked && this.outputPasswordCheckBox.Checked && this.outputPasswordTextBox.Text != "")
                {
                    sevenZipCompressor.EncryptHeaders = true;
                    sevenZipCompressor.BeginCompressDirectory(this.Temp_Path, this.outputTextBox.Text, this.outputPasswordTextBox.Text);
                }
                else
                {
                    sevenZipCompressor.BeginCompressDirectory(this.Temp_Path, this.outputTextBox.Text);
                }
            }
            if (this.folderRadioButton.Checked)
            {
                // Temp_Path is empty in folder mode, so clearTemp only resets the stored source
                // path here.
                this.progressBar.Value = this.progressBar.Maximum;
                MessageBox.Show("Done, successfully converted to folder \"" + this.folderTextBox.Text + "\".", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.clearTemp();
                this.enableControls(true);
            }
        }

        /// <summary>
        /// Maps compression progress onto the upper half of the bar. For example, PercentDone 40
        /// gives value 140. The range check keeps the value within Minimum and Maximum, since
        /// ProgressBar.Value throws for values outside them.
        /// </summary>
        private void FileCompressionStarted(object sender, FileNameEventArgs e)
        {
            try
            {
                int v = e.PercentDone + 100;
                if (v >= this.progressBar.Minimum && v <= this.progressBar.Maximum)
                {
                    this.progressBar.Value = v;
                    this.progressBar.Refresh();
                }
            }
            catch { }
        }

        /// <summary>
        /// Success is judged only by whether the output file exists. convertButton_Click deletes
        /// any earlier file first, so an existing file here came from this run.
        /// </summary>
        private void CompressionFinished(object sender, EventArgs e)
        {
            this.progressBar.Value = this.progressBar.Maximum;
            this.progressBar.Refresh();
            if (File.Exists(this.outputTextBox.Text))
            {
                MessageBox.Show("Done, successfully converted to file \"" + this.outputTextBox.Text + "\".", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                MessageBox.Show("Failed to convert.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            this.clearTemp();
            this.enableControls(true);
        }

        /// <summary>
        /// Validates inputs in order and returns after the first failure, with no state changed. It
        /// then clears leftovers, disables the controls and starts extraction; the rest of the job
        /// continues in the extractor and compressor event handlers.
        /// </summary>
        private void convertButton_Click(object sender, EventArgs e)
        {
            this.rarTextBox.Text = this.rarTextBox.Text.Trim();
            this.outputTextBox.Text = this.outputTextBox.Text.Trim();
            this.folderTextBox.Text = this.folderTextBox.Text.Trim();
            if (this.rarTextBox.Text == "")
            {
                MessageBox.Show("Please select a RAR file.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (!File.Exists(this.rarTextBox.Text))
            {
                MessageBox.Show("The file \"" + this.rarTextBox.Text + "\" not exists.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            if (this.outputRadioButton.Checked)
            {
                // The comparison ignores case but does not normalize paths, so two different
                // spellings of the same file are not caught.
                if (string.Compare(this.rarTextBox.Text, this.outputTextBox.Text, true) == 0)
                {
                    MessageBox.Show("The output file cannot be same with source file.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                if (this.outputTextBox.Text == "")
                {
                    MessageBox.Show("Please input a " + this.getFormat() + " file name.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                // Only Yes continues; No and Cancel both abort.
                if (File.Exists(this.outputTextBox.Text) && MessageBox.Show("The file \"" + this.outputTextBox.Text + "\" already exists, do you want to overwrite it?", "Confirm", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }
                if (File.Exists(this.outputTextBox.Text))
                {
                    try
                    {
                        File.Delete(this.outputTextBox.Text);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }
                }
                // Confirms the delete took effect before starting, because CompressionFinished
                // treats the file's existence as success.
                if (File.Exists(this.outputTextBox.Text))
                {
                    MessageBox.Show("Cannot overwrite file \"" + this.outputTextBox.Text + "\".", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
            }
            if (this.folderRadioButton.Checked)
            {
                if (this.folderTextBox.Text == "")
                {
                    MessageBox.Show("Please input a output folder.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                // The trailing backslash keeps the overwrite prompt and the final message in one
                // form, and the doubled separator is collapsed again, but for the first character,
                // so a network share path keeps its leading double backslash.
                if (!this.folderTextBox.Text.EndsWith("\\")) this.folderTextBox.Text = this.folderTextBox.Text + "\\";
                this.folderTextBox.Text = this.folderTextBox.Text.Substring(0, 1) + this.folderTextBox.Text.Substring(1).Replace("\\\\", "\\");
                // An existing folder is not emptied; extraction writes into it.
                if (Directory.Exists(this.folderTextBox.Text) && MessageBox.Show("The folder \"" + this.folderTextBox.Text + "\" already exists, do you want to overwrite it?", "Confirm", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }
            }
            this.progressBar.Value = 0;
            this.clearTemp();
            this.enableControls(false);
            try
            {
                SevenZipExtractor sevenZipExtractor;
                // The password is used only when its box is checked and not empty; otherwise the
                // archive is opened without one.
                if (this.rarPasswordCheckBox.Checked && this.rarPasswordTextBox.Text != "")
                {
                    sevenZipExtractor = new SevenZipExtractor(this.rarTextBox.Text, this.rarPasswordTextBox.Text);
                }
                else
                {
                    sevenZipExtractor = new SevenZipExtractor(this.rarTextBox.Text);
                }
                try
                {
                    // Check tests the archive before extraction. On failure the controls are
                    // re-enabled here, since no finish event will arrive.
                    if (!sevenZipExtractor.Check())
                    {
                        MessageBox.Show("Failed to open file " + this.rarTextBox.Text + ".", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        this.enableControls(true);
                        return;
                    }
                    this.RAR_File = this.rarTextBox.Text;
                    sevenZipExtractor.Extracting += new EventHandler<ProgressEventArgs>(this.Extracting);
                    sevenZipExtractor.ExtractionFinished += new EventHandler<EventArgs>(this.ExtractionFinished);
                    if (this.outputRadioButton.Checked)
                    {
                        // The temp directory is created only for file output, and only after the
                        // archive passes Check.
                        this.Temp_Path = this.GetTempDirectory();
                        sevenZipExtractor.BeginExtractArchive(this.Temp_Path);
                    }
                    if (this.folderRadioButton.Checked)
                    {
                        sevenZipExtractor.BeginExtractArchive(this.folderTextBox.Text);
                    }
                }
                catch
                {
                    MessageBox.Show("Failed to convert.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    this.enableControls(true);
                }
            }
            catch
            {
                MessageBox.Show("Failed to convert.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.enableControls(true);
            }
        }

        /// <summary>
        /// Removes any temporary extraction directory when the dialog closes, including during a
        /// running job.
        /// </summary>
        private void ConvertForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.clearTemp();
        }

        /// <summary>
        /// Shared by all three format radio buttons, so it runs for both the button being unchecked
        /// and the one being checked; it only sets state and can repeat safely.
        /// Path.ChangeExtension leaves an empty path unchanged. Tar disables the level box and the
        /// output password.
        /// </summary>
        private void zipRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            this.outputTextBox.Text = Path.ChangeExtension(this.outputTextBox.Text, this.getFileExt());
            this.levelGroupBox.Enabled = !this.tarRadioButton.Checked;
            this.outputPasswordCheckBox.Enabled = !this.tarRadioButton.Checked;
            this.outputPasswordTextBox.Enabled = (!this.tarRadioButton.Checked && this.outputPasswordCheckBox.Enabled && this.outputPasswordCheckBox.Checked);
        }

        /// <summary>
        /// The output and folder radios sit in separate group boxes, so WinForms does not make them
        /// exclusive; each handler sets the other to the opposite state. A null sender marks a
        /// direct call from the sibling handler and stops the call from bouncing back. Assigning a
        /// Checked value a radio already has raises no further event.
        /// </summary>
        private void outputRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (this.outputRadioButton.Checked && this.outputRadioButton.Enabled)
            {
                this.outputTextBox.Enabled = true;
                this.outputTextBox.BackColor = SystemColors.Window;
                this.outputButton.Enabled = true;
                this.formatGroupBox.Enabled = true;
                this.outputPasswordCheckBox.Enabled = true;
                this.levelGroupBox.Enabled = !this.tarRadioButton.Checked;
                this.outputPasswordCheckBox.Enabled = !this.tarRadioButton.Checked;
                this.outputPasswordTextBox.Enabled = (!this.tarRadioButton.Checked && this.outputPasswordCheckBox.Enabled && this.outputPasswordCheckBox.Checked);
            }
            else
            {
                this.outputTextBox.Enabled = false;
                this.outputTextBox.BackColor = SystemColors.Control;
                this.outputButton.Enabled = false;
                this.formatGroupBox.Enabled = false;
                this.levelGroupBox.Enabled = false;
                this.outputPasswordCheckBox.Enabled = false;
            }
            // Refreshes the password text box after its checkbox's enabled state has changed.
            this.outputPasswordCheckBox_CheckedChanged(null, null);
            if (sender != null)
            {
                this.folderRadioButton.Checked = !this.outputRadioButton.Checked;
                this.folderRadioButton_CheckedChanged(null, null);
            }
        }

        private void folderRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (this.folderRadioButton.Checked && this.folderRadioButton.Enabled)
            {
                this.folderTextBox.Enabled = true;
                this.folderTextBox.BackColor = SystemColors.Window;
                this.folderButton.Enabled = true;
            }
            else
            {
                this.folderTextBox.Enabled = false;
                this.folderTextBox.BackColor = SystemColors.Control;
                this.folderButton.Enabled = false;
            }
            if (sender != null)
            {
                this.outputRadioButton.Checked = !this.folderRadioButton.Checked;
                this.outputRadioButton_CheckedChanged(null, null);
            }
        }

        /// <summary>
        /// The chosen path has no trailing backslash; convertButton_Click adds one.
        /// </summary>
        private void folderButton_Click(object sender, EventArgs e)
        {
            this.folderBrowserDialog.SelectedPath = this.folderTextBox.Text;
            if (this.folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                this.folderTextBox.Text = this.folderBrowserDialog.SelectedPath;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out all controls and wires their events. Zip and Output File start
        /// checked, so the folder controls and both password boxes start disabled. The progress
        /// maximum of 200 matches the two-stage split, and the level combo's item order matches the
        /// indexes used in ExtractionFinished.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager ConvertFormResources = new System.ComponentModel.ComponentResourceManager(typeof(ConvertForm));
            this.rarGroupBox = new GroupBox();
            this.rarPasswordTextBox = new TextBox();
            this.rarPasswordCheckBox = new CheckBox();
            this.rarButton = new Button();
            this.rarTextBox = new TextBox();
            this.outputGroupBox = new GroupBox();
            this.outputRadioButton = new RadioButton();
            this.levelGroupBox = new GroupBox();
            this.levelComboBox = new ComboBox();
            this.formatGroupBox = new GroupBox();
            this.tarRadioButton = new RadioButton();
            this.sevenzipRadioButton = new RadioButton();
            this.zipRadioButton = new RadioButton();
            this.outputPasswordTextBox = new TextBox();
            this.outputPasswordCheckBox = new CheckBox();
            this.outputButton = new Button();
            this.outputTextBox = new TextBox();
            this.convertButton = new Button();
            this.closeButton = new Button();
            this.linkLabel = new LinkLabel();
            this.openFileDialog = new OpenFileDialog();
            this.saveFileDialog = new SaveFileDialog();
            this.progressGroupBox = new GroupBox();
            this.progressBar = new ProgressBar();
            this.folderGroupBox = new GroupBox();
            this.folderRadioButton = new RadioButton();
            this.folderButton = new Button();
            this.folderTextBox = new TextBox();
            this.folderBrowserDialog = new FolderBrowserDialog();
            this.rarGroupBox.SuspendLayout();
            this.outputGroupBox.SuspendLayout();
            this.levelGroupBox.SuspendLayout();
            this.formatGroupBox.SuspendLayout();
            this.progressGroupBox.SuspendLayout();
            this.folderGroupBox.SuspendLayout();
            base.SuspendLayout();
            this.rarGroupBox.Controls.Add(this.rarPasswordTextBox);
            this.rarGroupBox.Controls.Add(this.rarPasswordCheckBox);
            this.rarGroupBox.Controls.Add(this.rarButton);
            this.rarGroupBox.Controls.Add(this.rarTextBox);
            this.rarGroupBox.Location = new System.Drawing.Point(0x10, 12);
            this.rarGroupBox.Name = "rarGroupBox";
            this.rarGroupBox.Size = new System.Drawing.Size(390, 80);
            this.rarGroupBox.TabIndex = 0;
            this.rarGroupBox.TabStop = false;
            this.rarGroupBox.Text = "RAR File";
            this.rarPasswordTextBox.BackColor = SystemColors.Control;
            this.rarPasswordTextBox.Enabled = false;
            this.rarPasswordTextBox.Location = new System.Drawing.Point(0x102, 0x31);
            this.rarPasswordTextBox.MaxLength = 20;
            this.rarPasswordTextBox.Name = "rarPasswordTextBox";
            this.rarPasswordTextBox.PasswordChar = '*';
            this.rarPasswordTextBox.Size = new System.Drawing.Size(120, 0x15);
            this.rarPasswordTextBox.TabIndex = 3;
            this.rarPasswordCheckBox.AutoSize = true;
            this.rarPasswordCheckBox.Location = new System.Drawing.Point(180, 0x33);
            this.rarPasswordCheckBox.Name = "rarPasswordCheckBox";
            this.rarPasswordCheckBox.Size = new System.Drawing.Size(0x48, 0x10);
            this.rarPasswordCheckBox.TabIndex = 2;
            this.rarPasswordCheckBox.Text = "Password";
            this.rarPasswordCheckBox.UseVisualStyleBackColor = true;
            this.rarPasswordCheckBox.CheckedChanged += new EventHandler(this.rarPasswordCheckBox_CheckedChanged);
            this.rarButton.Location = new System.Drawing.Point(0x12f, 0x13);
            this.rarButton.Name = "rarButton";
            this.rarButton.Size = new System.Drawing.Size(0x4b, 0x17);
            this.rarButton.TabIndex = 1;
            this.rarButton.Text = "Browse";
            this.rarButton.UseVisualStyleBackColor = true;
            this.rarButton.Click += new EventHandler(this.rarButton_Click);
            this.rarTextBox.Location = new System.Drawing.Point(15, 20);
            this.rarTextBox.Name = "rarTextBox";
            this.rarTextBox.Size = new System.Drawing.Size(280, 0x15);
            this.rarTextBox.TabIndex = 0;
            this.outputGroupBox.Controls.Add(this.outputRadioButton);
            this.outputGroupBox.Controls.Add(this.levelGroupBox);
            this.outputGroupBox.Controls.Add(this.formatGroupBox);
            this.outputGroupBox.Controls.Add(this.outputPasswordTextBox);
            this.outputGroupBox.Controls.Add(this.outputPasswordCheckBox);
            this.outputGroupBox.Controls.Add(this.outputButton);
            this.outputGroupBox.Controls.Add(this.outputTextBox);
            this.outputGroupBox.Location = new System.Drawing.Point(0x10, 0x66);
            this.outputGroupBox.Name = "outputGroupBox";
            this.outputGroupBox.Size = new System.Drawing.Size(390, 0x88);
            this.outputGroupBox.TabIndex = 1;
            this.outputGroupBox.TabStop = false;
            this.outputRadioButton.AutoSize = true;
            this.outputRadioButton.Checked = true;
            this.outputRadioButton.Location = new System.Drawing.Point(15, 0);
            this.outputRadioButton.Name = "outputRadioButton";
            this.outputRadioButton.Size = new System.Drawing.Size(0x59, 0x10);
            this.outputRadioButton.TabIndex = 7;
            this.outputRadioButton.TabStop = true;
            this.outputRadioButton.Text = "Output File";
            this.outputRadioButton.UseVisualStyleBackColor = true;
            this.outputRadioButton.CheckedChanged += new EventHandler(this.outputRadioButton_CheckedChanged);
            this.levelGroupBox.Controls.Add(this.levelComboBox);
            this.levelGroupBox.Location = new System.Drawing.Point(0xe4, 0x2f);
            this.levelGroupBox.Name = "levelGroupBox";
            this.levelGroupBox.Size = new System.Drawing.Size(150, 50);
            this.levelGroupBox.TabIndex = 9;
            this.levelGroupBox.TabStop = false;
            this.levelGroupBox.Text = "Compression Level";
            this.levelComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.levelComboBox.FormattingEnabled = true;
            this.levelComboBox.Items.AddRange(new object[] { "None", "Fast Very", "Low", "Normal", "High", "Ultra" });
            this.levelComboBox.Location = new System.Drawing.Point(14, 20);
            this.levelComboBox.Name = "levelComboBox";
            this.levelComboBox.Size = new System.Drawing.Size(0x79, 20);
            this.levelComboBox.TabIndex = 0;
            this.formatGroupBox.Controls.Add(this.tarRadioButton);
            this.formatGroupBox.Controls.Add(this.sevenzipRadioButton);
            this.formatGroupBox.Controls.Add(this.zipRadioButton);
            this.formatGroupBox.Location = new System.Drawing.Point(15, 0x2f);
            this.formatGroupBox.Name = "formatGroupBox";
            this.formatGroupBox.Size = new System.Drawing.Size(200, 50);
            this.formatGroupBox.TabIndex = 8;
            this.formatGroupBox.TabStop = false;
            this.formatGroupBox.Text = "Format";
            this.tarRadioButton.AutoSize = true;
            this.tarRadioButton.Location = new System.Drawing.Point(0x95, 0x16);
            this.tarRadioButton.Name = "tarRadioButton";
            this.tarRadioButton.Size = new System.Drawing.Size(0x29, 0x10);
            this.tarRadioButton.TabIndex = 4;
            this.tarRadioButton.Text = "Tar";
            this.tarRadioButton.UseVisualStyleBackColor = true;
            this.tarRadioButton.CheckedChanged += new EventHandler(this.zipRadioButton_CheckedChanged);
            this.sevenzipRadioButton.AutoSize = true;
            this.sevenzipRadioButton.Location = new System.Drawing.Point(0x43, 0x16);
            this.sevenzipRadioButton.Name = "sevenzipRadioButton";
            this.sevenzipRadioButton.Size = new System.Drawing.Size(0x47, 0x10);
            this.sevenzipRadioButton.TabIndex = 1;
            this.sevenzipRadioButton.Text = "SevenZip";
            this.sevenzipRadioButton.UseVisualStyleBackColor = true;
            this.sevenzipRadioButton.CheckedChanged += new EventHandler(this.zipRadioButton_CheckedChanged);
            this.zipRadioButton.AutoSize = true;
            this.zipRadioButton.Checked = true;
            this.zipRadioButton.Location = new System.Drawing.Point(15, 0x16);
            this.zipRadioButton.Name = "zipRadioButton";
            this.zipRadioButton.Size = new System.Drawing.Size(0x29, 0x10);
            this.zipRadioButton.TabIndex = 0;
            this.zipRadioButton.TabStop = true;
            this.zipRadioButton.Text = "Zip";
            this.zipRadioButton.UseVisualStyleBackColor = true;
            this.zipRadioButton.CheckedChanged += new EventHandler(this.zipRadioButton_CheckedChanged);
            this.outputPasswordTextBox.BackColor = SystemColors.Control;
            this.outputPasswordTextBox.Enabled = false;
            this.outputPasswordTextBox.Location = new System.Drawing.Point(0x102, 0x6a);
            this.outputPasswordTextBox.MaxLength = 20;
            this.outputPasswordTextBox.Name = "outputPasswordTextBox";
            this.outputPasswordTextBox.PasswordChar = '*';
            this.outputPasswordTextBox.Size = new System.Drawing.Size(120, 0x15);
            this.outputPasswordTextBox.TabIndex = 3;
            this.outputPasswordCheckBox.AutoSize = true;
            this.outputPasswordCheckBox.Location = new System.Drawing.Point(180, 0x6c);
            this.outputPasswordCheckBox.Name = "outputPasswordCheckBox";
            this.outputPasswordCheckBox.Size = new System.Drawing.Size(0x48, 0x10);
            this.outputPasswordCheckBox.TabIndex = 2;
            this.outputPasswordCheckBox.Text = "Password";
            this.outputPasswordCheckBox.UseVisualStyleBackColor = true;
            this.outputPasswordCheckBox.CheckedChanged += new EventHandler(this.outputPasswordCheckBox_CheckedChanged);
            this.outputButton.Location = new System.Drawing.Point(0x12f, 0x13);
            this.outputButton.Name = "outputButton";
            this.outputButton.Size = new System.Drawing.Size(0x4b, 0x17);
            this.outputButton.TabIndex = 1;
            this.outputButton.Text = "Save As";
            this.outputButton.UseVisualStyleBackColor = true;
            this.outputButton.Click += new EventHandler(this.outputButton_Click);
            this.outputTextBox.Location = new System.Drawing.Point(15, 20);
            this.outputTextBox.Name = "outputTextBox";
            this.outputTextBox.Size = new System.Drawing.Size(280, 0x15);
            this.outputTextBox.TabIndex = 0;
            this.convertButton.Location = new System.Drawing.Point(250, 0x177);
            this.convertButton.Name = "convertButton";
            this.convertButton.Size = new System.Drawing.Size(0x4b, 0x17);
            this.convertButton.TabIndex = 2;
            this.convertButton.Text = "Convert";
            this.convertButton.UseVisualStyleBackColor = true;
            this.convertButton.Click += new EventHandler(this.convertButton_Click);
            this.closeButton.Location = new System.Drawing.Point(0x14b, 0x177);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(0x4b, 0x17);
            this.closeButton.TabIndex = 3;
            this.closeButton.Text = "Close";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new EventHandler(this.closeButton_Click);
            this.linkLabel.AutoSize = true;
            this.linkLabel.Location = new System.Drawing.Point(14, 0x17c);
            this.linkLabel.Name = "linkLabel";
            this.linkLabel.Size = new System.Drawing.Size(0x95, 12);
            this.linkLabel.TabIndex = 4;
            this.linkLabel.TabStop = true;
            this.linkLabel.Text = "www.archive-tool.example";
            this.linkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            this.openFileDialog.DefaultExt = "rar";
            this.openFileDialog.Filter = "RAR files (*.rar)|*.rar|GZIP files (*.gz)|*.gz|TAR files (*.tar)|*.tar|7z files (*.7z)|*.7z|bzip2 files (*.bz2)|*.bz2|All files (*.*)|*.*";
            this.progressGroupBox.Controls.Add(this.progressBar);
            this.progressGroupBox.Location = new System.Drawing.Point(0x10, 0x133);
            this.progressGroupBox.Name = "progressGroupBox";
            this.progressGroupBox.Size = new System.Drawing.Size(390, 60);
            this.progressGroupBox.TabIndex = 5;
            this.progressGroupBox.TabStop = false;
            this.progressGroupBox.Text = "Progress";
            this.progressBar.Location = new System.Drawing.Point(15, 0x16);
            this.progressBar.Maximum = 200;
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(0x16b, 0x17);
            this.progressBar.TabIndex = 0;
            this.folderGroupBox.Controls.Add(this.folderRadioButton);
            this.folderGroupBox.Controls.Add(this.folderButton);
            this.folderGroupBox.Controls.Add(this.folderTextBox);
            this.folderGroupBox.Location = new System.Drawing.Point(0x10, 0xf8);
            this.folderGroupBox.Name = "folderGroupBox";
            this.folderGroupBox.Size = new System.Drawing.Size(390, 50);
            this.folderGroupBox.TabIndex = 6;
            this.folderGroupBox.TabStop = false;
            this.folderRadioButton.AutoSize = true;
            this.folderRadioButton.Location = new System.Drawing.Point(15, 0);
            this.folderRadioButton.Name = "folderRadioButton";
            this.folderRadioButton.Size = new System.Drawing.Size(0x65, 0x10);
            this.folderRadioButton.TabIndex = 10;
            this.folderRadioButton.TabStop = true;
            this.folderRadioButton.Text = "Output Folder";
            this.folderRadioButton.UseVisualStyleBackColor = true;
            this.folderRadioButton.CheckedChanged += new EventHandler(this.folderRadioButton_CheckedChanged);
            this.folderButton.Enabled = false;
            this.folderButton.Location = new System.Drawing.Point(0x12f, 0x13);
            this.folderButton.Name = "folderButton";
            this.folderButton.Size = new System.Drawing.Size(0x4b, 0x17);
            this.folderButton.TabIndex = 1;
            this.folderButton.Text = "Select";
            this.folderButton.UseVisualStyleBackColor = true;
            this.folderButton.Click += new EventHandler(this.folderButton_Click);
            this.folderTextBox.BackColor = SystemColors.Control;
            this.folderTextBox.Enabled = false;
            this.folderTextBox.Location = new System.Drawing.Point(15, 20);
            this.folderTextBox.Name = "folderTextBox";
            this.folderTextBox.Size = new System.Drawing.Size(280, 0x15);
            this.folderTextBox.TabIndex = 0;
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(0x1a8, 0x197);
            base.Controls.Add(this.folderGroupBox);
            base.Controls.Add(this.progressGroupBox);
            base.Controls.Add(this.linkLabel);
            base.Controls.Add(this.closeButton);
            base.Controls.Add(this.convertButton);
            base.Controls.Add(this.outputGroupBox);
            base.Controls.Add(this.rarGroupBox);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.Icon = (System.Drawing.Icon)ConvertFormResources.GetObject("$this.Icon");
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "ConvertForm";
            this.Text = "RAR File Converter";
            base.FormClosing += new FormClosingEventHandler(this.ConvertForm_FormClosing);
            this.rarGroupBox.ResumeLayout(false);
            this.rarGroupBox.PerformLayout();
            this.outputGroupBox.ResumeLayout(false);
            this.outputGroupBox.PerformLayout();
            this.levelGroupBox.ResumeLayout(false);
            this.formatGroupBox.ResumeLayout(false);
            this.formatGroupBox.PerformLayout();
            this.progressGroupBox.ResumeLayout(false);
            this.folderGroupBox.ResumeLayout(false);
            this.folderGroupBox.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
