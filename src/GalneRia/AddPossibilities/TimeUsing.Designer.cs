namespace GalneRia.AddPossibilities
{
    partial class TimeUsing
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnSet = new System.Windows.Forms.Button();
            this.lblPin = new System.Windows.Forms.Label();
            this.lblConfirmPin = new System.Windows.Forms.Label();
            this.txtBoxPin = new System.Windows.Forms.TextBox();
            this.txtBoxConfirmPin = new System.Windows.Forms.TextBox();
            this.chkBoxPin = new System.Windows.Forms.CheckBox();
            this.pnlPin = new System.Windows.Forms.Panel();
            this.radBtnRestrictPeriod = new System.Windows.Forms.RadioButton();
            this.radBtnRestrictActiveTime = new System.Windows.Forms.RadioButton();
            this.dtPickerPeriodUsage = new System.Windows.Forms.DateTimePicker();
            this.lblPeriodUsage = new System.Windows.Forms.Label();
            this.radBtnRestrictUsageTimes = new System.Windows.Forms.RadioButton();
            this.lblActiveTimeUsage = new System.Windows.Forms.Label();
            this.txtBoxUsageTimes = new System.Windows.Forms.TextBox();
            this.lblUsageTimes = new System.Windows.Forms.Label();
            this.lblUsageTimesEnding = new System.Windows.Forms.Label();
            this.lblMinutesCount = new System.Windows.Forms.Label();
            this.txtBoxMinutes = new System.Windows.Forms.TextBox();
            this.pnlPeriodUsage = new System.Windows.Forms.Panel();
            this.pnlActiveTimeUsage = new System.Windows.Forms.Panel();
            this.pnlUsageTimes = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlPin.SuspendLayout();
            this.pnlPeriodUsage.SuspendLayout();
            this.pnlActiveTimeUsage.SuspendLayout();
            this.pnlUsageTimes.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSet
            // 
            this.btnSet.Location = new System.Drawing.Point(94, 309);
            this.btnSet.Name = "btnSet";
            this.btnSet.Size = new System.Drawing.Size(100, 23);
            this.btnSet.TabIndex = 8;
            this.btnSet.Text = "Set restriction";
            this.btnSet.UseVisualStyleBackColor = true;
            this.btnSet.Click += new System.EventHandler(this.btnSet_Click);
            // 
            // lblPin
            // 
            this.lblPin.AutoSize = true;
            this.lblPin.Location = new System.Drawing.Point(3, 6);
            this.lblPin.Name = "lblPin";
            this.lblPin.Size = new System.Drawing.Size(78, 13);
            this.lblPin.TabIndex = 9;
            this.lblPin.Text = "Restriction Pin:";
            // 
            // lblConfirmPin
            // 
            this.lblConfirmPin.AutoSize = true;
            this.lblConfirmPin.Location = new System.Drawing.Point(18, 32);
            this.lblConfirmPin.Name = "lblConfirmPin";
            this.lblConfirmPin.Size = new System.Drawing.Size(63, 13);
            this.lblConfirmPin.TabIndex = 10;
            this.lblConfirmPin.Text = "Confirm Pin:";
            // 
            // txtBoxPin
            // 
            this.txtBoxPin.Location = new System.Drawing.Point(85, 3);
            this.txtBoxPin.MaxLength = 4;
            this.txtBoxPin.Name = "txtBoxPin";
            this.txtBoxPin.PasswordChar = '*';
            this.txtBoxPin.Size = new System.Drawing.Size(100, 20);
            this.txtBoxPin.TabIndex = 11;
            // 
            // txtBoxConfirmPin
            // 
            this.txtBoxConfirmPin.Location = new System.Drawing.Point(85, 29);
            this.txtBoxConfirmPin.MaxLength = 4;
            this.txtBoxConfirmPin.Name = "txtBoxConfirmPin";
            this.txtBoxConfirmPin.PasswordChar = '*';
            this.txtBoxConfirmPin.Size = new System.Drawing.Size(100, 20);
            this.txtBoxConfirmPin.TabIndex = 12;
            // 
            // chkBoxPin
            // 
            this.chkBoxPin.AutoSize = true;
            this.chkBoxPin.Location = new System.Drawing.Point(25, 232);
            this.chkBoxPin.Name = "chkBoxPin";
            this.chkBoxPin.Size = new System.Drawing.Size(63, 17);
            this.chkBoxPin.TabIndex = 13;
            this.chkBoxPin.Text = "Use Pin";
            this.chkBoxPin.UseVisualStyleBackColor = true;
            this.chkBoxPin.CheckedChanged += new System.EventHandler(this.chkBoxPin_CheckedChanged);
            // 
            // pnlPin
            // 
            this.pnlPin.Controls.Add(this.txtBoxConfirmPin);
            this.pnlPin.Controls.Add(this.txtBoxPin);
            this.pnlPin.Controls.Add(this.lblConfirmPin);
            this.pnlPin.Controls.Add(this.lblPin);
            this.pnlPin.Location = new System.Drawing.Point(94, 232);
            this.pnlPin.Name = "pnlPin";
            this.pnlPin.Size = new System.Drawing.Size(203, 60);
            this.pnlPin.TabIndex = 14;
            // 
            // radBtnRestrictPeriod
            // 
            this.radBtnRestrictPeriod.AutoSize = true;
            this.radBtnRestrictPeriod.Location = new System.Drawing.Point(25, 31);
            this.radBtnRestrictPeriod.Name = "radBtnRestrictPeriod";
            this.radBtnRestrictPeriod.Size = new System.Drawing.Size(179, 17);
            this.radBtnRestrictPeriod.TabIndex = 16;
            this.radBtnRestrictPeriod.TabStop = true;
            this.radBtnRestrictPeriod.Text = "Restriction of period of file usage";
            this.radBtnRestrictPeriod.UseVisualStyleBackColor = true;
            this.radBtnRestrictPeriod.CheckedChanged += new System.EventHandler(this.radBtnRestrictPeriod_CheckedChanged);
            // 
            // radBtnRestrictActiveTime
            // 
            this.radBtnRestrictActiveTime.AutoSize = true;
            this.radBtnRestrictActiveTime.Location = new System.Drawing.Point(25, 94);
            this.radBtnRestrictActiveTime.Name = "radBtnRestrictActiveTime";
            this.radBtnRestrictActiveTime.Size = new System.Drawing.Size(201, 17);
            this.radBtnRestrictActiveTime.TabIndex = 17;
            this.radBtnRestrictActiveTime.TabStop = true;
            this.radBtnRestrictActiveTime.Text = "Restriction of active time of file usage";
            this.radBtnRestrictActiveTime.UseVisualStyleBackColor = true;
            this.radBtnRestrictActiveTime.CheckedChanged += new System.EventHandler(this.radBtnRestrictActiveTime_CheckedChanged);
            // 
            // dtPickerPeriodUsage
            // 
            this.dtPickerPeriodUsage.Location = new System.Drawing.Point(143, 8);
            this.dtPickerPeriodUsage.Name = "dtPickerPeriodUsage";
            this.dtPickerPeriodUsage.Size = new System.Drawing.Size(200, 20);
            this.dtPickerPeriodUsage.TabIndex = 18;
            // 
            // lblPeriodUsage
            // 
            this.lblPeriodUsage.AutoSize = true;
            this.lblPeriodUsage.Location = new System.Drawing.Point(25, 14);
            this.lblPeriodUsage.Name = "lblPeriodUsage";
            this.lblPeriodUsage.Size = new System.Drawing.Size(112, 13);
            this.lblPeriodUsage.TabIndex = 19;
            this.lblPeriodUsage.Text = "File can be used up to";
            // 
            // radBtnRestrictUsageTimes
            // 
            this.radBtnRestrictUsageTimes.AutoSize = true;
            this.radBtnRestrictUsageTimes.Location = new System.Drawing.Point(25, 159);
            this.radBtnRestrictUsageTimes.Name = "radBtnRestrictUsageTimes";
            this.radBtnRestrictUsageTimes.Size = new System.Drawing.Size(146, 17);
            this.radBtnRestrictUsageTimes.TabIndex = 20;
            this.radBtnRestrictUsageTimes.TabStop = true;
            this.radBtnRestrictUsageTimes.Text = "Restriction of usage times";
            this.radBtnRestrictUsageTimes.UseVisualStyleBackColor = true;
            this.radBtnRestrictUsageTimes.CheckedChanged += new System.EventHandler(this.radBtnRestrictUsageTimes_CheckedChanged);
            // 
            // lblActiveTimeUsage
            // 
            this.lblActiveTimeUsage.AutoSize = true;
            this.lblActiveTimeUsage.Location = new System.Drawing.Point(23, 14);
            this.lblActiveTimeUsage.Name = "lblActiveTimeUsage";
            this.lblActiveTimeUsage.Size = new System.Drawing.Size(117, 13);
            this.lblActiveTimeUsage.TabIndex = 21;
            this.lblActiveTimeUsage.Text = "File can be used during";
            // 
            // txtBoxUsageTimes
            // 
            this.txtBoxUsageTimes.Location = new System.Drawing.Point(139, 10);
            this.txtBoxUsageTimes.Name = "txtBoxUsageTimes";
            this.txtBoxUsageTimes.Size = new System.Drawing.Size(34, 20);
            this.txtBoxUsageTimes.TabIndex = 22;
            // 
            // lblUsageTimes
            // 
            this.lblUsageTimes.AutoSize = true;
            this.lblUsageTimes.Location = new System.Drawing.Point(26, 13);
            this.lblUsageTimes.Name = "lblUsageTimes";
            this.lblUsageTimes.Size = new System.Drawing.Size(107, 13);
            this.lblUsageTimes.TabIndex = 23;
            this.lblUsageTimes.Text = "File can be used only";
            // 
            // lblUsageTimesEnding
            // 
            this.lblUsageTimesEnding.AutoSize = true;
            this.lblUsageTimesEnding.Location = new System.Drawing.Point(179, 13);
            this.lblUsageTimesEnding.Name = "lblUsageTimesEnding";
            this.lblUsageTimesEnding.Size = new System.Drawing.Size(31, 13);
            this.lblUsageTimesEnding.TabIndex = 24;
            this.lblUsageTimesEnding.Text = "times";
            // 
            // lblMinutesCount
            // 
            this.lblMinutesCount.AutoSize = true;
            this.lblMinutesCount.Location = new System.Drawing.Point(186, 14);
            this.lblMinutesCount.Name = "lblMinutesCount";
            this.lblMinutesCount.Size = new System.Drawing.Size(43, 13);
            this.lblMinutesCount.TabIndex = 4;
            this.lblMinutesCount.Text = "minutes";
            // 
            // txtBoxMinutes
            // 
            this.txtBoxMinutes.Location = new System.Drawing.Point(146, 11);
            this.txtBoxMinutes.Name = "txtBoxMinutes";
            this.txtBoxMinutes.Size = new System.Drawing.Size(34, 20);
            this.txtBoxMinutes.TabIndex = 5;
            // 
            // pnlPeriodUsage
            // 
            this.pnlPeriodUsage.Controls.Add(this.lblPeriodUsage);
            this.pnlPeriodUsage.Controls.Add(this.dtPickerPeriodUsage);
            this.pnlPeriodUsage.Location = new System.Drawing.Point(21, 47);
            this.pnlPeriodUsage.Name = "pnlPeriodUsage";
            this.pnlPeriodUsage.Size = new System.Drawing.Size(368, 47);
            this.pnlPeriodUsage.TabIndex = 25;
            // 
            // pnlActiveTimeUsage
            // 
            this.pnlActiveTimeUsage.Controls.Add(this.txtBoxMinutes);
            this.pnlActiveTimeUsage.Controls.Add(this.lblMinutesCount);
            this.pnlActiveTimeUsage.Controls.Add(this.lblActiveTimeUsage);
            this.pnlActiveTimeUsage.Location = new System.Drawing.Point(21, 113);
            this.pnlActiveTimeUsage.Name = "pnlActiveTimeUsage";
            this.pnlActiveTimeUsage.Size = new System.Drawing.Size(368, 46);
            this.pnlActiveTimeUsage.TabIndex = 26;
            // 
            // pnlUsageTimes
            // 
            this.pnlUsageTimes.Controls.Add(this.lblUsageTimesEnding);
            this.pnlUsageTimes.Controls.Add(this.lblUsageTimes);
            this.pnlUsageTimes.Controls.Add(this.txtBoxUsageTimes);
            this.pnlUsageTimes.Location = new System.Drawing.Point(21, 179);
            this.pnlUsageTimes.Name = "pnlUsageTimes";
            this.pnlUsageTimes.Size = new System.Drawing.Size(368, 48);
            this.pnlUsageTimes.TabIndex = 27;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(200, 309);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnCancel.Size = new System.Drawing.Size(99, 23);
            this.btnCancel.TabIndex = 28;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // TimeUsing
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.ClientSize = new System.Drawing.Size(398, 344);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.pnlUsageTimes);
            this.Controls.Add(this.pnlActiveTimeUsage);
            this.Controls.Add(this.pnlPeriodUsage);
            this.Controls.Add(this.radBtnRestrictUsageTimes);
            this.Controls.Add(this.radBtnRestrictActiveTime);
            this.Controls.Add(this.radBtnRestrictPeriod);
            this.Controls.Add(this.pnlPin);
            this.Controls.Add(this.chkBoxPin);
            this.Controls.Add(this.btnSet);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TimeUsing";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Time Using";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TimeUsing_FormClosing);
            this.pnlPin.ResumeLayout(false);
            this.pnlPin.PerformLayout();
            this.pnlPeriodUsage.ResumeLayout(false);
            this.pnlPeriodUsage.PerformLayout();
            this.pnlActiveTimeUsage.ResumeLayout(false);
            this.pnlActiveTimeUsage.PerformLayout();
            this.pnlUsageTimes.ResumeLayout(false);
            this.pnlUsageTimes.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnSet;
        private System.Windows.Forms.Label lblPin;
        private System.Windows.Forms.Label lblConfirmPin;
        private System.Windows.Forms.TextBox txtBoxPin;
        private System.Windows.Forms.TextBox txtBoxConfirmPin;
        private System.Windows.Forms.CheckBox chkBoxPin;
        private System.Windows.Forms.Panel pnlPin;
        private System.Windows.Forms.RadioButton radBtnRestrictPeriod;
        private System.Windows.Forms.RadioButton radBtnRestrictActiveTime;
        private System.Windows.Forms.DateTimePicker dtPickerPeriodUsage;
        private System.Windows.Forms.Label lblPeriodUsage;
        private System.Windows.Forms.RadioButton radBtnRestrictUsageTimes;
        private System.Windows.Forms.Label lblActiveTimeUsage;
        private System.Windows.Forms.TextBox txtBoxUsageTimes;
        private System.Windows.Forms.Label lblUsageTimes;
        private System.Windows.Forms.Label lblUsageTimesEnding;
        private System.Windows.Forms.Label lblMinutesCount;
        private System.Windows.Forms.TextBox txtBoxMinutes;
        private System.Windows.Forms.Panel pnlPeriodUsage;
        private System.Windows.Forms.Panel pnlActiveTimeUsage;
        private System.Windows.Forms.Panel pnlUsageTimes;
        private System.Windows.Forms.Button btnCancel;
    }
}
