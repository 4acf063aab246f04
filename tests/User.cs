using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the user: answers each message box and acts on each dialog the way a person would.
/// </summary>
static class User
{
    /// <summary>The tests' own application data folder; the product's files go below it.</summary>
    public static readonly string Config = Path.Combine(Path.GetTempPath(), "GalneRia.Tests");

    static User()
    {
        if (Directory.Exists(Config)) Directory.Delete(Config, true);
        Directory.CreateDirectory(Config);
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Config);
    }

    public static string LicenceFile
    {
        get { return Path.Combine(Config, "RALVOTRA", "GalneRia", "GalneRia.lic"); }
    }

    /// <summary>
    /// Runs the action while a timer watches the open forms: a message box is read and answered with
    /// the next of the answers that it offers (else its first button); any other form, once shown, gets
    /// the next step. Returns the messages in the order they were shown.
    /// </summary>
    public static List<string> Run(Action action, string[] answers, params Action<Form>[] steps)
    {
        var messages = new List<string>();
        var toAnswer = new Queue<string>(answers);
        var toDo = new Queue<Action<Form>>(steps);
        int ticks = 0;
        var timer = new Timer { Interval = 150 };
        timer.Tick += delegate
        {
            Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
            if (++ticks > 200)
            {
                // Nobody answers: close all so that the test fails instead of hanging.
                foreach (Form f in Application.OpenForms.Cast<Form>().Reverse().ToList()) f.Close();
            }
            else if (top != null && top.GetType().FullName == "System.Windows.Forms.MessageBox+MessageBoxForm")
            {
                messages.Add((string)top.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(top));
                List<Button> buttons = top.Controls.OfType<Button>().ToList();
                Button button = buttons.FirstOrDefault(b => toAnswer.Count > 0 && b.Text.Replace("&", "") == toAnswer.Peek());
                if (button != null) toAnswer.Dequeue();
                Later(top, (button ?? buttons[0]).PerformClick);
            }
            else if (top != null && toDo.Count > 0)
            {
                toDo.Dequeue()(top);
            }
        };
        timer.Start();
        try
        {
            action();
        }
        finally
        {
            timer.Dispose();
        }
        return messages;
    }

    public static List<string> Run(Action action, params Action<Form>[] steps)
    {
        return Run(action, new string[0], steps);
    }

    public static T Find<T>(Control form, string name) where T : Control
    {
        return (T)form.Controls.Find(name, true).Single();
    }

    public static void Type(Control form, string name, string text)
    {
        Find<Control>(form, name).Text = text;
    }

    /// <summary>Clicks the button once the timer's tick is over, so that a dialog it opens is answered too.</summary>
    public static void Click(Control form, string name)
    {
        Later(form, Find<Button>(form, name).PerformClick);
    }

    public static void Later(Control form, Action action)
    {
        form.BeginInvoke(action);
    }

    /// <summary>The date encoding of the licence and restriction files.</summary>
    public static string Encode(DateTime date)
    {
        const string digits = "ABTOSoftGC";
        return new string(date.ToString().Select(c => char.IsDigit(c) ? digits[c - '0'] : c == '.' ? 'R' : c == ':' ? 'F' : c == ' ' ? 'Z' : c).ToArray());
    }
}
