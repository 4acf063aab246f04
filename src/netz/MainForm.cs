/*
 * Lets the user pick a file, set a restriction on it in the TimeUsing dialog, and then write a
 * DES-encrypted copy beside it named with a .crypt suffix. After encrypting, it records a
 * restriction under that copy's file name. The constructor only marks the title for trial use.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using GalneRia;
using GalneRia.AddPossibilities;
using GalneRia.License;

namespace netz
{
    public class MainForm : Form
    {
        private Button btnProtect;

        public MainForm(bool isRegistred, bool isTrial)
        {
            // InitializeComponent sets Text to "GalneRia" first, so the trial suffix appended
            // below yields "GalneRia - Trial", as MainFormTests expects.
            InitializeComponent();
            if (isTrial)
            {
                Text += " - Trial";
            }
        }

        private void btnProtect_Click(object sender, EventArgs e)
        {
            string fileName;
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                // Cancelling the file dialog returns before anything is written.
                if (openFileDialog.ShowDialog() != DialogResult.OK)
                    return;
                fileName = openFileDialog.FileName;
            }

            TimeUsing timeUsing = new TimeUsing();
            timeUsing.ShowDialog();
            // Closing TimeUsing without a successful Set leaves btnSetPressed false, so no file is
            // encrypted.
            if (!timeUsing.btnSetPressed)
                return;

            // Key and IV are the restriction's PIN, padded to the 8 bytes that DES takes.
            byte[] key = Encoding.ASCII.GetBytes(timeUsing.Pin.PadRight(8, '0'));
            string cryptFileName = fileName + ".crypt";
            FileStream from = File.OpenRead(fileName);
            FileStream to = File.Create(cryptFileName);
            // The PIN bytes serve as both key and IV. A 12-byte file becomes 16 bytes of
            // ciphertext plus one byte with the padding count, 17 in all.
            MyCrypt.Do(ref from, ref to, key, key, MyCrypt.cryptoProvider.DESCryptoServiceProvider);

            // Only the file name is passed, so the restriction is found by name alone.
            Restriction.Create(Path.GetFileName(cryptFileName), File.GetCreationTime(fileName), DateTime.Now, 0);
            MessageBox.Show("File is protected");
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
        private void InitializeComponent()
        {
            this.btnProtect = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnProtect
            // 
            this.btnProtect.Location = new System.Drawing.Point(12, 12);
            this.btnProtect.Name = "btnProtect";
            this.btnProtect.Size = new System.Drawing.Size(120, 23);
            this.btnProtect.TabIndex = 0;
            this.btnProtect.Text = "Protect file...";
            this.btnProtect.UseVisualStyleBackColor = true;
            this.btnProtect.Click += new System.EventHandler(this.btnProtect_Click);
            // 
            // MainForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(300, 100);
            this.Controls.Add(this.btnProtect);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "GalneRia";
            this.ResumeLayout(false);

        }
    }
}
