/*
 * Decides at startup whether the application may run, then starts it. Three license checks are
 * tried in turn. If none passes, the license manager dialog is shown. If that dialog is not
 * confirmed, a localized message is shown and the process is killed. StartApplication needs
 * administrator rights before it opens MainForm: without them it launches an elevated copy of the
 * executable and returns, so the current process ends.
 */
using log4net;
using System;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Principal;
using System.Windows.Forms;

using Jalvatia.License;
using Jalvatia.Utils;

namespace Jalvatia.Fendaza
{
    static class Program
    {
        /// <summary>
        /// The logger is named after the declaring type, which is found through reflection on the
        /// current method.
        /// </summary>
        static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 해당 응용 프로그램의 주 진입점입니다.
        /// </summary>
        [STAThread]
        static void Main()
        {
            log.Info("================== Start Application ===================");
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);


            // The && chain short-circuits. The JalvatiaAutorization check runs only if the dongle
            // check fails, and the server check runs only if both earlier checks fail. Any single
            // pass goes straight to the else branch.
            if (!USBDongleLicense.LicenseCheck()
                && !JalvatiaAutorization.LicenseCheck() && !JalvatiaServerAuth.LicenseCheck())
            {
                // Dongle을 확인하지 못하면 인증 절차를 진행함.
                FormLicenseManager f = new FormLicenseManager();
                if (f.ShowDialog() == DialogResult.OK)
                {
                    // jalvatia 인증체크 통과
                    StartApplication(JalvatiaAutorization.AppType);
                }
                else
                {
                    // This must run before the language lookup below, which reads its value from
                    // the dictionary this call fills.
                    XmlUtil.LoadUserDefineColor();
                    System.Resources.ResourceManager resourceManager =
                    new System.Resources.ResourceManager(
                        "Jalvatia.Fendaza.Properties.Resources",                        // name of generated .resx class
                         typeof(MainForm).Assembly);

                    // The culture name is the value of the entry that Last() returns from
                    // dicUserDefineColor. Last() throws InvalidOperationException if the
                    // dictionary is empty.
                    string langName = ViewModels.dicUserDefineColor.Last().Value;
                    System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CreateSpecificCulture(langName);

                    string strContent = resourceManager.GetString("strPlzCheckLicense", culture);

                    DevExpress.XtraBars.Docking2010.Customization.FlyoutDialog.Show(null,
                        new FOAInfo("FENDAZA", strContent));

                    // The process is killed here instead of returning from Main, so nothing after
                    // the message runs.
                    ApplicationKill();
                }
            }
            else
            {
                StartApplication(JalvatiaAutorization.AppType);
            }
        }

        static void StartApplication(APPLICATION_TYPE appType)
        {
            // A non-elevated process starts a new instance of the same executable through the
            // shell "runas" verb. This process then falls out of Main without opening MainForm. If
            // the user refuses elevation, Process.Start throws, and that message is what the user
            // sees.
            if (!IsAdministrator())
            {
                try
                {
                    ProcessStartInfo startInfo = new ProcessStartInfo()
                    {
                        UseShellExecute = true,
                        FileName = Application.ExecutablePath,
                        WorkingDirectory = Environment.CurrentDirectory,
                        Verb = "runas"
                    };
                    Process p = System.Diagnostics.Process.Start(startInfo);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            else
            {
                // Application.Run blocks until MainForm closes, so the exit line is logged only
                // after the UI has ended.
                Application.Run(new MainForm(appType));
                log.Info("================== Exit Application ===================");
            }
        }

        static bool IsAdministrator()
        {
            WindowsIdentity identity = WindowsIdentity.GetCurrent();
            // A null identity counts as not administrator.
            return (identity != null) && new WindowsPrincipal(identity).IsInRole(WindowsBuiltInRole.Administrator);
        }
        private static void ApplicationKill()
        {
            log.Info("================== Kill Application ===================");
            Process.GetCurrentProcess().Kill();
        }
        /// <summary>
        /// Public entry point so code outside this class can end the process through the same
        /// logged kill path.
        /// </summary>
        public static void LicenseCheckApplicationKill() { ApplicationKill(); }
    }
}
