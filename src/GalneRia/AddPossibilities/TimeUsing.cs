/*
 * A dialog that collects one restriction on a file's use (an end date, a number of active minutes,
 * or a number of opens) plus an optional four-character pin, and exposes them through read-only
 * properties. The radio-button handlers enable the panel of the checked option and disable the
 * other two, and each getter treats a disabled panel as "not chosen". btnSet_Click checks only the
 * enabled panel and the pin, then sets btnSetPressed before closing, so the FormClosing prompt is
 * skipped. After the form closes, callers read btnSetPressed to tell a confirmed restriction from
 * a cancelled one.
 */
using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace GalneRia.AddPossibilities
{
    public partial class TimeUsing : Form
    {
        /// <summary>
        /// Set to true only in btnSet_Click after every check passes; TimeUsing_FormClosing asks
        /// for confirmation only while it is still false.
        /// </summary>
        public bool btnSetPressed;
        public TimeUsing()
        {
            InitializeComponent();

            // The pin panel is shown but disabled until "Use Pin" is ticked, so Pin returns an
            // empty string by default.
            setPnlPin(false, true);

            // Setting Checked raises radBtnRestrictPeriod_CheckedChanged, which enables the period
            // panel and makes the date restriction the default choice.
            radBtnRestrictPeriod.Checked = true;

            // Both panels stay visible but disabled, so MinutesCount and TimesCount return 0 until
            // their radio button is chosen.
            setPnlActiveTimeUsage(false, true);
            setPnlUsageTimes(false, true);

            btnSetPressed = false;
        }
        /// <summary>
        /// Returns the typed pin only while the pin panel is enabled, which is only while the
        /// checkbox is ticked; otherwise it returns an empty string.
        /// </summary>
        public string Pin
        {
            get
            {
                if (!pnlPin.Enabled)
                    return string.Empty;
                return txtBoxPin.Text;
            }
        }
        /// <summary>
        /// Returns 0 both when the active-time option is off and when the text is not a valid
        /// 16-bit integer: "abc" or "40000" throws and yields 0. Values that pass
        /// validateMinutesCount lie in 1..60.
        /// </summary>
        public int MinutesCount
        {
            get
            {
                if (!pnlActiveTimeUsage.Enabled)
                    return 0;
                try
                {
                    return Convert.ToInt16(txtBoxMinutes.Text);
                }
                catch (Exception)
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Same pattern as MinutesCount, for the usage-times panel; confirmed values lie in 1..10.
        /// </summary>
        public int TimesCount
        {
            get
            {
                if (!pnlUsageTimes.Enabled)
                    return 0;
                try
                {
                    return Convert.ToInt16(txtBoxUsageTimes.Text);
                }
                catch (Exception)
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// DateTime.MinValue serves as the "no date" marker: it is returned when the period option
        /// is off, and also when the picked day is today, whatever the time of day.
        /// </summary>
        public DateTime DateTime
        {
            get
            {
                DateTime date;
                if (!pnlPeriodUsage.Enabled)
                    return DateTime.MinValue;
                date = dtPickerPeriodUsage.Value;
                // Compares calendar days only, so a value later today (18:00 when it is now 10:00)
                // still returns MinValue.
                if (date.Date == DateTime.Now.Date)
                    return DateTime.MinValue;
                return dtPickerPeriodUsage.Value;
            }
        }


        /// <summary>
        /// Only the one enabled restriction panel is checked, and its validator shows its own
        /// message. The pin checks follow, and any failure returns without closing the form.
        /// </summary>
        private void btnSet_Click(object sender, EventArgs e)
        {
            if (pnlPeriodUsage.Enabled)
            {
                if (!validateDateTimePicker())
                    return;
            }
            else if (pnlActiveTimeUsage.Enabled)
            {
                if (!validateMinutesCount())
                    return;
            }
            else if (pnlUsageTimes.Enabled)
                if (!validateUsageTimesCount())
                    return;
            if (chkBoxPin.Checked)
            {
                // Stops here only when both boxes are empty; once past this point, the checks
                // below decide.
                if ((txtBoxPin.Text.Length == 0) && (txtBoxConfirmPin.Text.Length == 0))
                {
                    MessageBox.Show("One of the fields Pin of Confirm Pin is empty");
                    return;
                }
                // Requires the confirm box to hold exactly four ASCII letters or digits. Because
                // the next check demands equality, the pin box is held to the same format.
                if ((!Regex.IsMatch(txtBoxConfirmPin.Text, "^[a-zA-Z0-9]+$"))||(txtBoxConfirmPin.Text.Length!=4))
                {
                    MessageBox.Show("Pin must contain letters or numbers and have only 4 characters");
                    txtBoxPin.Text = txtBoxConfirmPin.Text = string.Empty;
                    return;
                }
                if (txtBoxPin.Text != txtBoxConfirmPin.Text)
                {
                    MessageBox.Show("Pin and confirm pin doesn't match");
                    txtBoxPin.Text = txtBoxConfirmPin.Text = string.Empty;
                    return;
                }
            }
            else
                if (MessageBox.Show("If you don't use pin, user wont be able to open this file after ending using period!\nDo you want to continue without using pin?", "Notification", MessageBoxButtons.YesNo) == DialogResult.No)
                    return;
            // Must be set before Close, because Close raises FormClosing, which prompts whenever
            // this flag is false.
            btnSetPressed = true;
            Close();
        }

        /// <summary>
        /// Accepts a value strictly after now and no later than now plus 30 days, compared to the
        /// second. For example, at 10:00 on day D, D+30 at 09:00 passes and D+30 at 11:00 fails. On
        /// failure the picker is reset to now.
        /// </summary>
        private bool validateDateTimePicker()
        {
            DateTime time = dtPickerPeriodUsage.Value;
            if (time.CompareTo(DateTime.Now) <= 0)
            {
                MessageBox.Show("Exploitation date can't be less than or equal to current date.\nPlease set period of file usage (from 1 day to 30 days)");
                dtPickerPeriodUsage.Value = DateTime.Now;
                return false;
            }
            time = dtPickerPeriodUsage.Value;
            if (time.CompareTo(DateTime.Now.AddDays(30)) > 0)
            {
                MessageBox.Show("You can't set restriction on more than 30 days.\nPlease set period of file usage (from 1 day to 30 days)");
                dtPickerPeriodUsage.Value = DateTime.Now;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Accepts whole numbers 1..60 inclusive. Empty text fails first; "0" or "-5" fails the
        /// first range test; "61" fails the second; non-numeric or out-of-Int16 text lands in the
        /// catch. Every failure clears the box.
        /// </summary>
        private bool validateMinutesCount()
        {
            if (txtBoxMinutes.Text.Length == 0)
            {
                MessageBox.Show("You can't set restriction on an indefinite term.\nPlease set active time of file usage (from 1 min to 60 min)");
                txtBoxMinutes.Text = string.Empty;
                return false;
            }
            try
            {
                if (Convert.ToInt16(txtBoxMinutes.Text) <= 0)
                {
                    MessageBox.Show("You can't set restriction on an negative or indefinite term.\nPlease set active time of file usage (from 1 min to 60 min)");
                    txtBoxMinutes.Text = string.Empty;
                    return false;
                }
                if (Convert.ToInt16(txtBoxMinutes.Text) > 60)
                {
                    MessageBox.Show("You can't set restriction on more than 60 minutes.\nPlease set active time of file usage (from 1 min to 60 min)");
                    txtBoxMinutes.Text = string.Empty;
                    return false;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("You can't set restriction on an indefinite term.\nPlease set active time of file usage (from 1 min to 60 min)");
                txtBoxMinutes.Text = string.Empty;
                return false;
            }  
            return true;
        }

        /// <summary>
        /// Same checks as validateMinutesCount, with the range 1..10; for example "11" fails and
        /// "10" passes.
        /// </summary>
        private bool validateUsageTimesCount()
        {
            if (txtBoxUsageTimes.Text.Length == 0)
            {
                MessageBox.Show("You can't set restriction on an indefinite value.\nPlease set usage times (from 1 times to 10 times)");
                txtBoxUsageTimes.Text = string.Empty;
                return false;
            }
            try
            {
                if (Convert.ToInt16(txtBoxUsageTimes.Text) <= 0)
                {
                    MessageBox.Show("You can't set restriction on an negative or indefinite value.\nPlease set usage times (from 1 times to 10 times)");
                    txtBoxUsageTimes.Text = string.Empty;
                    return false;
                }
                if (Convert.ToInt16(txtBoxUsageTimes.Text) > 10)
                {
                    MessageBox.Show("You can't set restriction on more than 10 times.\nPlease set usage times (from 1 times to 10 times)");
                    txtBoxUsageTimes.Text = string.Empty;
                    return false;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("You can't set restriction on an indefinite value.\nPlease set usage times (from 1 times to 10 times)");
                txtBoxUsageTimes.Text = string.Empty;
                return false;
            }
            return true;
        }
        /// <summary>
        /// Toggles only Enabled; the pin panel stays visible either way.
        /// </summary>
        private void chkBoxPin_CheckedChanged(object sender, EventArgs e)
        {
            if (chkBoxPin.Checked)
                setPnlPin(true, true);
            else
                setPnlPin(false, true);
        }

        /// <summary>
        /// Switching options raises this handler for both the newly checked and the previously
        /// checked button. The unchecked one resets its own input (here the picker goes back to
        /// now) before disabling its panel.
        /// </summary>
        private void radBtnRestrictPeriod_CheckedChanged(object sender, EventArgs e)
        {
            if (radBtnRestrictPeriod.Checked)
            {
                setPnlPeriodUsage(true, true);
                setPnlActiveTimeUsage(false, true);
                setPnlUsageTimes(false, true);
            }
            else
            {
                dtPickerPeriodUsage.Value = DateTime.Now;
                setPnlPeriodUsage(false, true);
            }
        }

        /// <summary>
        /// When checked, enables only the minutes panel; when unchecked, empties the minutes box so
        /// a stale number does not remain.
        /// </summary>
        private void radBtnRestrictActiveTime_CheckedChanged(object sender, EventArgs e)
        {
            if (radBtnRestrictActiveTime.Checked)
            {
                setPnlActiveTimeUsage(true, true);
                setPnlPeriodUsage(false, true);
                setPnlUsageTimes(false, true);
            }
            else
            {
                txtBoxMinutes.Text = string.Empty;
                setPnlActiveTimeUsage(false, true);
            }
        }

        /// <summary>
        /// When checked, enables only the usage-times panel; when unchecked, empties its count box.
        /// </summary>
        private void radBtnRestrictUsageTimes_CheckedChanged(object sender, EventArgs e)
        {
            if (radBtnRestrictUsageTimes.Checked)
            {
                setPnlUsageTimes(true, true);
                setPnlActiveTimeUsage(false, true);
                setPnlPeriodUsage(false, true);
            }
            else
            {
                txtBoxUsageTimes.Text = string.Empty;
                setPnlUsageTimes(false, true);
            }
        }

        /// <summary>
        /// Enabled is the flag that the getters and btnSet_Click test; every caller passes visible
        /// as true, so the panels never hide.
        /// </summary>
        private void setPnlPeriodUsage(bool enabled, bool visible)
        {
            pnlPeriodUsage.Enabled = enabled;
            pnlPeriodUsage.Visible = visible;
        }

        private void setPnlActiveTimeUsage(bool enabled, bool visible)
        {
            pnlActiveTimeUsage.Enabled = enabled;
            pnlActiveTimeUsage.Visible = visible;
        }
        private void setPnlUsageTimes(bool enabled, bool visible)
        {
            pnlUsageTimes.Enabled = enabled;
            pnlUsageTimes.Visible = visible;
        }
        private void setPnlPin(bool enabled, bool visible)
        {
            pnlPin.Enabled = enabled;
            pnlPin.Visible = visible;
        }

        /// <summary>
        /// Close raises FormClosing; btnSetPressed is still false, so the user is asked to confirm
        /// giving up the restriction.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Answering No cancels the close and keeps the dialog open; Yes lets it close with
        /// btnSetPressed false.
        /// </summary>
        private void TimeUsing_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!btnSetPressed)
            {
                if (MessageBox.Show("Do you want to refuse from restriction?", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                {
                    e.Cancel = true;
                }
            }
        }
    }
}
