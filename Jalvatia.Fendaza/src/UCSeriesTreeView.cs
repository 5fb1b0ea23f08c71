/*
 * Series list built on the item tree view: the designer's context menu is attached to the inner
 * tree, the menu captions are reloaded from the language resources, the rows are returned as
 * series-item arrays, and the Program column of each top-level node is refreshed from the tag it
 * carries.
 */
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using Jalvatia.Common;
using Jalvatia.Fendaza.TimeChart.Language;

namespace Jalvatia.Fendaza
{
    public partial class UCSeriesTreeView : UCItemTreeView, ISeriesTreeView
    {
        public UCSeriesTreeView()
        {
            InitializeComponent();

            // Goes through the property below, so the menu opens on the inner tree control rather
            // than on this user control.
            ContextMenuStrip = cntxGridSeriesMenu;
        }

        /// <summary>
        /// Forwards to exTreeView, so getting or setting the menu always acts on the inner tree.
        /// </summary>
        public ContextMenuStrip ContextMenuStrip
        {
            get { return base.exTreeView.ContextMenuStrip; }
            set { base.exTreeView.ContextMenuStrip = value; }
        }

        public void SetTextLanguage()
        {
            this.mnuDeleteSeriesItem.Text = ResTimeChart.UCSeriesTreeView_SelectItemDelete;
            this.mnuClearSeriesItems.Text = ResTimeChart.UCSeriesTreeView_AllItemDelete;
            this.mnuShowAxisEditor.Text = ResTimeChart.UCSeriesTreeView_YAxisUserRange;
            this.mnuAutoUpdateSeriesAxis.Text = ResTimeChart.UCSeriesTreeView_YAxisAutoRange;
        }

        /// <summary>
        /// Casts every row to CSeriesItem in row order; with no rows it returns an empty array.
        /// </summary>
        public CSeriesItem[] GetListSeriesItems()
        {
            int cnt = base.RowS.Count;
            CSeriesItem[] sItems = new CSeriesItem[cnt];

            for (int i = 0; i < cnt; i++)
            {
                sItems[i] = (CSeriesItem)base.RowS[i];
            }

            return sItems;
        }

        /// <summary>
        /// Same copy as GetListSeriesItems except that zero rows gives null instead of an empty
        /// array, so callers must check for null.
        /// </summary>
        public CSeriesItem[] GetRootSeriesItems()
        {
            int cnt = base.RowS.Count;
            if (cnt == 0)
            {
                return null;
            }

            CSeriesItem[] sItems = new CSeriesItem[cnt];

            for (int i = 0; i < cnt; i++)
            {
                sItems[i] = (CSeriesItem)base.RowS[i];
            }

            return sItems;
        }

        /// <summary>
        /// Series에 Program 정보를 갱신
        /// </summary>
        public void RefreshProgram()
        {
            // Only top-level nodes are visited; nodes whose row data is not a CTag keep their
            // current Program value.
            base.exTreeView.Nodes.OfType<TreeListNode>()
                .ToList()
                .ForEach(n =>
                {
                    var seriesItem = n.Tag as CRowItem;
                    var tag = seriesItem.Data as CTag;
                    if (tag == null) return;

                    n.SetValue(eColumns.Program, tag.Program);
                });
        }
    }
}
