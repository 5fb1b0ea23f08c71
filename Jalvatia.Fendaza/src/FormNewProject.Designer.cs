namespace Jalvatia.Fendaza
{
    partial class FormNewProject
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.grpNewProject = new DevExpress.XtraEditors.GroupControl();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnNewProject = new DevExpress.XtraEditors.SimpleButton();
            this.searchProjectPath = new DevExpress.XtraEditors.SearchControl();
            this.teProjectName = new DevExpress.XtraEditors.TextEdit();
            this.teUserName = new DevExpress.XtraEditors.TextEdit();
            this.teComment = new DevExpress.XtraEditors.TextEdit();
            this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcProjectName = new DevExpress.XtraLayout.LayoutControlItem();
            this.lbProjectPath = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lbUserName = new DevExpress.XtraLayout.LayoutControlItem();
            this.lbComment = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.grpNewProject)).BeginInit();
            this.grpNewProject.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.searchProjectPath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teProjectName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teUserName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teComment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcProjectName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbProjectPath)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbUserName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbComment)).BeginInit();
            this.SuspendLayout();
            // 
            // grpNewProject
            // 
            this.grpNewProject.AppearanceCaption.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(109)))), ((int)(((byte)(156)))));
            this.grpNewProject.AppearanceCaption.Font = new System.Drawing.Font("LG스마트체2.0 Regular", 8.999999F);
            this.grpNewProject.AppearanceCaption.Options.UseBorderColor = true;
            this.grpNewProject.AppearanceCaption.Options.UseFont = true;
            this.grpNewProject.Controls.Add(this.layoutControl1);
            this.grpNewProject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpNewProject.Location = new System.Drawing.Point(0, 0);
            this.grpNewProject.Name = "grpNewProject";
            this.grpNewProject.Size = new System.Drawing.Size(407, 180);
            this.grpNewProject.TabIndex = 0;
            this.grpNewProject.Text = Utils.LanguageUtil.GetStringLanguage("grpNewProject");
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.btnCancel);
            this.layoutControl1.Controls.Add(this.btnNewProject);
            this.layoutControl1.Controls.Add(this.searchProjectPath);
            this.layoutControl1.Controls.Add(this.teProjectName);
            this.layoutControl1.Controls.Add(this.teUserName);
            this.layoutControl1.Controls.Add(this.teComment);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(2, 27);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.Root;
            this.layoutControl1.Size = new System.Drawing.Size(403, 151);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // btnCancel
            // 
            this.btnCancel.Appearance.Font = new System.Drawing.Font("LG스마트체2.0 Regular", 8.999999F);
            this.btnCancel.Appearance.Options.UseFont = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(305, 123);
            this.btnCancel.Name = "simpleButton2";
            this.btnCancel.Size = new System.Drawing.Size(95, 22);
            this.btnCancel.StyleController = this.layoutControl1;
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = Utils.LanguageUtil.GetStringLanguage("btnCancel");
            // 
            // btnNewProject
            // 
            this.btnNewProject.Appearance.Font = new System.Drawing.Font("LG스마트체2.0 Regular", 8.999999F);
            this.btnNewProject.Appearance.Options.UseFont = true;
            this.btnNewProject.Location = new System.Drawing.Point(3, 123);
            this.btnNewProject.Name = "btnNewProject";
            this.btnNewProject.Size = new System.Drawing.Size(105, 22);
            this.btnNewProject.StyleController = this.layoutControl1;
            this.btnNewProject.TabIndex = 5;
            this.btnNewProject.Text = Utils.LanguageUtil.GetStringLanguage("btnNewProject");
            this.btnNewProject.Click += new System.EventHandler(this.btnNewProject_Click);
            // 
            // searchProjectPath
            // 
            this.searchProjectPath.Location = new System.Drawing.Point(110, 33);
            this.searchProjectPath.Name = "searchProjectPath";
            this.searchProjectPath.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.searchProjectPath.Properties.Appearance.Options.UseFont = true;
            this.searchProjectPath.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Repository.ClearButton(),
            new DevExpress.XtraEditors.Repository.SearchButton()});
            this.searchProjectPath.Properties.FindDelay = 100;
            this.searchProjectPath.Properties.ReadOnly = true;
            this.searchProjectPath.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.searchProjectPath.Size = new System.Drawing.Size(290, 26);
            this.searchProjectPath.StyleController = this.layoutControl1;
            this.searchProjectPath.TabIndex = 2;
            this.searchProjectPath.Click += new System.EventHandler(this.searchProjectPath_Click);
            // 
            // teProjectName
            // 
            this.teProjectName.Location = new System.Drawing.Point(110, 3);
            this.teProjectName.Name = "teProjectName";
            this.teProjectName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.teProjectName.Properties.Appearance.Options.UseFont = true;
            this.teProjectName.Size = new System.Drawing.Size(290, 26);
            this.teProjectName.StyleController = this.layoutControl1;
            this.teProjectName.TabIndex = 1;
            this.teProjectName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.teProjectName_KeyDown);
            // 
            // teUserName
            // 
            this.teUserName.Location = new System.Drawing.Point(110, 63);
            this.teUserName.Name = "teUserName";
            this.teUserName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.teUserName.Properties.Appearance.Options.UseFont = true;
            this.teUserName.Size = new System.Drawing.Size(290, 26);
            this.teUserName.StyleController = this.layoutControl1;
            this.teUserName.TabIndex = 3;
            this.teUserName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.teUserName_KeyDown);
            // 
            // teComment
            // 
            this.teComment.Location = new System.Drawing.Point(110, 93);
            this.teComment.Name = "teComment";
            this.teComment.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.teComment.Properties.Appearance.Options.UseFont = true;
            this.teComment.Size = new System.Drawing.Size(290, 26);
            this.teComment.StyleController = this.layoutControl1;
            this.teComment.TabIndex = 4;
            this.teComment.KeyDown += new System.Windows.Forms.KeyEventHandler(this.teComment_KeyDown);
            // 
            // Root
            // 
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcProjectName,
            this.lbProjectPath,
            this.layoutControlItem2,
            this.layoutControlItem9,
            this.emptySpaceItem1,
            this.lbUserName,
            this.lbComment});
            this.Root.Name = "Root";
            this.Root.Padding = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 1);
            this.Root.Size = new System.Drawing.Size(403, 151);
            this.Root.TextVisible = false;
            // 
            // lcProjectName
            // 
            this.lcProjectName.AppearanceItemCaption.Font = new System.Drawing.Font("LG스마트체2.0 SemiBold", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lcProjectName.AppearanceItemCaption.Options.UseFont = true;
            this.lcProjectName.Control = this.teProjectName;
            this.lcProjectName.Location = new System.Drawing.Point(0, 0);
            this.lcProjectName.Name = "layoutControlItem1";
            this.lcProjectName.Size = new System.Drawing.Size(401, 30);
            this.lcProjectName.Text = Utils.LanguageUtil.GetStringLanguage("lcProjectName");
            this.lcProjectName.TextSize = new System.Drawing.Size(104, 18);
            // 
            // lbProjectPath
            // 
            this.lbProjectPath.AppearanceItemCaption.Font = new System.Drawing.Font("LG스마트체2.0 SemiBold", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbProjectPath.AppearanceItemCaption.Options.UseFont = true;
            this.lbProjectPath.Control = this.searchProjectPath;
            this.lbProjectPath.Location = new System.Drawing.Point(0, 30);
            this.lbProjectPath.Name = "layoutControlItem3";
            this.lbProjectPath.Size = new System.Drawing.Size(401, 30);
            this.lbProjectPath.Text = Utils.LanguageUtil.GetStringLanguage("lbProjectPath");
            this.lbProjectPath.TextSize = new System.Drawing.Size(104, 18);
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.btnCancel;
            this.layoutControlItem2.Location = new System.Drawing.Point(302, 120);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(99, 29);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem9
            // 
            this.layoutControlItem9.Control = this.btnNewProject;
            this.layoutControlItem9.Location = new System.Drawing.Point(0, 120);
            this.layoutControlItem9.Name = "layoutControlItem9";
            this.layoutControlItem9.Size = new System.Drawing.Size(109, 29);
            this.layoutControlItem9.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem9.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(109, 120);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(193, 29);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lbUserName
            // 
            this.lbUserName.AppearanceItemCaption.Font = new System.Drawing.Font("LG스마트체2.0 SemiBold", 12F, System.Drawing.FontStyle.Bold);
            this.lbUserName.AppearanceItemCaption.Options.UseFont = true;
            this.lbUserName.Control = this.teUserName;
            this.lbUserName.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.lbUserName.CustomizationFormText = "프로젝트 이름 :";
            this.lbUserName.Location = new System.Drawing.Point(0, 60);
            this.lbUserName.Name = "layoutControlItem4";
            this.lbUserName.Size = new System.Drawing.Size(401, 30);
            this.lbUserName.Text = Utils.LanguageUtil.GetStringLanguage("lbUserName");
            this.lbUserName.TextSize = new System.Drawing.Size(104, 18);
            // 
            // lbComment
            // 
            this.lbComment.AppearanceItemCaption.Font = new System.Drawing.Font("LG스마트체2.0 SemiBold", 12F, System.Drawing.FontStyle.Bold);
            this.lbComment.AppearanceItemCaption.Options.UseFont = true;
            this.lbComment.Control = this.teComment;
            this.lbComment.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.lbComment.CustomizationFormText = "프로젝트 이름 :";
            this.lbComment.Location = new System.Drawing.Point(0, 90);
            this.lbComment.Name = "layoutControlItem5";
            this.lbComment.Size = new System.Drawing.Size(401, 30);
            this.lbComment.Text = Utils.LanguageUtil.GetStringLanguage("lbComment");
            this.lbComment.TextSize = new System.Drawing.Size(104, 18);
            // 
            // FormNewProject
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(407, 180);
            this.Controls.Add(this.grpNewProject);
            this.Font = new System.Drawing.Font("LG스마트체2.0 Regular", 8.999999F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormNewProject";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = Utils.LanguageUtil.GetStringLanguage("FormNewProjectText");
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormNewProject_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.grpNewProject)).EndInit();
            this.grpNewProject.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.searchProjectPath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teProjectName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teUserName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teComment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcProjectName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbProjectPath)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbUserName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbComment)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.GroupControl grpNewProject;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraEditors.TextEdit teProjectName;
        private DevExpress.XtraLayout.LayoutControlGroup Root;
        private DevExpress.XtraLayout.LayoutControlItem lcProjectName;
        private DevExpress.XtraEditors.SearchControl searchProjectPath;
        private DevExpress.XtraLayout.LayoutControlItem lbProjectPath;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnNewProject;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraEditors.TextEdit teUserName;
        private DevExpress.XtraLayout.LayoutControlItem lbUserName;
        private DevExpress.XtraEditors.TextEdit teComment;
        private DevExpress.XtraLayout.LayoutControlItem lbComment;
    }
}
