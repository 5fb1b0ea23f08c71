namespace Jalvatia.Fendaza
{
    public partial class MainForm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
    }
}
