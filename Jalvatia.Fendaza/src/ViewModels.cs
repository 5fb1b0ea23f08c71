/*
 * Turns DataTable rows with Time, Key and Value columns into nested dictionaries that map a key
 * name to a time series of nullable integers. CreateViewModel4MultiChart returns a fresh
 * dictionary. CreateViewModel4TrendChart merges into the shared static dicLogData, and
 * CreateDicLogDataFromDataTable merges into a dictionary the caller passes in. The last two also
 * clear and dispose the table they read. The class also holds static state shared across the UI:
 * the log file selection, user-defined colors, Gantt profiles and per-log time indicators.
 * UpdateTimeIndicatorModel creates or overwrites those indicators through TimeIndicatorModel and
 * Indicators.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using Jalvatia.PLC.DataModel;
using System.Data;
using Jalvatia.Common;
using DevExpress.Data;
using System.Linq.Expressions;
using DevExpress.XtraGrid;
using DevExpress.XtraCharts;

namespace Jalvatia.Fendaza
{
    public class ViewModels
    {
        #region 로그 Combobox에 전달할 값들
        public static String LogFileName { get; set; }

        public static KeyValuePair<string, string> LastSelectedLogFileName { get; set; }

        /// <summary>
        /// Program reads the value of the entry returned by Last() in this dictionary as a culture
        /// name when it builds the license message.
        /// </summary>
        public static Dictionary<string, string> dicUserDefineColor = new Dictionary<string, string>();

        #endregion

        #region Multi Chart ModelView
        /// <summary>
        /// Each row's Time is first parsed in general form. Otherwise it is split at '.' into
        /// compact digits "yyyyMMddHHmmss" and a millisecond part. The milliseconds are read as an
        /// integer, so ".7" gives 7 ms and ".250" gives 250 ms, and values above 999 make the
        /// DateTime constructor throw. A fallback Time without '.' throws IndexOutOfRangeException
        /// at the [1] index.
        /// </summary>
        public static Dictionary<string, Dictionary<DateTime, int?>> CreateViewModel4MultiChart(DataTable dt)
        {
            Dictionary<string, Dictionary<DateTime, int?>> dicMultiViewChart = new Dictionary<string, Dictionary<DateTime, int?>>();

            foreach (DataRow row in dt.Rows)
            {
                DateTime dtTime;

                if (DateTime.TryParse(row["Time"].ToString(), out dtTime))
                {
                    dtTime = DateTime.Parse(row["Time"].ToString());
                }
                else
                {
                    string strTime1 = row["Time"].ToString().Split('.')[0];
                    string strTime2 = row["Time"].ToString().Split('.')[1];

                    int iYear = Convert.ToInt32(strTime1.Substring(0, 4));
                    int iMonth = Convert.ToInt32(strTime1.Substring(4, 2));
                    int iDay = Convert.ToInt32(strTime1.Substring(6, 2));
                    int iHour = Convert.ToInt32(strTime1.Substring(8, 2));
                    int iMin = Convert.ToInt32(strTime1.Substring(10, 2));
                    int iSec = Convert.ToInt32(strTime1.Substring(12, 2));
                    int iMillSec = Convert.ToInt32(strTime2);

                    dtTime = new DateTime(iYear, iMonth, iDay, iHour, iMin, iSec, iMillSec);
                }

                // Key is the text between the first ']' and the next '[', so "[A]Name[1]" gives
                // "Name". Trim is applied to the whole string, not to the extracted name, and a
                // Key with no ']' throws at the [1] index.
                string strKey = row["Key"].ToString().Trim().Split(']')[1].Split('[')[0];
                int iValue;
                int? iNullAbleValue;
                // A Value that is not an integer is stored as null, which keeps the timestamp as a
                // gap instead of dropping the row.
                if (int.TryParse(row["Value"].ToString().Trim(), out iValue))
                    iNullAbleValue = iValue;
                else
                    iNullAbleValue = null;
                // The first row for a key creates its inner dictionary. Later rows with the same
                // key and the same timestamp are ignored, so the earliest row's value wins.
                if (!dicMultiViewChart.ContainsKey(strKey)) // NotFound
                {
                    Dictionary<DateTime, int?> dic = new Dictionary<DateTime, int?>();
                    dic.Add(dtTime, iNullAbleValue);
                    dicMultiViewChart.Add(strKey, dic);
                }
                else
                {
                    Dictionary<DateTime, int?> dicTime = dicMultiViewChart[strKey];
                    if(!dicTime.ContainsKey(dtTime))
                    {
                        dicTime.Add(dtTime, iNullAbleValue);
                    }
                }
            }
            
            return dicMultiViewChart;
        }
        #endregion Multi Chart ModelView

        #region ViewModel Global Variable

        /// <summary>
        /// Filled by CreateViewModel4TrendChart and never cleared in this class, so successive
        /// calls accumulate into it.
        /// </summary>
        public static Dictionary<string, Dictionary<DateTime, int?>> dicLogData = new Dictionary<string, Dictionary<DateTime, int?>>();
        public static List<CGanttItem> lstGanttItems = new List<CGanttItem>();
        /// <summary>
        /// Keyed by log name, and maintained by UpdateTimeIndicatorModel.
        /// </summary>
        public static Dictionary<string, TimeIndicatorModel> dicTimeIndicators = new Dictionary<string, TimeIndicatorModel>();

        public static List<GanttSeqProfile> lstGanttSeqProfiles = new List<GanttSeqProfile>();
        public static List<SeriesSeqProfile> lstSrsSeqProfiles = new List<SeriesSeqProfile>();
        #endregion ViewModel Global Variable

        #region ViewModel For Chart
        /// <summary>
        /// Same conversion as CreateViewModel4MultiChart, but results are merged into the shared
        /// dicLogData. In the fallback path, rows whose compact time part is not exactly
        /// "yyyyMMddHHmmss" are skipped instead of throwing.
        /// </summary>
        public static void CreateViewModel4TrendChart(DataTable dt)
        {
            foreach (DataRow row in dt.Rows)
            {
                DateTime dtTime;

                if (DateTime.TryParse(row["Time"].ToString(), out dtTime))
                {
                    dtTime = DateTime.Parse(row["Time"].ToString());
                }
                else
                {
                    string strTime1 = row["Time"].ToString().Split('.')[0];
                    string strTime2 = row["Time"].ToString().Split('.')[1];
                    // In this path a time part not in the compact digit layout skips the row; otherwise
                    // the compact digits below are parsed.
                    if(DateTime.TryParseExact(strTime1, "yyyyMMddHHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out dtTime) == false)
                    {
                        continue;
                    }

                    // The value from TryParseExact has no milliseconds, so the time is rebuilt
                    // from the digits with the fraction added.
                    int iYear = Convert.ToInt32(strTime1.Substring(0, 4));
                    int iMonth = Convert.ToInt32(strTime1.Substring(4, 2));
                    int iDay = Convert.ToInt32(strTime1.Substring(6, 2));
                    int iHour = Convert.ToInt32(strTime1.Substring(8, 2));
                    int iMin = Convert.ToInt32(strTime1.Substring(10, 2));
                    int iSec = Convert.ToInt32(strTime1.Substring(12, 2));
                    int iMillSec = Convert.ToInt32(strTime2);

                    dtTime = new DateTime(iYear, iMonth, iDay, iHour, iMin, iSec, iMillSec);
                }

                string strKey = row["Key"].ToString().Trim().Split(']')[1].Split('[')[0];
                int iValue;
                int? iNullAbleValue;
                if (int.TryParse(row["Value"].ToString().Trim(), out iValue))
                    iNullAbleValue = iValue;
                else
                    iNullAbleValue = null;

                if (!dicLogData.ContainsKey(strKey)) // NotFound
                {
                    Dictionary<DateTime, int?> dic = new Dictionary<DateTime, int?>();
                    dic.Add(dtTime, iNullAbleValue);
                    dicLogData.Add(strKey, dic);
                }
                else
                {
                    Dictionary<DateTime, int?> dicTime = dicLogData[strKey];
                    if (!dicTime.ContainsKey(dtTime))
                    {
                        dicTime.Add(dtTime, iNullAbleValue);
                    }
                }
            }

            // The caller's table is emptied and disposed, so the caller must not use it after this
            // call.
            dt.Clear();
            dt.Dispose();

            return;

        }

        /// <summary>
        /// Merges into the caller's dictionary and returns that same instance. Unlike
        /// CreateViewModel4TrendChart, a malformed fallback time here throws from Substring or
        /// Convert instead of skipping the row.
        /// </summary>
        public static Dictionary<string, Dictionary<DateTime, int?>> CreateDicLogDataFromDataTable(DataTable dt, ref Dictionary<string, Dictionary<DateTime, int?>> newDicLogData)
        {
            foreach (DataRow row in dt.Rows)
            {
                DateTime dtTime;

                if (DateTime.TryParse(row["Time"].ToString(), out dtTime))
                {
                    dtTime = DateTime.Parse(row["Time"].ToString());
                }
                else
                {
                    string strTime1 = row["Time"].ToString().Split('.')[0];
                    string strTime2 = row["Time"].ToString().Split('.')[1];

                    int iYear = Convert.ToInt32(strTime1.Substring(0, 4));
                    int iMonth = Convert.ToInt32(strTime1.Substring(4, 2));
                    int iDay = Convert.ToInt32(strTime1.Substring(6, 2));
                    int iHour = Convert.ToInt32(strTime1.Substring(8, 2));
                    int iMin = Convert.ToInt32(strTime1.Substring(10, 2));
                    int iSec = Convert.ToInt32(strTime1.Substring(12, 2));
                    int iMillSec = Convert.ToInt32(strTime2);

                    dtTime = new DateTime(iYear, iMonth, iDay, iHour, iMin, iSec, iMillSec);
                }

                string strKey = row["Key"].ToString().Trim().Split(']')[1].Split('[')[0];
                int iValue;
                int? iNullAbleValue;
                if (int.TryParse(row["Value"].ToString().Trim(), out iValue))
                    iNullAbleValue = iValue;
                else
                    iNullAbleValue = null;

                if (!newDicLogData.ContainsKey(strKey)) // NotFound
                {
                    Dictionary<DateTime, int?> dic = new Dictionary<DateTime, int?>();
                    dic.Add(dtTime, iNullAbleValue);
                    newDicLogData.Add(strKey, dic);
                }
                else
                {
                    Dictionary<DateTime, int?> dicTime = newDicLogData[strKey];                   
                    if (!dicTime.ContainsKey(dtTime))
                    {
                        dicTime.Add(dtTime, iNullAbleValue);
                    }
                }
            }

            dt.Clear();
            dt.Dispose();

            return newDicLogData;

        }

        /// <summary>
        /// Handles three cases. An unknown log name gets a new model holding this indicator set. A
        /// known log with a new set index gets that set added. An existing set is overwritten and
        /// made visible again. This last branch is needed because AddIndicator ignores indexes it
        /// already has.
        /// </summary>
        public static void UpdateTimeIndicatorModel(string logName, int iTimeIndicatorSetIdx
            , string strIndicator1, string strIndicator2, string timeDistance)
        {
            if (!dicTimeIndicators.ContainsKey(logName))
            {
                TimeIndicatorModel tim = new TimeIndicatorModel(logName);
                tim.AddIndicator(iTimeIndicatorSetIdx
                    , strIndicator1, strIndicator2, timeDistance);

                dicTimeIndicators.Add(logName, tim);
            }
            else
            {
                TimeIndicatorModel iTim = dicTimeIndicators[logName];
                if (!iTim.dicIndicators.ContainsKey(iTimeIndicatorSetIdx))
                {
                    iTim.AddIndicator(iTimeIndicatorSetIdx
                        , strIndicator1, strIndicator2, timeDistance);
                }
                else
                {
                    Indicators ind = iTim.dicIndicators[iTimeIndicatorSetIdx];
                    ind.IsVisible = true;
                    ind.Indicator1 = strIndicator1;
                    ind.Indicator2 = strIndicator2;
                    ind.TimeDistance = timeDistance;
                }
            }
        }
        #endregion ViewModel For Chart
    }

    public class TimeIndicatorModel
    {
        public string LogName { get; set; }

        /// <summary>
        /// Sorted by set index, so enumeration yields sets in ascending index order.
        /// </summary>
        public SortedDictionary<int, Indicators> dicIndicators;

        public TimeIndicatorModel(string logName)
        {
            LogName = logName;
            dicIndicators = new SortedDictionary<int, Indicators>();
        }

        /// <summary>
        /// A set index that already exists is ignored silently, and every newly added set starts
        /// visible.
        /// </summary>
        public void AddIndicator(int iTimeIndicatorSetIdx
            , string strIndicator1, string strIndicator2, string timeDistance)
        {
            if (!dicIndicators.ContainsKey(iTimeIndicatorSetIdx))
            {
                Indicators ind = new Indicators(true, iTimeIndicatorSetIdx
                    , strIndicator1, strIndicator2, timeDistance);

                dicIndicators.Add(iTimeIndicatorSetIdx, ind);
            }
        }
    }

    /// <summary>
    /// One indicator set: its index, two indicator strings, a time distance string and a visibility
    /// flag that UpdateTimeIndicatorModel resets to true.
    /// </summary>
    public class Indicators
    {
        public bool IsVisible { get; set; }
        public int SetID { get; set; }
        public string Indicator1 { get; set; }
        public string Indicator2 { get; set; }
        public string TimeDistance { get; set; }

        public Indicators(bool isVisible, int iTimeIndicatorSetIdx, string strIndicator1, string strIndicator2, string timeDistance)
        {
            IsVisible = isVisible;
            SetID = iTimeIndicatorSetIdx;
            Indicator1 = strIndicator1;
            Indicator2 = strIndicator2;
            TimeDistance = timeDistance;

        }
    }
}
