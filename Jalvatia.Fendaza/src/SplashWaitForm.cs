namespace Jalvatia.Fendaza
{
    /// <summary>
    /// The wait form shown through SplashScreenManager while a project loads, saves or closes; the
    /// callers set its caption and description through SplashScreenManager.Default.
    /// </summary>
    public class SplashWaitForm : DevExpress.XtraWaitForm.WaitForm
    {
        public SplashWaitForm()
        {
            this.Name = "SplashWaitForm";
            this.Text = "FENDAZA";
        }
    }
}
