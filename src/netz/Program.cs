/*
 * Decides at startup whether the main window may open, by querying the License class and, when no
 * valid licence is found, by showing a modal RegistrationForm. Main reads the form's Registred and
 * Trial properties only after ShowDialog returns, so the form's button handlers are what set them.
 * An exception during the checks leaves both flags false, and MainForm starts only when at least
 * one flag ends true.
 */
using System;
using System.Windows.Forms;
using GalneRia.License;
using netz.Trial;
using System.Diagnostics;
using System.Management;
using System.Security;


namespace netz
{
    public class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            bool isRegistred = false;
            bool isTrial = false;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            try
            {
                // A positive cheat check ends the program before any licence is examined.
                if (GalneRia.License.License.isCheating())
                {
                    MessageBox.Show("You can't use this program anymore because you broke a rule");
                    return;
                }
                // Exits only when the trial has ended and no full licence is good; an ended trial
                // with a good full licence carries on.
                if (License.Check(License.LicenseType.Trial) == License.CheckResult.End
                    && License.Check(License.LicenseType.Full) != License.CheckResult.Good)
                {
                    MessageBox.Show("Licence ended");
                    return;
                }
                isRegistred = License.Check(License.LicenseType.Full) == License.CheckResult.Good;
                if (!isRegistred)
                {
                    isTrial = License.Check(License.LicenseType.Trial) == License.CheckResult.Good;
                    if (!isTrial)
                    {
                        RegistrationForm registrationForm = new RegistrationForm(isTrial);
                        registrationForm.ShowDialog();
                        // Cancel closes the form without setting either property, so both stay
                        // false and Main returns without opening the main window.
                        isRegistred = registrationForm.Registred;
                        isTrial = registrationForm.Trial;
                    }   
                }
            }
            catch (SecurityException)
            {
                // A security failure counts as unlicensed, with no message and nothing deleted.
                isRegistred = false;
                isTrial = false;
            }
            catch (Exception)
            {
                isRegistred = false;
                isTrial = false;
                // Any other error is treated as a damaged licence file, and the user must restart
                // after it is deleted.
                MessageBox.Show("License file was damaged. It will be deleted. Restart application please");
                License.Delete();
            }
            if (isRegistred || isTrial) 
            {
                Application.Run(new MainForm(isRegistred, isTrial));
            }
        }
    }

    /// <summary>
    /// Modal dialog that records its outcome in Registred or Trial for the caller to read after it
    /// closes.
    /// </summary>
    public class RegistrationForm : Form
    {
        private Label userLabel;
        private Label keyLabel;
        private TextBox userTextBox;
        private TextBox keyTextBox;
        private Button okButton;
        private Button btnTrial;
        private Button buyButton;
        private Button btnCancel;
        private Panel pnlReg;
        private bool registred;
        private bool trial;

        public bool Trial
        {
            get { return trial; }
            set { trial = value; }
        }

        public bool Registred
        {
            get { return registred; }
            set { registred = value; }
        }

        /// <summary>
        /// Main builds this form only when isTrial is false, so the Trial button stays enabled
        /// there.
        /// </summary>
        public RegistrationForm(bool isTrial)
        {
            InitializeComponent();
            trial = isTrial;
            if (trial)
            {
                btnTrial.Enabled = false;
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            string username = userTextBox.Text,
                   code = keyTextBox.Text;

            // Empty fields are rejected before any check, and Registred keeps its earlier value.
            if (username.Length == 0 || code.Length == 0)
            {
                MessageBox.Show("User or Key can not be empty.");
                return;
            }

            // A failed check sets Registred to false and leaves the dialog open for another try.
            Registred = License.Check(username, code, License.LicenseType.Full) == License.CheckResult.Good;
            if (Registred)
            {
                MessageBox.Show("Your program is registred now");
                Close();
                return;
            }

            MessageBox.Show("Incorect key");

        }

        /// <summary>
        /// The Trial button's handler; it checks the entered user and
        /// key as a trial licence.
        /// </summary>
        private void btnTrial_Click(object sender, EventArgs e)
        {
            string username = userTextBox.Text,
                   code = keyTextBox.Text;

            // Trial is overwritten on each click, so a failed attempt clears it and the dialog
            // stays open.
            Trial = License.Check(username, code, License.LicenseType.Trial) == License.CheckResult.Good;
            if (Trial)
            {
                MessageBox.Show("Your program is registred for 10 days. Trial");
                Close();
                return;
            }

            MessageBox.Show("Incorect key");
        }

        private void buyButton_Click(object sender, EventArgs e)
        {
            // A null result falls back to a fixed order page; Process.Start opens it with the
            // system's default handler.
            string url = CheckParams.regGetBuyURL("Ralvotra", "GalneRia - Single User License", "0");
            if (url == null)
            {
                url = "http://www.shop.example/Order";
            }
            Process.Start(url);

        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// With no control box, only the buttons close the form; Enter triggers Trial because
        /// AcceptButton points at it.
        /// </summary>
        private void InitializeComponent()
        {
            this.userLabel = new System.Windows.Forms.Label();
            this.keyLabel = new System.Windows.Forms.Label();
            this.userTextBox = new System.Windows.Forms.TextBox();
            this.keyTextBox = new System.Windows.Forms.TextBox();
            this.okButton = new System.Windows.Forms.Button();
            this.btnTrial = new System.Windows.Forms.Button();
            this.buyButton = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlReg = new System.Windows.Forms.Panel();
            this.pnlReg.SuspendLayout();
            this.SuspendLayout();
            // 
            // userLabel
            // 
            this.userLabel.AutoSize = true;
            this.userLabel.Location = new System.Drawing.Point(11, 9);
            this.userLabel.Name = "userLabel";
            this.userLabel.Size = new System.Drawing.Size(32, 13);
            this.userLabel.TabIndex = 0;
            this.userLabel.Text = "User:";
            // 
            // keyLabel
            // 
            this.keyLabel.AutoSize = true;
            this.keyLabel.Location = new System.Drawing.Point(11, 34);
            this.keyLabel.Name = "keyLabel";
            this.keyLabel.Size = new System.Drawing.Size(28, 13);
            this.keyLabel.TabIndex = 1;
            this.keyLabel.Text = "Key:";
            // 
            // userTextBox
            // 
            this.userTextBox.Location = new System.Drawing.Point(51, 6);
            this.userTextBox.Name = "userTextBox";
            this.userTextBox.Size = new System.Drawing.Size(362, 20);
            this.userTextBox.TabIndex = 2;
            // 
            // keyTextBox
            // 
            this.keyTextBox.Location = new System.Drawing.Point(51, 31);
            this.keyTextBox.Name = "keyTextBox";
            this.keyTextBox.Size = new System.Drawing.Size(362, 20);
            this.keyTextBox.TabIndex = 3;
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(51, 57);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(86, 23);
            this.okButton.TabIndex = 4;
            this.okButton.Text = "Register";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // btnTrial
            // 
            this.btnTrial.Location = new System.Drawing.Point(143, 57);
            this.btnTrial.Name = "btnTrial";
            this.btnTrial.Size = new System.Drawing.Size(86, 23);
            this.btnTrial.TabIndex = 5;
            this.btnTrial.Text = "Trial";
            this.btnTrial.UseVisualStyleBackColor = true;
            this.btnTrial.Click += new System.EventHandler(this.btnTrial_Click);
            // 
            // buyButton
            // 
            this.buyButton.Location = new System.Drawing.Point(235, 57);
            this.buyButton.Name = "buyButton";
            this.buyButton.Size = new System.Drawing.Size(86, 23);
            this.buyButton.TabIndex = 6;
            this.buyButton.Text = "Buy";
            this.buyButton.UseVisualStyleBackColor = true;
            this.buyButton.Click += new System.EventHandler(this.buyButton_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(327, 57);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(86, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // pnlReg
            // 
            this.pnlReg.Controls.Add(this.btnCancel);
            this.pnlReg.Controls.Add(this.buyButton);
            this.pnlReg.Controls.Add(this.btnTrial);
            this.pnlReg.Controls.Add(this.okButton);
            this.pnlReg.Controls.Add(this.keyTextBox);
            this.pnlReg.Controls.Add(this.userTextBox);
            this.pnlReg.Controls.Add(this.keyLabel);
            this.pnlReg.Controls.Add(this.userLabel);
            this.pnlReg.Location = new System.Drawing.Point(1, 3);
            this.pnlReg.Name = "pnlReg";
            this.pnlReg.Size = new System.Drawing.Size(429, 89);
            this.pnlReg.TabIndex = 8;
            // 
            // RegistrationForm
            // 
            this.AcceptButton = this.btnTrial;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(432, 93);
            this.ControlBox = false;
            this.Controls.Add(this.pnlReg);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RegistrationForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Registration";
            this.pnlReg.ResumeLayout(false);
            this.pnlReg.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
