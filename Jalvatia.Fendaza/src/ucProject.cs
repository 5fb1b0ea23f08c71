/*
 * Shows the open project's name, path, creating user and comment in four read-only text boxes,
 * laid out as caption and value pairs in a table. The values are copied from DataMart.Project
 * once, in the constructor, so later changes to the project do not appear until a new tab is
 * built.
 */
using Jalvatia.PLC.DataModel;
using Jalvatia.Utils;

namespace Jalvatia.Fendaza
{
    /// <summary>
    /// Project document: shows the name, path, user and comment of DataMart.Project as it is when
    /// the tab is opened.
    /// </summary>
    public class ucProject : ucBase
    {
        private DevExpress.XtraEditors.GroupControl grpProjectInfo;
        private DevExpress.Utils.Layout.TablePanel tablePanel1;
        private DevExpress.XtraEditors.LabelControl lbProjectName;
        private DevExpress.XtraEditors.LabelControl lbProjectPath;
        private DevExpress.XtraEditors.LabelControl lbUserName;
        private DevExpress.XtraEditors.LabelControl lbComment;
        private DevExpress.XtraEditors.TextEdit teProjectName;
        private DevExpress.XtraEditors.TextEdit teProjectPath;
        private DevExpress.XtraEditors.TextEdit teUserName;
        private DevExpress.XtraEditors.TextEdit teComment;

        public ucProject(DOCUMENT_TYPE docType) : base(docType)
        {
            InitializeComponent();

            ProjectModel project = DataMart.Project;
            // Without a loaded project, the boxes stay empty rather than failing.
            if (project != null)
            {
                teProjectName.EditValue = project.Name;
                teProjectPath.EditValue = project.Path;
                teUserName.EditValue = project.CreateUser;
                teComment.EditValue = project.Comment;
            }
        }

        private void InitializeComponent()
        {
            this.grpProjectInfo = new DevExpress.XtraEditors.GroupControl();
            this.tablePanel1 = new DevExpress.Utils.Layout.TablePanel();
            this.lbProjectName = new DevExpress.XtraEditors.LabelControl();
            this.lbProjectPath = new DevExpress.XtraEditors.LabelControl();
            this.lbUserName = new DevExpress.XtraEditors.LabelControl();
            this.lbComment = new DevExpress.XtraEditors.LabelControl();
            this.teProjectName = new DevExpress.XtraEditors.TextEdit();
            this.teProjectPath = new DevExpress.XtraEditors.TextEdit();
            this.teUserName = new DevExpress.XtraEditors.TextEdit();
            this.teComment = new DevExpress.XtraEditors.TextEdit();
            this.grpProjectInfo.SuspendLayout();
            this.tablePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpProjectInfo
            // 
            this.grpProjectInfo.Controls.Add(this.tablePanel1);
            this.grpProjectInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpProjectInfo.Name = "grpProjectInfo";
            this.grpProjectInfo.Size = new System.Drawing.Size(950, 160);
            this.grpProjectInfo.Text = LanguageUtil.GetStringLanguage("strInformation");
            // 
            // tablePanel1 (cells fill row by row: caption, value)
            // 
            this.tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 160F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 30F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 30F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 30F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 30F)});
            this.tablePanel1.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.lbProjectName, this.teProjectName,
            this.lbProjectPath, this.teProjectPath,
            this.lbUserName, this.teUserName,
            this.lbComment, this.teComment});
            this.tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanel1.Name = "tablePanel1";
            // 
            // captions and read-only values
            // 
            this.lbProjectName.Text = LanguageUtil.GetStringLanguage("lcProjectName");
            this.lbProjectPath.Text = LanguageUtil.GetStringLanguage("lbProjectPath");
            this.lbUserName.Text = LanguageUtil.GetStringLanguage("lbUserName");
            this.lbComment.Text = LanguageUtil.GetStringLanguage("lbComment");
            this.teProjectName.Name = "teProjectName";
            this.teProjectName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.teProjectName.Properties.ReadOnly = true;
            this.teProjectPath.Name = "teProjectPath";
            this.teProjectPath.Dock = System.Windows.Forms.DockStyle.Fill;
            this.teProjectPath.Properties.ReadOnly = true;
            this.teUserName.Name = "teUserName";
            this.teUserName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.teUserName.Properties.ReadOnly = true;
            this.teComment.Name = "teComment";
            this.teComment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.teComment.Properties.ReadOnly = true;
            // 
            // ucProject
            // 
            this.Controls.Add(this.grpProjectInfo);
            this.Name = "ucProject";
            this.grpProjectInfo.ResumeLayout(false);
            this.tablePanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
