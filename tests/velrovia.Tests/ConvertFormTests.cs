/*
 * Drives ConvertForm end to end under xUnit. Each test builds and shows a fresh form on a Windows
 * Forms synchronization context, with its own temporary work folder, and finds its controls by
 * name. Clicks go through Answer, which pumps messages until the convert button is enabled again,
 * while a timer records and dismisses every message box or dialog that opens. Jobs run against
 * archives in the fixtures folder under the test assembly's base directory. Results are compared
 * with the expected sample entries and their byte sizes. Reflection reads the form's private
 * Temp_Path and the text of each message box.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SharpCompress.Archives;
using SharpCompress.Readers;
using velrovia;
using Xunit;

public class ConvertFormTests : IDisposable
{
    static readonly string Fixtures = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "fixtures");
    /// <summary>
    /// Paired by index with SampleSizes. The 7z test sorts archive keys ordinally before comparing,
    /// so these names must stay in ordinal order.
    /// </summary>
    static readonly string[] SampleFiles = { "exe/test.exe", "jpg/test.jpg", "тест.txt" };
    static readonly long[] SampleSizes = { 45056, 40372, 15498 };
    /// <summary>
    /// A random name under the system temp folder, so every test instance writes to its own folder;
    /// Dispose deletes it recursively.
    /// </summary>
    readonly string work = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
    readonly ConvertForm form;

    public ConvertFormTests()
    {
        Directory.CreateDirectory(this.work);
        // Set before the form is built. Background jobs capture the current context when they
        // start and post their progress and finish events to it, so the handlers run on this
        // thread during Answer's DoEvents loop rather than on pool threads.
        SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
        this.form = new ConvertForm();
        this.form.Show();
    }

    public void Dispose()
    {
        this.form.Dispose();
        Directory.Delete(this.work, true);
    }

    /// <summary>
    /// Searches all nested controls. Single throws when a name matches no control or more than one,
    /// so a renamed or duplicated control fails the test instead of returning null.
    /// </summary>
    T Get<T>(string name) where T : Control
    {
        return (T)this.form.Controls.Find(name, true).Single();
    }

    /// <summary>
    /// Reads the form's non-public Temp_Path field. The name must match exactly, or GetField
    /// returns null and the read throws.
    /// </summary>
    string TempPath
    {
        get { return (string)typeof(ConvertForm).GetField("Temp_Path", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(this.form); }
    }

    /// <summary>
    /// Runs the action and pumps messages until the controls are on again. A timer hands each
    /// message box or dialog that opens to `onBox`, notes its text (a dialog's title), then closes
    /// a message box (its answer is Cancel) or presses a dialog's accept button.
    /// </summary>
    List<string> Answer(Action action, Action<Form> onBox = null)
    {
        List<string> texts = new List<string>();
        // The message box's text is held in a non-public field of a nested form type. If the
        // running Windows Forms lacks that type or field, this line or the first tick throws.
        FieldInfo message = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic).GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
        // This timer ticks on the UI thread only while messages are pumped: in the DoEvents loop
        // below, or inside the loop of a modal box that action has opened.
        using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 })
        {
            timer.Tick += delegate
            {
                // A snapshot of the open forms, because closing them during the loop changes
                // Application.OpenForms.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f != this.form).ToList())
                {
                    bool isMessage = message.DeclaringType.IsInstanceOfType(box);
                    texts.Add(isMessage ? (string)message.GetValue(box) : box.Text);
                    if (onBox != null) onBox(box);
                    // onBox may already have closed the box, for example by clicking No or by
                    // closing the main window, so a disposed box is left alone.
                    if (box.IsDisposed) continue;
                    // A dialog is assumed to have an AcceptButton; a null one would throw here
                    // inside the tick.
                    if (isMessage) box.Close();
                    else ((Button)box.AcceptButton).PerformClick();
                }
            };
            timer.Start();
            // May block in a modal message box; the timer still fires there and closes it, so
            // control returns.
            action();
            // Waits at most 60 seconds, sleeping 10 ms between passes. If the button never comes
            // back on, the texts collected so far are returned, and the test's assertions decide.
            for (DateTime end = DateTime.Now.AddSeconds(60); !this.Get<Button>("convertButton").Enabled && DateTime.Now < end; Thread.Sleep(10))
            {
                Application.DoEvents();
            }
        }
        return texts;
    }

    List<string> Convert(Action<Form> onBox = null)
    {
        return this.Answer(() => this.Get<Button>("convertButton").PerformClick(), onBox);
    }

    void AssertSampleFiles(string folder)
    {
        // FileInfo.Length throws when a file is missing, so a missing entry fails as well as a
        // wrong size.
        Assert.Equal(SampleSizes, SampleFiles.Select(f => new FileInfo(Path.Combine(folder, f)).Length));
    }

    [Fact]
    public void WindowOpensWithZipNormalAndFileMode()
    {
        Assert.Equal("RAR File Converter", this.form.Text);
        Assert.Equal(16, this.form.Icon.Width);
        Assert.True(this.Get<RadioButton>("zipRadioButton").Checked);
        Assert.Equal("Normal", this.Get<ComboBox>("levelComboBox").Text);
        Assert.True(this.Get<RadioButton>("outputRadioButton").Checked);
        Assert.False(this.Get<TextBox>("folderTextBox").Enabled);
    }

    [Fact]
    public void BrowseSaveAsAndSelectTakeTheChosenPaths()
    {
        // The .partNN name checks that Browse drops both the part number and the extension when it
        // proposes targets. An empty file is enough for the Open dialog.
        string source = Path.Combine(this.work, "data.part01.rar");
        File.WriteAllText(source, "");
        this.Get<TextBox>("rarTextBox").Text = source;
        Assert.Equal(new[] { "Open" }, this.Answer(() => this.Get<Button>("rarButton").PerformClick()));
        Assert.Equal(Path.Combine(this.work, "data.zip"), this.Get<TextBox>("outputTextBox").Text);
        // The proposed folder is written with a trailing backslash.
        Assert.Equal(this.work + "\\data\\", this.Get<TextBox>("folderTextBox").Text);

        this.Get<RadioButton>("sevenzipRadioButton").Checked = true;
        string filter = null;
        // The first combo box holds the save dialog's filter and the second its file name; the
        // name is set before Answer presses the accept button.
        this.Answer(() => this.Get<Button>("outputButton").PerformClick(), dialog =>
        {
            ComboBox[] boxes = dialog.Controls.OfType<ComboBox>().ToArray();
            filter = boxes[0].Text;
            boxes[1].Text = "other.7z";
        });
        Assert.Equal("SevenZip files (*.7z)", filter);
        Assert.Equal(Path.Combine(this.work, "other.7z"), this.Get<TextBox>("outputTextBox").Text);

        this.Get<RadioButton>("folderRadioButton").Checked = true;
        this.Get<TextBox>("folderTextBox").Text = this.work;
        this.Answer(() => this.Get<Button>("folderButton").PerformClick(), dialog =>
        {
            TreeView tree = dialog.Controls.OfType<TreeView>().Single();
            // Choosing the first tree node must put the Desktop path into the folder box.
            tree.SelectedNode = tree.Nodes[0];
        });
        Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), this.Get<TextBox>("folderTextBox").Text);
    }

    [Fact]
    public void ConvertsToAnEncrypted7zFileWithTheChosenLevel()
    {
        string archive = Path.Combine(this.work, "out.7z");
        this.Get<TextBox>("rarTextBox").Text = Path.Combine(Fixtures, "Rar5.rar");
        this.Get<RadioButton>("sevenzipRadioButton").Checked = true;
        this.Get<TextBox>("outputTextBox").Text = archive;
        // Index 0 is level None, which the size check at the end relies on.
        this.Get<ComboBox>("levelComboBox").SelectedIndex = 0;
        this.Get<CheckBox>("outputPasswordCheckBox").Checked = true;
        this.Get<TextBox>("outputPasswordTextBox").Text = "secret";
        string temp = null;
        List<string> messages = this.Answer(() =>
        {
            this.Get<Button>("convertButton").PerformClick();
            // Read right after the click, while the job still runs, to capture the temporary
            // folder it uses.
            temp = this.TempPath;
        });

        Assert.Equal(new[] { "Done, successfully converted to file \"" + archive + "\"." }, messages);
        Assert.Equal(200, this.Get<ProgressBar>("progressBar").Value);
        Assert.True(this.Get<GroupBox>("rarGroupBox").Enabled);
        // After a successful job the temporary folder is gone.
        Assert.False(Directory.Exists(temp));
        // Listing entries without the password must fail, so the names in the archive are hidden
        // as well as the data.
        Assert.ThrowsAny<Exception>(() => ArchiveFactory.Open(archive, new ReaderOptions()).Entries.ToList());
        using (IArchive read = ArchiveFactory.Open(archive, new ReaderOptions { Password = "secret" }))
        {
            Assert.Equal(SampleFiles.Zip(SampleSizes, (f, s) => f + " " + s), read.Entries.Where(e => !e.IsDirectory).Select(e => e.Key + " " + e.Size).OrderBy(k => k, StringComparer.Ordinal));
        }
        // Level None stores the files as they are, so the archive is no smaller than they are.
        Assert.True(new FileInfo(archive).Length > SampleSizes.Sum());
    }

    [Fact]
    public void FormatSwitchSetsExtensionAndTarTurnsOffLevelAndPassword()
    {
        this.Get<TextBox>("outputTextBox").Text = Path.Combine(this.work, "data.zip");
        this.Get<RadioButton>("sevenzipRadioButton").Checked = true;
        Assert.Equal(Path.Combine(this.work, "data.7z"), this.Get<TextBox>("outputTextBox").Text);
        this.Get<RadioButton>("tarRadioButton").Checked = true;
        Assert.Equal(Path.Combine(this.work, "data.tar"), this.Get<TextBox>("outputTextBox").Text);
        Assert.False(this.Get<GroupBox>("levelGroupBox").Enabled);
        Assert.False(this.Get<CheckBox>("outputPasswordCheckBox").Enabled);
        this.Get<RadioButton>("zipRadioButton").Checked = true;
        // Switching back to zip restores the extension and turns level and password on again.
        Assert.Equal(Path.Combine(this.work, "data.zip"), this.Get<TextBox>("outputTextBox").Text);
        Assert.True(this.Get<GroupBox>("levelGroupBox").Enabled);
        Assert.True(this.Get<CheckBox>("outputPasswordCheckBox").Enabled);
    }

    [Fact]
    public void OutputFileAndFolderSwitchTurnEachOthersControlsOff()
    {
        this.Get<RadioButton>("folderRadioButton").Checked = true;
        Assert.False(this.Get<RadioButton>("outputRadioButton").Checked);
        Assert.True(this.Get<TextBox>("folderTextBox").Enabled && this.Get<Button>("folderButton").Enabled);
        Assert.False(this.Get<TextBox>("outputTextBox").Enabled || this.Get<Button>("outputButton").Enabled || this.Get<GroupBox>("formatGroupBox").Enabled);
        this.Get<RadioButton>("outputRadioButton").Checked = true;
        Assert.False(this.Get<RadioButton>("folderRadioButton").Checked);
        Assert.False(this.Get<TextBox>("folderTextBox").Enabled || this.Get<Button>("folderButton").Enabled);
        Assert.True(this.Get<TextBox>("outputTextBox").Enabled && this.Get<Button>("outputButton").Enabled && this.Get<GroupBox>("formatGroupBox").Enabled);
    }

    [Fact]
    public void ConvertsToAFolder()
    {
        string folder = Path.Combine(this.work, "out");
        this.Get<RadioButton>("folderRadioButton").Checked = true;
        // A network share keeps its leading double backslash. The source opens only with a
        // password, so this job stops once the folder path is settled.
        this.Get<TextBox>("rarTextBox").Text = Path.Combine(Fixtures, "Rar5.encrypted_filesAndHeader.rar");
        this.Get<TextBox>("folderTextBox").Text = @"\\server\share\\out";
        // The messages are not checked; only the rewritten folder path counts.
        this.Convert();
        Assert.Equal(@"\\server\share\out\", this.Get<TextBox>("folderTextBox").Text);

        this.Get<TextBox>("rarTextBox").Text = Path.Combine(Fixtures, "Rar5.rar");
        this.Get<TextBox>("folderTextBox").Text = folder;

        // The folder in the message carries the added trailing backslash.
        Assert.Equal(new[] { "Done, successfully converted to folder \"" + folder + "\\\"." }, this.Convert());
        this.AssertSampleFiles(folder);
    }

    [Fact]
    public void EncryptedSourceNeedsTheRightPassword()
    {
        string source = Path.Combine(Fixtures, "Rar5.encrypted_filesAndHeader.rar");
        string folder = Path.Combine(this.work, "out");
        this.Get<TextBox>("rarTextBox").Text = source;
        this.Get<RadioButton>("folderRadioButton").Checked = true;
        this.Get<TextBox>("folderTextBox").Text = folder;
        this.Get<CheckBox>("rarPasswordCheckBox").Checked = true;
        this.Get<TextBox>("rarPasswordTextBox").Text = "wrong";
        // With a wrong password, the job reports the file it could not open and creates no output
        // folder.
        Assert.Equal(new[] { "Failed to open file " + source + "." }, this.Convert());
        Assert.False(Directory.Exists(folder));

        this.Get<TextBox>("rarPasswordTextBox").Text = "test";
        Assert.StartsWith("Done", this.Convert().Single());
        this.AssertSampleFiles(folder);
    }

    [Fact]
    public void ChecksBeforeAConvertShowTheirMessageAndChangeNothing()
    {
        string source = Path.Combine(Fixtures, "Rar5.rar");
        string existing = Path.Combine(this.work, "old.zip");
        File.WriteAllText(existing, "old");
        // Every case is meant to stop before any work starts. The overwrite question is answered
        // No by the handler below; all other message boxes are closed by Answer.
        var cases = new[]
        {
            new { Source = "", Output = existing, Folder = false, Message = "Please select a RAR file." },
            new { Source = source + ".missing", Output = existing, Folder = false, Message = "The file \"" + source + ".missing\" not exists." },
            new { Source = source, Output = source.ToUpperInvariant(), Folder = false, Message = "The output file cannot be same with source file." },
            new { Source = source, Output = "", Folder = false, Message = "Please input a Zip file name." },
            new { Source = source, Output = existing, Folder = false, Message = "The file \"" + existing + "\" already exists, do you want to overwrite it?" },
            new { Source = source, Output = existing, Folder = true, Message = "Please input a output folder." },
        };
        foreach (var check in cases)
        {
            this.Get<TextBox>("rarTextBox").Text = check.Source;
            this.Get<TextBox>("outputTextBox").Text = check.Output;
            // Both radio buttons are set, because setting one to false does not check the other.
            this.Get<RadioButton>("folderRadioButton").Checked = check.Folder;
            this.Get<RadioButton>("outputRadioButton").Checked = !check.Folder;
            // Cleared so the folder case reaches the empty-folder message.
            this.Get<TextBox>("folderTextBox").Text = "";
            Assert.Equal(new[] { check.Message }, this.Convert(box =>
            {
                // Only the overwrite question has a No button, so the other boxes are left for
                // Answer to close.
                Button no = box.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "No");
                if (no != null) no.PerformClick();
            }));
            // After each case the progress bar is still at 0, no temporary folder has been
            // recorded, and the existing file is unchanged.
            Assert.Equal(0, this.Get<ProgressBar>("progressBar").Value);
            Assert.Equal("", this.TempPath);
            Assert.Equal("old", File.ReadAllText(existing));
        }
    }

    [Fact]
    public void ClosingTheWindowRemovesATempFolderLeftBehind()
    {
        this.Get<TextBox>("rarTextBox").Text = Path.Combine(Fixtures, "Rar5.rar");
        this.Get<TextBox>("outputTextBox").Text = Path.Combine(this.work, "out.zip");
        string temp = null;
        bool leftBehind = false;
        this.Answer(() =>
        {
            this.Get<Button>("convertButton").PerformClick();
            // Captured during the click, because the job clears Temp_Path once it finishes.
            temp = this.TempPath;
        }, box =>
        {
            // The window is closed while the job's last message is still up.
            leftBehind = Directory.Exists(temp);
            this.form.Close();
        });
        // The temporary folder still existed when the window was closed over the last message, and
        // closing the window removed it.
        Assert.True(leftBehind);
        Assert.False(Directory.Exists(temp));
    }
}
