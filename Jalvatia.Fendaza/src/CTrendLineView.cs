/*
 * Holds the display settings for each trend line on a DevExpress chart, and groups them into named
 * lists that can be copied. Each entry keeps plain values (name, comment, key, color, check state,
 * line and panel type, constant value) next to references to the chart objects that draw it.
 * Copying an entry or a list duplicates the plain values, but the copy points at the same chart
 * objects as the source.
 */
using DevExpress.XtraCharts;
using Jalvatia.PLC.Collector;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Jalvatia.Fendaza
{
    // Key, Name, isChecked, color 등을 보유
    public class CTrendLineView : ICloneable
    {
        private string m_sName = string.Empty;
        private string m_sComment = string.Empty;
        private string m_sKey = string.Empty;
        /// <summary>
        /// A new entry draws in blue until Color is set.
        /// </summary>
        private Color m_color = Color.Blue;
        private bool m_bIsCheck;
        /// <summary>
        /// The chart-object fields stay null until a caller assigns them, so code that reads them
        /// must allow for null.
        /// </summary>
        private DevExpress.XtraCharts.Series m_ser;
        private DevExpress.XtraCharts.ConstantLine m_const;
        /// <summary>
        /// Kept apart from the ConstantLine object, so a value can be stored before any line
        /// exists.
        /// </summary>
        private double m_dConstValue;
        private EMTrendLineType m_emLineType;
        private EMTrendLinePanelType m_emPanelType;
        private XYDiagramPane m_xyPane;
        private SecondaryAxisY m_AxisYSecondary;


        public bool IsChecked
        {
            get { return m_bIsCheck; }
            set { m_bIsCheck = value; }
        }

        public string Name
        {
            get { return m_sName; }
            set { m_sName = value; }
        }

        public string Comment
        {
            get { return m_sComment; }
            set { m_sComment = value; }
        }

        public Color Color
        {
            get { return m_color; }
            set { m_color = value; }
        }

        public string Key
        {
            get { return m_sKey; }
            set { m_sKey = value; }
        }

        public DevExpress.XtraCharts.Series Series
        {
            get { return m_ser; }
            set { m_ser = value; }
        }

        public DevExpress.XtraCharts.ConstantLine ConstantLine
        {
            get { return m_const; }
            set { m_const = value; }
        }

        public double ConstantLineValue
        {
            get { return m_dConstValue; }
            set { m_dConstValue = value; }
        }

        public EMTrendLineType LineType
        {
            get { return m_emLineType; }
            set { m_emLineType = value; }
        }

        public EMTrendLinePanelType PanelType
        {
            get { return m_emPanelType; }
            set { m_emPanelType = value; }
        }

        public XYDiagramPane AdditionalXYPanel
        {
            get { return m_xyPane; }
            set { m_xyPane = value; }
        }

        public SecondaryAxisY SecondaryAxisY
        {
            get { return m_AxisYSecondary; }
            set { m_AxisYSecondary = value; }
        }


        /// <summary>
        /// Value fields and Color are copied; Series, ConstantLine, AdditionalXYPanel and
        /// SecondaryAxisY are reference assignments, so changing one of those objects through the
        /// clone also changes it for the source.
        /// </summary>
        public object Clone()
        {
            return new CTrendLineView()
            {
                IsChecked = this.IsChecked,
                Name = this.Name,
                Comment = this.Comment,
                Color = this.Color,
                Key = this.Key,
                Series = this.Series,
                ConstantLine = this.ConstantLine,
                ConstantLineValue = this.ConstantLineValue,
                LineType = this.LineType,
                PanelType = this.PanelType,
                AdditionalXYPanel = this.AdditionalXYPanel,
                SecondaryAxisY = this.SecondaryAxisY,
            };
        }
    }


    /// <summary>
    /// A named list of trend-line entries.
    /// </summary>
    public class CTrendLineViewS : List<CTrendLineView>, ICloneable
    {
        string m_sName = string.Empty;

        public string Name
        {
            get { return m_sName; }
            set { m_sName = value; }
        }

        public object Clone()
        {
            CTrendLineViewS newViews = null;

            if (this != null)
            {
                newViews = new CTrendLineViewS();
                foreach (CTrendLineView view in this)
                {
                    // Clone returns object, so the result is cast back. A null element in the list
                    // would throw NullReferenceException here.
                    newViews.Add((CTrendLineView)view.Clone());
                }
            }

            // The list name is copied after the items, so the copy ends up with the same name as
            // the source.
            newViews.Name = this.m_sName;

            return newViews;
        }
    }
}
