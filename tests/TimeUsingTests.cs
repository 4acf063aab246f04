/*
 * Exercises TimeUsing's checks through User.Run: each Set step enters values and clicks btnSet,
 * and each refused entry raises one message box, which the timer answers. The steps build on each
 * other because the dialog keeps earlier entries. Only the last entry passes, closing the dialog
 * with its result in btnSetPressed, MinutesCount and Pin.
 */
using System;
using System.Windows.Forms;
using GalneRia.AddPossibilities;
using Xunit;

public class TimeUsingTests
{
    /// <summary>
    /// The click is queued, so the timer sees any message box it opens.
    /// </summary>
    static Action<Form> Set(Action<Form> enter)
    {
        return f => { enter(f); User.Click(f, "btnSet"); };
    }

    [Fact]
    public void Set_RefusesEachWrongEntry_ThenAcceptsAValidOne()
    {
        var timeUsing = new TimeUsing();
        // "No" is spent only on a box offering that button, the no-pin question; boxes with just
        // OK get their first button.
        var messages = User.Run(() => timeUsing.ShowDialog(), new[] { "No" },
            Set(f => User.Find<DateTimePicker>(f, "dtPickerPeriodUsage").Value = DateTime.Now),
            Set(f => User.Find<DateTimePicker>(f, "dtPickerPeriodUsage").Value = DateTime.Now.AddDays(31)),
            Set(f => User.Find<RadioButton>(f, "radBtnRestrictActiveTime").PerformClick()),
            Set(f => User.Type(f, "txtBoxMinutes", "0")),
            Set(f => User.Type(f, "txtBoxMinutes", "61")),
            Set(f => { User.Find<RadioButton>(f, "radBtnRestrictUsageTimes").PerformClick(); User.Type(f, "txtBoxUsageTimes", "0"); }),
            Set(f => User.Type(f, "txtBoxUsageTimes", "11")),
            Set(f => { User.Find<RadioButton>(f, "radBtnRestrictActiveTime").PerformClick(); User.Type(f, "txtBoxMinutes", "5"); }),
            Set(f => User.Find<CheckBox>(f, "chkBoxPin").Checked = true),
            Set(f => { User.Type(f, "txtBoxPin", "a!1"); User.Type(f, "txtBoxConfirmPin", "a!1"); }),
            Set(f => { User.Type(f, "txtBoxPin", "ab12"); User.Type(f, "txtBoxConfirmPin", "ab13"); }),
            Set(f => { User.Type(f, "txtBoxPin", "ab12"); User.Type(f, "txtBoxConfirmPin", "ab12"); }));

        // Eleven messages come from twelve steps, because the last entry is accepted silently.
        Assert.Equal(new[]
        {
            "Exploitation date can't be less than or equal to current date.\nPlease set period of file usage (from 1 day to 30 days)",
            "You can't set restriction on more than 30 days.\nPlease set period of file usage (from 1 day to 30 days)",
            "You can't set restriction on an indefinite term.\nPlease set active time of file usage (from 1 min to 60 min)",
            "You can't set restriction on an negative or indefinite term.\nPlease set active time of file usage (from 1 min to 60 min)",
            "You can't set restriction on more than 60 minutes.\nPlease set active time of file usage (from 1 min to 60 min)",
            "You can't set restriction on an negative or indefinite value.\nPlease set usage times (from 1 times to 10 times)",
            "You can't set restriction on more than 10 times.\nPlease set usage times (from 1 times to 10 times)",
            "If you don't use pin, user wont be able to open this file after ending using period!\nDo you want to continue without using pin?",
            "One of the fields Pin of Confirm Pin is empty",
            "Pin must contain letters or numbers and have only 4 characters",
            "Pin and confirm pin doesn't match",
        }, messages);
        Assert.True(timeUsing.btnSetPressed);
        // The last active-time entry wins over the refused ones.
        Assert.Equal(5, timeUsing.MinutesCount);
        Assert.Equal("ab12", timeUsing.Pin);
    }

    [Fact]
    public void Close_WithoutSet_AsksToRefuse_NoKeepsItOpen()
    {
        bool stillOpen = false;
        var timeUsing = new TimeUsing();
        // The first close is answered No and the dialog stays; the second is answered Yes and it
        // closes.
        var messages = User.Run(() => timeUsing.ShowDialog(), new[] { "No", "Yes" },
            f => User.Later(f, f.Close),
            f => { stillOpen = f == timeUsing; User.Later(f, f.Close); });

        Assert.Equal(new[] { "Do you want to refuse from restriction?", "Do you want to refuse from restriction?" }, messages);
        Assert.True(stillOpen);
        // Refusing the restriction leaves btnSetPressed false, which MainForm treats as cancel.
        Assert.False(timeUsing.btnSetPressed);
    }
}
