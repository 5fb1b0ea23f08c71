/*
 * Registers a licence by activation key or through a licence server and closes with OK only when
 * one of them succeeds. The constructor fills the read-only MAC field. btnRegistKey_Click checks
 * the key against this machine before writing DefConst.LICENSE_NAME. btnServerConnect_Click writes
 * DefConst.SERVER_CONFIG first and then asks JalvatiaServerAuth.LicenseCheck. Both files go to the
 * current directory, and a failed step leaves the dialog open with a message.
 */
using DevExpress.XtraBars.Docking2010.Customization;
using Jalvatia.License;
using System;
using System.IO;
using System.Windows.Forms;

namespace Jalvatia.Fendaza
{
    /// <summary>
    /// Licence registration. Shows this machine's MAC address (the key is issued for it) and takes
    /// either an activation key, which is kept in the working folder once it proves valid, or the
    /// address of a licence server, which is kept in the working folder and asked at once. The
    /// dialog returns OK only when one of them grants a licence. It opens before the main window
    /// exists, so its texts do not come from the main window's resources.
    /// </summary>
    public class FormLicenseManager : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Shared by the title bar and every flyout message.
        /// </summary>
        private const string CAPTION = "FENDAZA License Manager";

        public FormLicenseManager()
        {
            InitializeComponent();
            teMacAddress.Text = JalvatiaAutorization.GetMacAddress();
        }

        /// <summary>Opens with the key already registered, for re-registration.</summary>
        public FormLicenseManager(string clientKey) : this()
        {
            // This runs after this(), so the MAC field is already filled; the key is only shown
            // and is not checked until Register is pressed.
            teActivationKey.Text = clientKey;
        }

        private void btnRegistKey_Click(object sender, EventArgs e)
        {
            // Trimmed so that pasted spaces or line ends do not make a valid key fail; the trimmed
            // text is also what gets saved.
            string key = teActivationKey.Text.Trim();
            if (string.IsNullOrEmpty(key))
            {
                FlyoutDialog.Show(this, new FOAInfo(CAPTION, "Enter the activation key."));
                return;
            }

            if (!JalvatiaAutorization.IsValidActivationKey(key))
            {
                FlyoutDialog.Show(this, new FOAInfo(CAPTION, "The activation key is not valid for this machine (" + teMacAddress.Text + ")."));
                return;
            }

            // JalvatiaAutorization.LicenseCheck finds this file at the next start.
            File.WriteAllText(Path.Combine(Directory.GetCurrentDirectory(), DefConst.LICENSE_NAME), key);
            DialogResult = DialogResult.OK;
        }

        private void btnServerConnect_Click(object sender, EventArgs e)
        {
            string ip = teServerIP.Text.Trim();
            string port = teServerPort.Text.Trim();
            if (string.IsNullOrEmpty(ip) || string.IsNullOrEmpty(port))
            {
                FlyoutDialog.Show(this, new FOAInfo(CAPTION, "Enter the licence server's IP address and port."));
                return;
            }

            // JalvatiaServerAuth.LicenseCheck reads the server from this file, now and at each start.
            File.WriteAllText(Path.Combine(Directory.GetCurrentDirectory(), DefConst.SERVER_CONFIG), ip + "/" + port);
            // The file is written before this check, so it stays on disk even when the server
            // refuses.
            if (!JalvatiaServerAuth.LicenseCheck())
            {
                FlyoutDialog.Show(this, new FOAInfo(CAPTION, "The licence server " + ip + ":" + port + " did not grant a licence."));
                return;
            }
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// btnRegistKey and btnServerConnect have no DialogResult and there is no AcceptButton, so
        /// only their handlers can close with OK, while Cancel or Escape closes with Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbMacAddress = new DevExpress.XtraEditors.LabelControl();
            this.teMacAddress = new DevExpress.XtraEditors.TextEdit();
            this.lbActivationKey = new DevExpress.XtraEditors.LabelControl();
            this.teActivationKey = new DevExpress.XtraEditors.TextEdit();
            this.btnRegistKey = new DevExpress.XtraEditors.SimpleButton();
            this.lbServer = new DevExpress.XtraEditors.LabelControl();
            this.teServerIP = new DevExpress.XtraEditors.TextEdit();
            this.teServerPort = new DevExpress.XtraEditors.TextEdit();
            this.btnServerConnect = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // lbMacAddress, teMacAddress
            // 
            this.lbMacAddress.Location = new System.Drawing.Point(12, 15);
            this.lbMacAddress.Text = "MAC Address";
            this.teMacAddress.Location = new System.Drawing.Point(120, 12);
            this.teMacAddress.Name = "teMacAddress";
            this.teMacAddress.Properties.ReadOnly = true;
            this.teMacAddress.Size = new System.Drawing.Size(360, 22);
            // 
            // lbActivationKey, teActivationKey, btnRegistKey
            // 
            this.lbActivationKey.Location = new System.Drawing.Point(12, 47);
            this.lbActivationKey.Text = "Activation Key";
            this.teActivationKey.Location = new System.Drawing.Point(120, 44);
            this.teActivationKey.Name = "teActivationKey";
            this.teActivationKey.Size = new System.Drawing.Size(360, 22);
            this.btnRegistKey.Location = new System.Drawing.Point(490, 42);
            this.btnRegistKey.Name = "btnRegistKey";
            this.btnRegistKey.Size = new System.Drawing.Size(100, 26);
            this.btnRegistKey.Text = "Register";
            this.btnRegistKey.Click += new System.EventHandler(this.btnRegistKey_Click);
            // 
            // lbServer, teServerIP, teServerPort, btnServerConnect
            // 
            this.lbServer.Location = new System.Drawing.Point(12, 79);
            this.lbServer.Text = "License Server";
            this.teServerIP.Location = new System.Drawing.Point(120, 76);
            this.teServerIP.Name = "teServerIP";
            this.teServerIP.Size = new System.Drawing.Size(260, 22);
            this.teServerPort.Location = new System.Drawing.Point(390, 76);
            this.teServerPort.Name = "teServerPort";
            this.teServerPort.Size = new System.Drawing.Size(90, 22);
            this.btnServerConnect.Location = new System.Drawing.Point(490, 74);
            this.btnServerConnect.Name = "btnServerConnect";
            this.btnServerConnect.Size = new System.Drawing.Size(100, 26);
            this.btnServerConnect.Text = "Connect";
            this.btnServerConnect.Click += new System.EventHandler(this.btnServerConnect_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(490, 114);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 26);
            this.btnCancel.Text = "Cancel";
            // 
            // FormLicenseManager
            // 
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(602, 152);
            this.Controls.Add(this.lbMacAddress);
            this.Controls.Add(this.teMacAddress);
            this.Controls.Add(this.lbActivationKey);
            this.Controls.Add(this.teActivationKey);
            this.Controls.Add(this.btnRegistKey);
            this.Controls.Add(this.lbServer);
            this.Controls.Add(this.teServerIP);
            this.Controls.Add(this.teServerPort);
            this.Controls.Add(this.btnServerConnect);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormLicenseManager";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = CAPTION;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl lbMacAddress;
        private DevExpress.XtraEditors.TextEdit teMacAddress;
        private DevExpress.XtraEditors.LabelControl lbActivationKey;
        private DevExpress.XtraEditors.TextEdit teActivationKey;
        private DevExpress.XtraEditors.SimpleButton btnRegistKey;
        private DevExpress.XtraEditors.LabelControl lbServer;
        private DevExpress.XtraEditors.TextEdit teServerIP;
        private DevExpress.XtraEditors.TextEdit teServerPort;
        private DevExpress.XtraEditors.SimpleButton btnServerConnect;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
    }
}
