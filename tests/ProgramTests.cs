/*
 * Drives Program.Main through User.Run, which answers message boxes and acts on dialogs. The tests
 * check the licence gate at start-up, the registration dialog and the registry lookup of the buy
 * URL, and MainFormTests protects a real file. Each ProgramTests test starts and ends with no
 * licence file, and mainFormOpened records whether a MainForm appeared.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GalneRia.License;
using Microsoft.Win32;
using netz;
using netz.Trial;
using Xunit;

public class ProgramTests : IDisposable
{
    /// <summary>
    /// Set only by watchMainForm; xUnit makes a new instance for each test, so it starts false.
    /// </summary>
    bool mainFormOpened;

    public ProgramTests()
    {
        // File.Delete throws when the folder is missing but not when only the file is, so the
        // folder is made first.
        Directory.CreateDirectory(Path.GetDirectoryName(User.LicenceFile));
        File.Delete(User.LicenceFile);
    }

    public void Dispose()
    {
        File.Delete(User.LicenceFile);
    }

    // Runs Main as the program starts; a MainForm would be seen and closed by the last step.
    System.Collections.Generic.List<string> RunMain(params Action<Form>[] steps)
    {
        // With |= the flag stays true once any MainForm is seen. Closing the form lets Main
        // return.
        Action<Form> watchMainForm = f => { mainFormOpened |= f is MainForm; f.Close(); };
        return User.Run(() => Program.Main(new string[0]), steps.Concat(new[] { watchMainForm }).ToArray());
    }

    [Fact]
    public void StartGate_DamagedFile_BrokenRule_EndedLicence()
    {
        // Text not in the user-key-date form is reported as damaged and deleted.
        File.WriteAllText(User.LicenceFile, "damaged");
        Assert.Equal(new[] { "License file was damaged. It will be deleted. Restart application please" }, RunMain());
        Assert.False(File.Exists(User.LicenceFile));

        // A well-formed licence whose encoded date lies a day ahead is refused with the
        // broken-rule message.
        File.WriteAllText(User.LicenceFile, "user-AAAA-" + User.Encode(DateTime.Now.AddDays(1)));
        Assert.Equal(new[] { "You can't use this program anymore because you broke a rule" }, RunMain());

        File.Delete(User.LicenceFile);
        // A licence dated now already counts as ended.
        File.WriteAllText(User.LicenceFile, "user-AAAA-" + User.Encode(DateTime.Now));
        Assert.Equal(new[] { "Licence ended" }, RunMain());
        Assert.False(mainFormOpened);
    }

    [Fact]
    public void Register_RefusesEmptyFieldsAndWrongKey_DialogStaysOpen()
    {
        bool stillOpen = false;
        // The first click has empty fields, and the second has a wrong key. The third step finds
        // the same RegistrationForm still open and cancels it.
        var messages = RunMain(
            f => User.Click(f, "okButton"),
            f => { User.Type(f, "userTextBox", "user"); User.Type(f, "keyTextBox", "AAAA"); User.Click(f, "okButton"); },
            f => { stillOpen = f is RegistrationForm; User.Click(f, "btnCancel"); });
        Assert.Equal(new[] { "User or Key can not be empty.", "Incorect key" }, messages);
        Assert.True(stillOpen);
        // A refused registration writes no licence.
        Assert.False(File.Exists(User.LicenceFile));
        Assert.False(mainFormOpened);
    }

    [Fact]
    public void Trial_EnterWithWrongKey_IsRefused()
    {
        var messages = RunMain(
            f => { User.Type(f, "userTextBox", "user"); User.Type(f, "keyTextBox", "AAAA"); User.Later(f, f.AcceptButton.PerformClick); },
            f => User.Click(f, "btnCancel"));
        Assert.Equal(new[] { "Incorect key" }, messages);
        Assert.False(File.Exists(User.LicenceFile));
    }

    [Fact]
    public void Cancel_EndsMainWithoutWindow()
    {
        Type shown = null;
        // Without a licence, Main first shows the RegistrationForm; cancelling it ends Main with
        // no message.
        var messages = RunMain(f => { shown = f.GetType(); User.Click(f, "btnCancel"); });
        Assert.Empty(messages);
        Assert.Equal(typeof(RegistrationForm), shown);
        Assert.False(mainFormOpened);
    }

    [Fact]
    public void BuyUrl_ComesFromTheRegistry_OrIsNull()
    {
        // A fresh product name means the key is absent at first and no other test shares it.
        string product = "Tests " + Guid.NewGuid().ToString("N");
        Assert.Null(CheckParams.regGetBuyURL("GalneRia", product, "0"));
        using (RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\GalneRia\\" + product))
            key.SetValue("0", "http://localhost/buy");
        try
        {
            Assert.Equal("http://localhost/buy", CheckParams.regGetBuyURL("GalneRia", product, "0"));
        }
        finally
        {
            // The key is removed even when the assertion fails.
            Registry.CurrentUser.DeleteSubKeyTree("Software\\GalneRia\\" + product);
        }
    }
}

public class MainFormTests
{
    [Fact]
    public void ProtectFile_EncryptsAndRecordsRestriction()
    {
        string dir = Path.Combine(User.Config, "protect");
        Directory.CreateDirectory(dir);
        string file = Path.Combine(dir, "note.txt");
        File.WriteAllText(file, "a small file");
        var form = new MainForm(false, true);
        Assert.Equal("GalneRia - Trial", form.Text);

        var messages = User.Run(() => form.ShowDialog(),
            f => User.Click(f, "btnProtect"),
            f =>
            {
                // The file dialog's controls are picked by kind, and the name box is the only
                // ComboBox that is not a DropDownList.
                f.Controls.OfType<ComboBox>().Single(c => c.DropDownStyle != ComboBoxStyle.DropDownList).Text = file;
                User.Later(f, f.Controls.OfType<Button>().Single(b => b.Text == "Open").PerformClick);
            },
            f =>
            {
                User.Find<RadioButton>(f, "radBtnRestrictActiveTime").PerformClick();
                User.Type(f, "txtBoxMinutes", "5");
                User.Find<CheckBox>(f, "chkBoxPin").Checked = true;
                User.Type(f, "txtBoxPin", "ab12");
                User.Type(f, "txtBoxConfirmPin", "ab12");
                User.Click(f, "btnSet");
            },
            f => f.Close());

        Assert.Equal(new[] { "File is protected" }, messages);
        // The 12-character file gives 16 bytes of DES ciphertext plus the padding-count byte.
        Assert.Equal(16 + 1, new FileInfo(file + ".crypt").Length);
        Assert.True(Restriction.Exists("note.txt.crypt"));
        // Clearing the record keeps later runs from finding it.
        Assert.True(Restriction.Clear("note.txt.crypt"));
    }
}
