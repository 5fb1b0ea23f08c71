/*
 * Wraps a designer-built ContextMenuStrip for a Gantt chart area and turns its menu clicks into
 * public events that a host can subscribe to. The constructor builds the strip, attaches one
 * private Click handler per wired menu item, and shows or hides the "save as" entry according to
 * its flag. Each private handler checks whether its event has any subscriber and, if so, raises
 * it. Most handlers pass the original sender and EventArgs on. Opening the menu raises
 * UEventGanttChartSavePointX with this component as the argument. The component does no chart work
 * itself; everything happens in subscribers.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;


namespace Jalvatia.Fendaza
{
    public partial class UCGanttChartContextMenuStrip : Component
    {

        #region [ Event ]

        /// <summary>
        /// Raised from cntxChartMenu_Opened each time the strip opens, before the user picks an
        /// item. Subscribers receive this component, so they can reach its X property.
        /// </summary>
        public event UEventHandlerGanttChartSavePointX                          UEventGanttChartSavePointX;
        
        public event UEventHandlerGanttChartAreaSubDepthView                    UEventGanttChartAreaSubDepthView;

        public event UEventHandlerGanttChartMoveNext                            UEventGanttChartMoveNext;
        public event UEventHandlerGanttChartMovePrev                            UEventGanttChartMovePrev;

        /// <summary>
        /// Raised when the "add measurement line" item (mnuShowTimeCriteria) is clicked, with that
        /// item's sender and EventArgs.
        /// </summary>
        public event UEventHandlerGanttChartDrawTimeCriteria                    UEventGanttChartDrawTimeCriteria;

        /// <summary>
        /// The remove, show-trend, find and clear events below are raised only from their own menu
        /// items' Click handlers. Items with ShortcutKeys in the designer are Ctrl+D for remove,
        /// Ctrl+M for show, and Ctrl+F for find.
        /// </summary>
        public event UEventHandlerGanttChartAreaSelectedItemRemove              UEventGanttChartAreaSelectedItemRemove;
        public event UEventHandlerGanttChartAreaSelectItemShowMDC               UEventGanttChartAreaSelectItemShowMDC;
        public event UEventHandlerGanttChartAreaSelectItemLogicDiagram          UEventGanttChartAreaSelectItemLogicDiagram;

        public event UEventHandlerGanttChartAreaFindAddress                     UEventGanttChartAreaFindAddress;
        public event UEventHandlerGanttChartAreaSortByFirst                     UEventGanttChartAreaSortByFirst;
        public event UEventHandlerGanttChartAreaSortBySecond                    UEventGanttChartAreaSortBySecond;

        /// <summary>
        /// Raised by the colour, save, save-as and import items. The three action-table events come
        /// from the sub-items of the mnuActionTableInChart drop-down.
        /// </summary>
        public event UEventHandlerGanttChartSetColorsInChart                    UEventGanttChartSetColorsInChart;
        public event UEventHandlerGanttChartSaveActionTableInChart              UEventGanttChartSaveActionTableInChart;
        public event UEventHandlerGanttChartSaveAsActionTableInChart            UEventGanttChartSaveAsActionTableInChart;
        public event UEventHandlerGanttChartImportActionTableInChart            UEventGanttChartImportActionTableInChart;
        public event UEventHandlerGanttChartUserInputDeviceShow                 UEventGanttChartUserInputDeviceShow;
        public event UEventHandlerGanttChartAreaClearItem                       UEventGanttChartAreaClearItem;
        public event UEventHandlerGanttChartAreaInsertItem                      UEventGanttChartAreaInsertItem;
        public event UEventHandlerGanttChartExportActionTableInChart            UEventGanttChartExportActionTableInChart;
        public event UEventHandlerGanttChartSetStandardPoint                    UEventGanttChartSetStandardPoint;

        /// <summary>
        /// One event per baseline sub-item of mnuDrawTimeIndicator. The designer colours these
        /// items DodgerBlue, Green and Orange, in order 1 to 3, and each event gets its own item as
        /// sender.
        /// </summary>
        public event UEventHandlerGanttChartDrawTimeIndicatorSet1               UEventDrawTimeIndicator1;
        public event UEventHandlerGanttChartDrawTimeIndicatorSet2               UEventDrawTimeIndicator2;
        public event UEventHandlerGanttChartDrawTimeIndicatorSet3               UEventDrawTimeIndicator3;

        /// <summary>
        /// Unlike most events here, these two are invoked with no arguments, so subscribers cannot
        /// tell which item or click caused them.
        /// </summary>
        public event UEventHandlerBoxPlotAnalysis                               UEventBoxPlotAnalysis;
        public event UEventHandlerHistogram                                     UEventHistogram;

        #endregion

        #region [ Property ]

        /// <summary>
        /// Plain auto-property with no backing logic. Nothing in this component reads or writes it,
        /// so its value is whatever the code using the component assigns.
        /// </summary>
        public int  X { get; set; }

        /// <summary>
        /// Replaces the item texts set in InitializeComponent with strings from the ResTimeChart
        /// resource class. Items not assigned here keep their designer text, including the insert,
        /// box-plot and histogram items. Call it only after construction, because the menu item
        /// fields are null until InitializeComponent runs.
        /// </summary>
        public void SetTextLanguage()
        {
            mnuDrawTimeIndicator.Text                   = Jalvatia.Fendaza.TimeChart.Language.ResTimeChart.UCGanttChartContextMenuStrip_AddBaseline;
            mnuDrawTimeIndicatorSet1.Text               = Jalvatia.Fendaza.TimeChart.Language.ResTimeChart.UCGanttChartContextMenuStrip_BaselineSet1;
            mnuDrawTimeIndicatorSet2.Text               = Jalvatia.Fendaza.TimeChart.Language.ResTimeChart.UCGanttChartContextMenuStrip_BaselineSet2;
            mnuDrawTimeIndicatorSet3.Text               = Jalvatia.Fendaza.TimeChart.Language.ResTimeChart.UCGanttChartContextMenuStrip_BaselineSet3;
            mnuShowTimeCriteria.Text                    = Jalvatia.Fendaza.TimeChart.Language.ResTimeChart.UCGanttChartContextMenuStrip_AddMeasurementLine;
            mnuChartAreaSelectedItemRemove.Text         = Jalvatia.Fendaza.TimeChart.Language.ResTimeChart.UCGanttChartContextMenuStrip_SelectItemDelete;
            mnuChartAreaClearItem.Text                  = Jalvatia.Fendaza.TimeChart.Language.ResTimeChart.UCGanttChartContextMenuStrip_AllItemDelete;
            mnuChartAreaSelectItemShowMDC.Text          = Jalvatia.Fendaza.TimeChart.Language.ResTimeChart.UCGanttChartContextMenuStrip_SelectItemMDCChartView;
            mnuChartAreaSelectItemLogicDiagram.Text     = Jalvatia.Fendaza.TimeChart.Language.ResTimeChart.UCGanttChartContextMenuStrip_SelectOutputLogicDiagram;
            mnuChartAreaFindAddress.Text                = Jalvatia.Fendaza.TimeChart.Language.ResTimeChart.UCGanttChartContextMenuStrip_FindAddress;
            mnuChartAreaSortBySecond.Text               = Jalvatia.Fendaza.TimeChart.Language.ResTimeChart.UCGanttChartContextMenuStrip_SelectItemSort2st;
            mnuSetColorsInChart.Text                    = Jalvatia.Fendaza.TimeChart.Language.ResTimeChart.UCGanttChartContextMenuStrip_SetSelecteditemColor;
            mnuActionTableInChart.Text                  = Jalvatia.Fendaza.TimeChart.Language.ResTimeChart.UCGanttChartContextMenuStrip_MotionLinkageTable;
            mnuSaveActionTableInChart.Text              = Jalvatia.Fendaza.TimeChart.Language.ResTimeChart.UCGanttChartContextMenuStrip_Save;
            mnuSaveAsActionTableInChart.Text            = Jalvatia.Fendaza.TimeChart.Language.ResTimeChart.UCGanttChartContextMenuStrip_SaveAs;
            mnuImportActionTableInChart.Text            = Jalvatia.Fendaza.TimeChart.Language.ResTimeChart.UCGanttChartContextMenuStrip_Load;
        }

        /// <summary>
        /// The flag's only effect is the Visible state of the "save as" sub-item. True hides it and
        /// false shows it; every other item is unaffected.
        /// </summary>
        public UCGanttChartContextMenuStrip( bool bIsMCSC)
        {
            // Creates every menu item and wires the strip's Opened handler. It must run first,
            // because RegisterMenuEvent dereferences the item fields and would throw on nulls
            // otherwise.
            InitializeComponent();

            // Attaches the Click handlers once per construction. Calling RegisterMenuEvent again
            // would add a second handler per item, and each click would then raise its event
            // twice.
            RegisterMenuEvent();

            // Both branches set Visible explicitly, so the result does not depend on the designer
            // default.
            if (bIsMCSC == true)
            {
                this.mnuSaveAsActionTableInChart.Visible = false;
            }
            else
            {
                this.mnuSaveAsActionTableInChart.Visible = true;
            }
        }

        /// <summary>
        /// Exposes the strip built in InitializeComponent. This component never attaches it to a
        /// control itself.
        /// </summary>
        public ContextMenuStrip ContextMenu => cntxChartMenu;

        #endregion

        #region [ Member field ]

        #endregion

        #region [ Method ]

        /// <summary>
        /// Maps each menu item's Click to the matching private handler below. An item whose Click
        /// is not attached here never raises its event, even if a host subscribes.
        /// </summary>
        private void RegisterMenuEvent()
        {
            this.mnuChartAreaInsertItem.Click                   += new System.EventHandler(this.mnuChartAreaInsertItem_Click);
            this.mnuChartAreaClearItem.Click                    += new System.EventHandler(this.mnuChartAreaClearItem_Click);
            this.mnuChartAreaFindAddress.Click                  += new System.EventHandler(this.mnuChartAreaFindAddress_Click);
            this.mnuChartAreaSelectedItemRemove.Click           += new System.EventHandler(this.mnuChartAreaSelectedItemRemove_Click);
            this.mnuChartAreaSelectItemLogicDiagram.Click       += new System.EventHandler(this.mnuChartAreaSelectItemLogicDiagram_Click);
            this.mnuChartAreaSelectItemShowMDC.Click            += new System.EventHandler(this.mnuChartAreaSelectItemShowMDC_Click);
            this.mnuChartAreaSortBySecond.Click                 += new System.EventHandler(this.mnuChartAreaSortBySecond_Click);
            this.mnuImportActionTableInChart.Click              += new System.EventHandler(this.mnuImportActionTableInChart_Click);
            this.mnuSaveActionTableInChart.Click                += new System.EventHandler(this.mnuSaveActionTableInChart_Click);
            this.mnuSaveAsActionTableInChart.Click              += new System.EventHandler(this.mnuSaveAsActionTableInChart_Click);
            this.mnuSetColorsInChart.Click                      += new System.EventHandler(this.mnuSetColorsInChart_Click);
            this.mnuShowTimeCriteria.Click                      += new System.EventHandler(this.mnuShowTimeCriteria_Click);
            this.mnuDrawTimeIndicatorSet1.Click                 += new System.EventHandler(this.mnuDrawTimeIndicatorSet1_Click);
            this.mnuDrawTimeIndicatorSet2.Click                 += new System.EventHandler(this.mnuDrawTimeIndicatorSet2_Click);
            this.mnuDrawTimeIndicatorSet3.Click                 += new System.EventHandler(this.mnuDrawTimeIndicatorSet3_Click);

            // The box-plot and histogram items are attached like the others. Their texts come only
            // from InitializeComponent, because SetTextLanguage does not touch them.
            this.mnuBoxPlortAnalysis.Click                      += new System.EventHandler(this.mnuBoxPlortAnalysis_Click);
            this.mnuHistogram.Click                             += new System.EventHandler(this.mnuHistogram_Click);
        }

        /// <summary>
        /// Raises UEventHistogram when the histogram item is clicked.
        /// </summary>
        private void mnuHistogram_Click(object sender, EventArgs e)
        {
            // Invoking a null event delegate throws NullReferenceException, so with no subscriber
            // the click simply does nothing.
            if( UEventHistogram == null )
            {
                return;
            }

            UEventHistogram();
        }

        /// <summary>
        /// Raises UEventBoxPlotAnalysis for the box-plot item, using the same subscriber check as
        /// the histogram handler.
        /// </summary>
        private void mnuBoxPlortAnalysis_Click(object sender, EventArgs e)
        {
            if (UEventBoxPlotAnalysis == null)
            {
                return;
            }

            UEventBoxPlotAnalysis();
        }


        /// <summary>
        /// The three baseline handlers differ only in which event they raise. Set3 goes to
        /// UEventDrawTimeIndicator3, and so on down to Set1.
        /// </summary>
        private void mnuDrawTimeIndicatorSet3_Click(object sender, EventArgs e)
        {
            if (UEventDrawTimeIndicator3 == null)
            {
                return;
            }

            UEventDrawTimeIndicator3(sender, e);
        }

        private void mnuDrawTimeIndicatorSet2_Click(object sender, EventArgs e)
        {
            if (UEventDrawTimeIndicator2 == null)
            {
                return;
            }

            UEventDrawTimeIndicator2(sender, e);
        }

        private void mnuDrawTimeIndicatorSet1_Click(object sender, EventArgs e)
        {
            if (UEventDrawTimeIndicator1 == null)
            {
                return;
            }

            UEventDrawTimeIndicator1(sender, e);
        }

        /// <summary>
        /// Runs on the strip's Opened event, which the designer wires, rather than on an item
        /// click. This fires every time the menu is shown.
        /// </summary>
        private void cntxChartMenu_Opened(object sender, EventArgs e)
        {
            if (UEventGanttChartSavePointX == null)
            {
                return;
            }

            // Passes this component rather than the strip or EventArgs. A subscriber therefore
            // gets the wrapper, including X, and not the WinForms sender.
            UEventGanttChartSavePointX(this);
        }

        private void mnuUserInputDeviceShow_Click(object sender, EventArgs e)
        {
            if (this.UEventGanttChartUserInputDeviceShow == null)
            {
                return;
            }

            this.UEventGanttChartUserInputDeviceShow(sender, e);
        }

        /// <summary>
        /// Forwards the measurement-line click with the clicked item as sender.
        /// </summary>
        private void mnuShowTimeCriteria_Click(object sender, EventArgs e)
        {
            if (UEventGanttChartDrawTimeCriteria == null)
            {
                return;
            }

            UEventGanttChartDrawTimeCriteria(sender, e);
        }

        /// <summary>
        /// Forwards the colour item's click. Any colour choice and applying it to chart items
        /// happen in the subscriber.
        /// </summary>
        private void mnuSetColorsInChart_Click(object sender, EventArgs e)
        {
            if (UEventGanttChartSetColorsInChart == null)
            {
                return;
            }

            UEventGanttChartSetColorsInChart(sender, e);
        }

        /// <summary>
        /// Reachable only while the "save as" item is visible, so a component built with the flag
        /// set to true never raises this event from the menu.
        /// </summary>
        private void mnuSaveAsActionTableInChart_Click(object sender, EventArgs e)
        {
            if (UEventGanttChartSaveAsActionTableInChart == null)
            {
                return;
            }

            UEventGanttChartSaveAsActionTableInChart(sender, e);
        }

        /// <summary>
        /// Forwards the plain "save" sub-item, which stays visible whatever flag the constructor
        /// receives.
        /// </summary>
        private void mnuSaveActionTableInChart_Click(object sender, EventArgs e)
        {
            if (UEventGanttChartSaveActionTableInChart == null)
            {
                return;
            }

            UEventGanttChartSaveActionTableInChart(sender, e);
        }

        private void mnuMovePrev_Click(object sender, EventArgs e)
        {
            if (UEventGanttChartMovePrev == null)
            {
                return;
            }

            UEventGanttChartMovePrev(sender, e);
        }

        private void mnuMoveNext_Click(object sender, EventArgs e)
        {
            if (UEventGanttChartMoveNext == null)
            {
                return;
            }

            UEventGanttChartMoveNext(sender, e);
        }

        /// <summary>
        /// Forwards the import sub-item, the third entry in the action-table drop-down.
        /// </summary>
        private void mnuImportActionTableInChart_Click(object sender, EventArgs e)
        {
            if (UEventGanttChartImportActionTableInChart == null)
            {
                return;
            }

            UEventGanttChartImportActionTableInChart(sender, e);
        }

        private void mnuChartAreaSubDepthView_Click(object sender, EventArgs e)
        {
            if (UEventGanttChartAreaSubDepthView == null)
            {
                return;
            }

            UEventGanttChartAreaSubDepthView(sender, e);
        }

        /// <summary>
        /// Forwards the sort item's click. The ordering itself is done by the subscriber.
        /// </summary>
        private void mnuChartAreaSortBySecond_Click(object sender, EventArgs e)
        {
            if (UEventGanttChartAreaSortBySecond == null)
            {
                return;
            }

            UEventGanttChartAreaSortBySecond(sender, e);
        }

        private void mnuChartAreaSortByFirst_Click(object sender, EventArgs e)
        {
            if (UEventGanttChartAreaSortByFirst == null)
            {
                return;
            }

            UEventGanttChartAreaSortByFirst(sender, e);
        }

        /// <summary>
        /// Attached to mnuChartAreaSelectItemShowMDC, whose designer shortcut is Ctrl+M. When no
        /// one subscribes, the click or shortcut is ignored.
        /// </summary>
        private void mnuChartAreaSelectItemShowMDC_Click(object sender, EventArgs e)
        {
            if( UEventGanttChartAreaSelectItemShowMDC == null )
            {
                return;
            }

            UEventGanttChartAreaSelectItemShowMDC(sender, e);
        }

        private void mnuChartAreaSelectItemLogicDiagram_Click(object sender, EventArgs e)
        {
            if (UEventGanttChartAreaSelectItemLogicDiagram == null)
            {
                return;
            }

            UEventGanttChartAreaSelectItemLogicDiagram(sender, e);
        }

        /// <summary>
        /// Forwards the remove-selected item, whose designer shortcut is Ctrl+D.
        /// </summary>
        private void mnuChartAreaSelectedItemRemove_Click(object sender, EventArgs e)
        {
            if (UEventGanttChartAreaSelectedItemRemove == null)
            {
                return;
            }

            UEventGanttChartAreaSelectedItemRemove(sender, e);
        }

        /// <summary>
        /// Forwards the find item, whose designer shortcut is Ctrl+F.
        /// </summary>
        private void mnuChartAreaFindAddress_Click(object sender, EventArgs e)
        {
            if (UEventGanttChartAreaFindAddress == null)
            {
                return;
            }

            UEventGanttChartAreaFindAddress(sender, e);
        }

        /// <summary>
        /// Forwards the "delete all items" entry. This component asks for no confirmation, so any
        /// prompt must come from the subscriber.
        /// </summary>
        private void mnuChartAreaClearItem_Click(object sender, EventArgs e)
        {
            if (UEventGanttChartAreaClearItem == null)
            {
                return;
            }

            UEventGanttChartAreaClearItem(sender, e);
        }

        /// <summary>
        /// Forwards the insert item. Its text is set only in InitializeComponent, because
        /// SetTextLanguage does not assign it.
        /// </summary>
        private void mnuChartAreaInsertItem_Click(object sender, EventArgs e)
        {
            if (UEventGanttChartAreaInsertItem == null)
            {
                return;
            }

            UEventGanttChartAreaInsertItem(sender, e);
        }

        private void mnuExportActionTableInChart_Click(object sender, EventArgs e)
        {
            if (UEventGanttChartExportActionTableInChart == null)
            {
                return;
            }

            UEventGanttChartExportActionTableInChart(sender, e);
        }

        private void mnuSetStandardPonit_Click(object sender, EventArgs e)
        {
            if (UEventGanttChartSetStandardPoint == null)
            {
                return;
            }

            UEventGanttChartSetStandardPoint(sender, e);
        }

        #endregion
    }
}
