/*
 * Describes one arrow between two Gantt bars: the two bars, which point of each the arrow attaches
 * to, and how the line and its two ends are drawn. All members are plain get/set pairs with no
 * checks, so any combination, including null bars, is accepted.
 */
using System;
using System.Drawing;

namespace Jalvatia.Fendaza
{
    /// <summary>
    /// An arrow between two bars, leaving BarFrom at PointTypeFrom and entering BarTo at
    /// PointTypeTo. BarTo stays null while the link is still being dragged.
    /// </summary>
    public class CGanttLink
    {
        #region Fields

        /// <summary>
        /// Both bars start null, and the parameterless constructor leaves them so. Callers must
        /// assign them before the link can connect anything.
        /// </summary>
        protected CGanttBar m_cBarFrom = null;
        protected CGanttBar m_cBarTo = null;
        /// <summary>
        /// By default the arrow leaves the End point of the source bar and enters the Start point
        /// of the target bar.
        /// </summary>
        protected EMGanttLinkPointType m_emPointTypeFrom = EMGanttLinkPointType.End;
        protected EMGanttLinkPointType m_emPointTypeTo = EMGanttLinkPointType.Start;
        protected Color m_color = Color.Black;
        protected EMGanttLinkLineType m_emLineType = EMGanttLinkLineType.Solid;
        /// <summary>
        /// By default the source end is drawn round and the target end as an arrow head, matching
        /// the From-to-To direction.
        /// </summary>
        protected EMGanttLinkCapType m_emCapTypeFrom = EMGanttLinkCapType.Round;
        protected EMGanttLinkCapType m_emCapTypeTo = EMGanttLinkCapType.Arrow;
        /// <summary>
        /// Not read anywhere in the class; it holds whatever object the caller attaches to the
        /// link.
        /// </summary>
        protected object m_oData = null;

        #endregion

        #region Constructors

        public CGanttLink()
        {
        }

        #endregion

        #region Variables

        /// <summary>
        /// Setters store the value as given, without checking that it differs from BarTo.
        /// </summary>
        public CGanttBar BarFrom
        {
            get { return m_cBarFrom; }
            set { m_cBarFrom = value; }
        }

        public CGanttBar BarTo
        {
            get { return m_cBarTo; }
            set { m_cBarTo = value; }
        }

        public EMGanttLinkPointType PointTypeFrom
        {
            get { return m_emPointTypeFrom; }
            set { m_emPointTypeFrom = value; }
        }

        public EMGanttLinkPointType PointTypeTo
        {
            get { return m_emPointTypeTo; }
            set { m_emPointTypeTo = value; }
        }

        public Color Color
        {
            get { return m_color; }
            set { m_color = value; }
        }

        public EMGanttLinkLineType LineType
        {
            get { return m_emLineType; }
            set { m_emLineType = value; }
        }

        public EMGanttLinkCapType CapTypeFrom
        {
            get { return m_emCapTypeFrom; }
            set { m_emCapTypeFrom = value; }
        }

        public EMGanttLinkCapType CapTypeTo
        {
            get { return m_emCapTypeTo; }
            set { m_emCapTypeTo = value; }
        }

        public object Data
        {
            get { return m_oData; }
            set { m_oData = value; }
        }

        #endregion
    }
}
