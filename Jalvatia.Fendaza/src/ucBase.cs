/*
 * Base user control for documents shown in the main form's tabbed view. The DOCUMENT_TYPE
 * constructor builds the components, then attaches document settings whose caption is the enum
 * name, and records the type in DOC_TYPE. The components also hold a keyed collection of SVG icons
 * per document kind, and subclasses override RefreshView to redraw their content.
 */
using DevExpress.XtraEditors;
using DevExpress.Utils;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Jalvatia.Utils;
using DevExpress.Utils.Base;
using DevExpress.XtraBars.Docking2010.Customization;

namespace Jalvatia.Fendaza
{
    // MainForm의 tatbledView에 나타날 컨트롤 - Tabbed View를 기본베이스로한 ucBase
    public class ucBase : XtraUserControl
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.Utils.SvgImageCollection svgImageCollection;

        public DOCUMENT_TYPE DOC_TYPE { get; set; }

        private SvgImageCollection SvgImgCollection
        {
            get { return this.svgImageCollection; }
        }

        /// <summary>
        /// This constructor skips InitializeComponent and the document settings, so
        /// svgImageCollection stays null and DOC_TYPE keeps its default value.
        /// </summary>
        public ucBase()
        {
        }
        
        public ucBase(DOCUMENT_TYPE docType)
        {
            InitializeComponent();
            // InitializeComponent must run first, because it creates components and
            // svgImageCollection, before the caption is attached.
            InitDocumentSettings(docType);
            DOC_TYPE = docType;
        }

        private void InitDocumentSettings(DOCUMENT_TYPE docType)
        {
           DocumentSettings settings = new DocumentSettings();
         
           this.Padding = new Padding(16);

            // Specify a default caption for documents displayed by the control.
            settings.Caption = docType.ToString();
            // Assign document settings to the control.
            BasePropertiesProvider.Attach(this, settings);
        }

        /// <summary>
        /// The base version only repaints the control; subclasses override it to rebuild their
        /// views.
        /// </summary>
        public virtual void RefreshView() 
        {
            this.Refresh();
        }

        protected override void Dispose(bool disposing)
        {
            // components owns svgImageCollection, so disposing the container also releases the
            // images.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
           
            this.svgImageCollection = new DevExpress.Utils.SvgImageCollection(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.svgImageCollection)).BeginInit();
            this.SuspendLayout();
            // 
            // svgImageCollection
            // 
            this.svgImageCollection.Add("doc_main", "image://svgimages/icon builder/actions_home.svg");
            this.svgImageCollection.Add("doc_masterdata", "image://svgimages/spreadsheet/functionsinformation.svg");
            this.svgImageCollection.Add("doc_eqp_masterdata", "image://svgimages/spreadsheet/changedatasourcepivottable.svg");
            this.svgImageCollection.Add("doc_env_masterdata", "image://svgimages/spreadsheet/pivottableoptions.svg");
            this.svgImageCollection.Add("doc_plc_masterdata", "image://svgimages/dashboards/tilelabels.svg");
            this.svgImageCollection.Add("doc_plc_communication", "image://svgimages/dashboards/editconnection.svg");
            this.svgImageCollection.Add("doc_collect_view", "image://svgimages/dashboards/singlemasterfilter.svg");
            this.svgImageCollection.Add("doc_collect_config", "image://svgimages/dashboards/filterquery.svg");
            this.svgImageCollection.Add("doc_analysis_view", "image://svgimages/spreadsheet/createrotatedstackedcylinderbar3dchart.svg");
            this.svgImageCollection.Add("doc_multi_analysis_view", "image://svgimages/spreadsheet/createrotatedbar3dchart.svg");
            this.svgImageCollection.Add("doc_ladder_view", "image://svgimages/diagramicons/direction/direction4.svg");
            // 
            // ucBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ucBase";
            this.Size = new System.Drawing.Size(982, 571);
            ((System.ComponentModel.ISupportInitialize)(this.svgImageCollection)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
