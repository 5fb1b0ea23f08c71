/*
 * Builds chart rows (CGanttItem) from logged PLC data, where each address maps timestamps to
 * nullable int samples. A logged address becomes a row of its raw samples. A tag contact is
 * derived instead: the samples of its start and end addresses are filtered, sorted and paired in
 * CreateTagLogData into records whose value is the elapsed seconds. Box-plot and histogram setup
 * pick between these two paths for each requested address and use a placeholder row when an
 * address is neither logged nor a known tag. The static Project must be assigned before
 * ExistMachineName is called, and the NotAddRow variants read the shared ViewModels.dicLogData
 * rather than a parameter.
 */
using log4net;
using Jalvatia.Common;
using Jalvatia.Fendaza;
using Jalvatia.PLC.DataModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Jalvatia.Utils
{
    public static class DataMart
    {
        /// <summary>
        /// Reads the Type, Scope, Address, DataType, Property and Comment columns of each row as
        /// strings and appends one ContactModel per row to mchModel, in table order. The Comment
        /// column is passed as the constructor's last argument. A null table returns with nothing
        /// added. A DBNull cell becomes an empty string, and mchModel itself is not null-checked.
        /// </summary>
        public static void CreateTotalContactList(DataTable dtCSVTable, MachineModel mchModel)
        {
            if (dtCSVTable == null)
                return;

            foreach (DataRow dr in dtCSVTable.Rows)
            {
                string type = dr["Type"].ToString();
                string scope = dr["Scope"].ToString();
                string address = dr["Address"].ToString();
                string dataType = dr["DataType"].ToString();
                string property = dr["Property"].ToString();
                string tagName = dr["Comment"].ToString();


                ContactModel model = new ContactModel(type, scope, address, dataType, property, tagName);
                mchModel.AddContactModel(model);
            }
        }

        public static bool ExistMachineName(string machineName)
        {
            // string.Equals here is an ordinal, case-sensitive match, and Project must already be
            // assigned or this throws NullReferenceException.
            return Project.MachineList.Exists(x => x.Name.Equals(machineName));
        }

        /// <summary>
        /// Shared project model read by ExistMachineName; it stays null until something assigns it.
        /// </summary>
        public static ProjectModel Project = null;

        public static List<string> RemoveReadyMachines = new List<string>();

        /// <summary>
        /// Walks the profile addresses in order. A logged address yields a raw-sample row, and with
        /// a machine model an unlogged tag contact yields a derived duration row. Any other address
        /// yields a placeholder row. With a null machineModel, unlogged addresses are skipped
        /// entirely. Example: profiles A, T and X, where only A is logged, T is a tag and X is
        /// neither, give three items, or one item when machineModel is null.
        /// </summary>
        public static List<CGanttItem> InitBoxPlotFromLogData(Dictionary<string,
                                                              Dictionary<DateTime, int?>> dicLogData,
                                                              BoxPlotProfileS boxPlotProfileS,
                                                              MachineModel machineModel)
        {
            // This control is only used as the factory for tag and placeholder rows and carries
            // the shared user-defined colors; raw rows are built on a separate control inside
            // MakeNormalGanttItemFromLogData.
            UCTimeChartControl ucLogicChart = new UCTimeChartControl();
            ucLogicChart.UserDefineColor = ViewModels.dicUserDefineColor;
            List<CGanttItem> lstItem = new List<CGanttItem>();

            List<string> lstCH = boxPlotProfileS.Profiles.Select(x => x.Address).ToList();
            foreach (string ch in lstCH)
            {
                if (dicLogData.ContainsKey(ch))
                {
                    CGanttItem ganttItem = MakeNormalGanttItemFromLogData(ch, dicLogData[ch], machineModel);
                    lstItem.Add(ganttItem);
                }
                else
                {
                    //Tag인지 확인
                    if (machineModel != null)
                    {
                        TagContactModel tagModel = machineModel.GetTagContactModelByName(ch);
                        if (tagModel != null)
                        {
                            CGanttItem ganttItem = MakeTagGanttItem(dicLogData, tagModel, ucLogicChart, machineModel);
                            lstItem.Add(ganttItem);
                        }
                        else
                        {
                            // Placeholder row: a single sample at DateTime.MinValue with a null
                            // value and -1 indexes, so the address still gets a row but shows no
                            // data.
                            CTag tag = new CTag();

                            List<CTimeLog> lstTime = new List<CTimeLog>();
                            CTimeLog time = new CTimeLog(ch);
                            time.Time = DateTime.MinValue;
                            time.Value = null;
                            time.PacketIndex = -1;
                            time.CycleIndex = -1;
                            time.Note = "";
                            time.Recipe = "";
                            lstTime.Add(time);
                            CTimeLogS timeLogs = new CTimeLogS(lstTime);

                            CGanttItem ganttItem = ucLogicChart.AddTagGanttItem(timeLogs, true, machineModel, tag);
                            lstItem.Add(ganttItem);
                        }
                    }
                }
            }

            return lstItem;
        }
        /// <summary>
        /// Makes the same three-way choice as InitBoxPlotFromLogData for the single TagName. When
        /// the name is unlogged and machineModel is null, it returns the blank CGanttItem created
        /// below instead of null.
        /// </summary>
        public static CGanttItem InitHistogramFromLogData(Dictionary<string,
                                                              Dictionary<DateTime, int?>> dicLogData,
                                                              HistogramProfileS histogramProfileS,
                                                              MachineModel machineModel)
        {
            UCTimeChartControl ucLogicChart = new UCTimeChartControl();
            ucLogicChart.UserDefineColor = ViewModels.dicUserDefineColor;
            CGanttItem ganttItem = new CGanttItem();
            string tagName = histogramProfileS.TagName;
            if (dicLogData.ContainsKey(tagName))
            {
                ganttItem = MakeNormalGanttItemFromLogData(tagName, dicLogData[tagName], machineModel);
            }
            else
            {
                //Tag인지 확인
                if (machineModel != null)
                {
                    TagContactModel tagModel = machineModel.GetTagContactModelByName(tagName);
                    if (tagModel != null)
                    {
                        ganttItem = MakeTagGanttItem(dicLogData, tagModel, ucLogicChart, machineModel);
                    }
                    else
                    {
                        CTag tag = new CTag();

                        List<CTimeLog> lstTime = new List<CTimeLog>();
                        CTimeLog time = new CTimeLog(tagName);
                        time.Time = DateTime.MinValue;
                        time.Value = null;
                        time.PacketIndex = -1;
                        time.CycleIndex = -1;
                        time.Note = "";
                        time.Recipe = "";
                        lstTime.Add(time);
                        CTimeLogS timeLogs = new CTimeLogS(lstTime);

                        ganttItem = ucLogicChart.AddTagGanttItem(timeLogs, true, machineModel, tag);
                    }
                }
            }
            return ganttItem;
        }

        /// <summary>
        /// Expects both arrays sorted by Time. For each start sample equal to startCondition, it
        /// scans the end samples from nextEndIndex and takes the first one equal to endCondition
        /// that lies strictly after the start. It emits a record at the start's time whose value is
        /// the gap in seconds. Example: starts at 0s, 10s and 20s and matching ends at 4s and 15s
        /// give (0s, 4) and (10s, 5).
        /// </summary>
        public static List<CTimeLog> CreateTagLogData(CTimeLog[] startTimeLogs, CTimeLog[] endTimeLogs, float? startCondition, float? endCondition, string tagName)
        {
            List<CTimeLog> result = new List<CTimeLog>();

            int nextEndIndex = 0;
            // The loop stops one short of the last start because each start needs startTimeLogs[i
            // + 1] as its upper bound, so the final start sample never produces a record.
            for (int i = 0; i < startTimeLogs.Length - 1; i++)
            {
                //start Cycle 이면 
                CTimeLog startTimeLog = startTimeLogs[i];
                // Samples not equal to startCondition open no interval, but they still act as the
                // bound for the start before them.
                if (startTimeLog.Value.Equals(startCondition))
                {
                    for (int j = nextEndIndex; j < endTimeLogs.Length; j++)
                    {
                        CTimeLog endTimeLog = endTimeLogs[j];

                        // An end later than the next start belongs to a later cycle, so this start
                        // gets no record. An end at exactly the next start's time is still
                        // accepted.
                        if (startTimeLogs[i + 1].Time < endTimeLog.Time)
                            break;

                        if (endTimeLog.Value.Equals(endCondition))
                        {
                            // A zero or negative gap is passed over without advancing
                            // nextEndIndex, so the scan moves on to later ends.
                            if (endTimeLog.Time.Subtract(startTimeLog.Time).TotalSeconds > 0)
                            {
                                CTimeLog timeLogData = new CTimeLog(tagName);
                                timeLogData.Time = startTimeLog.Time;
                                timeLogData.Value = (float)endTimeLog.Time.Subtract(startTimeLog.Time).TotalSeconds;
                                timeLogData.PacketIndex = -1;
                                timeLogData.CycleIndex = -1;
                                timeLogData.Note = "";
                                timeLogData.Recipe = "";
                                result.Add(timeLogData);
                                // Consuming the matched end prevents a later start from pairing
                                // with it again.
                                nextEndIndex = j + 1; //nextEndIndex 갱신
                                break;
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Turns each dictionary entry into a CTimeLog named "[CH.DV]" + address + "[1]", so
        /// address X1 gives "[CH.DV]X1[1]". Entries are taken in the dictionary's enumeration
        /// order. The row's Comment and Remark are copied from the machine's contact for the
        /// address when one exists, with carriage returns removed from the Remark.
        /// </summary>
        public static CGanttItem MakeNormalGanttItemFromLogData(string address, Dictionary<DateTime, int?> lstData, MachineModel machineModel)
        {
            UCTimeChartControl ucLogicChart = new UCTimeChartControl();
            ucLogicChart.UserDefineColor = ViewModels.dicUserDefineColor;
            List<CTimeLog> lstTimeLog = new List<CTimeLog>();
            string strTagName = "[CH.DV]" + address + "[1]";
            foreach (var keyValue in lstData)
            {
                CTimeLog timeLogData = new CTimeLog(strTagName);
                timeLogData.Time = keyValue.Key;
                timeLogData.Value = keyValue.Value;
                timeLogData.PacketIndex = -1;
                timeLogData.CycleIndex = -1;
                timeLogData.Note = "";
                timeLogData.Recipe = "";

                lstTimeLog.Add(timeLogData);
            }

            // An empty dictionary still gets one default log so the row has content.
            if (lstData.Count == 0)
            {
                CTimeLog timeLogData = new CTimeLog(strTagName);
                lstTimeLog.Add(timeLogData);
            }

            CTimeLogS timeLogs = new CTimeLogS(lstTimeLog);
            // The time range is only recomputed for more than two logs; with one or two it keeps
            // whatever CTimeLogS set up.
            if (timeLogs.Count > 2)
            {
                timeLogs.UpdateTimeRange();
            }

            CTag tag = new CTag();
            if (machineModel != null)
            {
                ContactModel contModel = machineModel.GetContactModel(address);
                if (contModel != null)
                {
                    tag.Comment = contModel.Comment;
                    tag.Remark = contModel.Remark.Replace("\r", "");
                }
            }
            CGanttItem ganttItem = ucLogicChart.AddGanttItem(timeLogs, true, machineModel, tag);
            // TimeLogs is set on the returned item because MakeTagGanttItem filters the raw
            // samples it reads from this property.
            ganttItem.TimeLogs = timeLogs;

            return ganttItem;
        }

        /// <summary>
        /// Does the same conversion as the overload above, but on the caller's control. Afterwards
        /// it clears its working list and disposes the CTag. An OutOfMemoryException makes it
        /// return null, so callers must handle a null item.
        /// </summary>
        public static CGanttItem MakeNormalGanttItemFromLogData(UCTimeChartControl ucLogicChart, string address, Dictionary<DateTime, int?> lstData, MachineModel machineModel)
        {
            try
            {
                List<CTimeLog> lstTimeLog = new List<CTimeLog>();
                string strTagName = "[CH.DV]" + address + "[1]";
                foreach (var keyValue in lstData)
                {
                    CTimeLog timeLogData = new CTimeLog(strTagName);
                    timeLogData.Time = keyValue.Key;
                    timeLogData.Value = keyValue.Value;
                    timeLogData.PacketIndex = -1;
                    timeLogData.CycleIndex = -1;
                    timeLogData.Note = "";
                    timeLogData.Recipe = "";

                    lstTimeLog.Add(timeLogData);
                }

                if (lstData.Count == 0)
                {
                    CTimeLog timeLogData = new CTimeLog(strTagName);
                    lstTimeLog.Add(timeLogData);
                }

                CTimeLogS timeLogs = new CTimeLogS(lstTimeLog);
                if (timeLogs.Count > 2)
                {
                    timeLogs.UpdateTimeRange();
                }

                CTag tag = new CTag();
                if (machineModel != null)
                {
                    ContactModel contModel = machineModel.GetContactModel(address);
                    if (contModel != null)
                    {
                        tag.Comment = contModel.Comment;
                        tag.Remark = contModel.Remark.Replace("\r", "");
                    }
                }
                CGanttItem ganttItem = ucLogicChart.AddGanttItem(timeLogs, true, machineModel, tag);
                ganttItem.TimeLogs = timeLogs;

                lstTimeLog.Clear();
                tag.Dispose();

                return ganttItem;
            }
            catch (OutOfMemoryException)
            {
                return null;
            }
        }

        /// <summary>
        /// Derives a tag row from the samples of the tag's start and end addresses. If either
        /// address is unlogged, or no start/end pair is found, it returns a row with one
        /// default-time log of value 1. Otherwise it builds raw rows for both addresses, keeps only
        /// samples equal to the condition or null, and sorts them by time. It then removes
        /// duplicates with Distinct before pairing them in CreateTagLogData.
        /// </summary>
        public static CGanttItem MakeTagGanttItem(Dictionary<string, Dictionary<DateTime, int?>> dicLogData, TagContactModel tagModel, UCTimeChartControl ucLogicChart, MachineModel machineModel)
        {
            string startTagName = tagModel.StartAddress;
            float? startCondition = (float)tagModel.StartCondition;
            string endTagName = tagModel.EndAddress;
            float? endCondition = (float)tagModel.EndCondition;

            if (!dicLogData.ContainsKey(startTagName))
            {
                List<CTimeLog> lstTimeLog = new List<CTimeLog>();
                CTimeLog timeLogData = new CTimeLog(tagModel.Address);
                timeLogData.Value = 1;
                lstTimeLog.Add(timeLogData);
                CTimeLogS timeLogs = new CTimeLogS(lstTimeLog);

                CTag tag = new CTag();
                tag.Remark = tagModel.Remark.Replace("\r", "");

                return ucLogicChart.AddTagGanttItem(timeLogs, true, machineModel, tag);
            }

            if (!dicLogData.ContainsKey(endTagName))
            {
                List<CTimeLog> lstTimeLog = new List<CTimeLog>();
                CTimeLog timeLogData = new CTimeLog(tagModel.Address);
                timeLogData.Value = 1;
                lstTimeLog.Add(timeLogData);
                CTimeLogS timeLogs = new CTimeLogS(lstTimeLog);

                CTag tag = new CTag();
                tag.Remark = tagModel.Remark.Replace("\r", "");

                return ucLogicChart.AddTagGanttItem(timeLogs, true, machineModel, tag);
            }

            Dictionary<DateTime, int?> lstStartTag = dicLogData[startTagName];
            // These intermediate rows are built on their own controls; only their TimeLogs are
            // read below.
            CGanttItem startLogicData = MakeNormalGanttItemFromLogData(startTagName, lstStartTag, machineModel);

            Dictionary<DateTime, int?> lstEndTag = dicLogData[endTagName];
            CGanttItem endLogicData = MakeNormalGanttItemFromLogData(endTagName, lstEndTag, machineModel);

            if (startLogicData == null || endLogicData == null)            
                return null;            

            // Null-valued samples are kept alongside matches, so in CreateTagLogData a null start
            // can still bound the search of the start before it.
            List<CTimeLog> lstStartTimeLog = startLogicData.TimeLogs.FindAll(x => x.Value.Equals(startCondition) || x.Value.Equals(null));
            List<CTimeLog> lstEndTimeLog = endLogicData.TimeLogs.FindAll(x => x.Value.Equals(endCondition) || x.Value.Equals(null));

            List<CTimeLog> lstTagData = CreateTagLogData(lstStartTimeLog.OrderBy(x => x.Time).Distinct().ToArray(), lstEndTimeLog.OrderBy(x => x.Time).Distinct().ToArray(), startCondition, endCondition, tagModel.Address);
            
            if (lstTagData.Count == 0)
            {
                CTimeLog timeLogData = new CTimeLog(tagModel.Address);
                timeLogData.Value = 1;
                lstTagData.Add(timeLogData);
                CTimeLogS timeLogs = new CTimeLogS(lstTagData);

                CTag tag = new CTag();
                tag.Remark = tagModel.Remark.Replace("\r", "");

                return ucLogicChart.AddTagGanttItem(timeLogs, true, machineModel, tag);
            }

            CTimeLogS newTimeLogs = new CTimeLogS(lstTagData);
            // Unlike raw rows, the derived row always has its time range recomputed, since this
            // branch has at least one record.
            newTimeLogs.UpdateTimeRange();

            CTag newTag = new CTag();
            newTag.Remark = tagModel.Remark.Replace("\r", "");

            CGanttItem newGanttItem = ucLogicChart.AddTagGanttItem(newTimeLogs, true, machineModel, newTag);

            return newGanttItem;
        }

        /// <summary>
        /// Performs the same conversion as the first MakeNormalGanttItemFromLogData overload;
        /// MakeTagGanttItemNotAddRow uses it for its intermediate start and end rows.
        /// </summary>
        public static CGanttItem MakeNormalGanttItemFromLogDataNotAddRow(string address, Dictionary<DateTime, int?> lstData, MachineModel machineModel)
        {
            UCTimeChartControl ucLogicChart = new UCTimeChartControl();
            ucLogicChart.UserDefineColor = ViewModels.dicUserDefineColor;
            List<CTimeLog> lstTimeLog = new List<CTimeLog>();
            string strTagName = "[CH.DV]" + address + "[1]";
            foreach (var keyValue in lstData)
            {
                CTimeLog timeLogData = new CTimeLog(strTagName);
                timeLogData.Time = keyValue.Key;
                timeLogData.Value = keyValue.Value;
                timeLogData.PacketIndex = -1;
                timeLogData.CycleIndex = -1;
                timeLogData.Note = "";
                timeLogData.Recipe = "";

                lstTimeLog.Add(timeLogData);
            }

            if (lstData.Count == 0)
            {
                CTimeLog timeLogData = new CTimeLog(strTagName);
                lstTimeLog.Add(timeLogData);
            }

            CTimeLogS timeLogs = new CTimeLogS(lstTimeLog);
            if (timeLogs.Count > 2)
            {
                timeLogs.UpdateTimeRange();
            }

            CTag tag = new CTag();
            if (machineModel != null)
            {
                ContactModel contModel = machineModel.GetContactModel(address);
                if (contModel != null)
                {
                    tag.Comment = contModel.Comment;
                    tag.Remark = contModel.Remark.Replace("\r", "");
                }
            }
            CGanttItem ganttItem = ucLogicChart.AddGanttItem(timeLogs, true, machineModel, tag);
            ganttItem.TimeLogs = timeLogs;

            return ganttItem;
        }

        /// <summary>
        /// Derives a tag row the same way as MakeTagGanttItem, but reads the shared
        /// ViewModels.dicLogData instead of a parameter. It builds every result row with
        /// AddTagGanttItemNotAddRow.
        /// </summary>
        public static CGanttItem MakeTagGanttItemNotAddRow(TagContactModel tagModel, UCTimeChartControl ucLogicChart, MachineModel machineModel)
        {
            string startTagName = tagModel.StartAddress;
            float? startCondition = (float)tagModel.StartCondition;
            string endTagName = tagModel.EndAddress;
            float? endCondition = (float)tagModel.EndCondition;

            if (!ViewModels.dicLogData.ContainsKey(startTagName))
            {
                List<CTimeLog> lstTimeLog = new List<CTimeLog>();
                CTimeLog timeLogData = new CTimeLog(tagModel.Address);
                timeLogData.Value = 1;
                lstTimeLog.Add(timeLogData);
                CTimeLogS timeLogs = new CTimeLogS(lstTimeLog);

                CTag tag = new CTag();
                tag.Remark = tagModel.Remark.Replace("\r", "");

                return ucLogicChart.AddTagGanttItemNotAddRow(timeLogs, true, machineModel, tag);
            }

            if (!ViewModels.dicLogData.ContainsKey(endTagName))
            {
                List<CTimeLog> lstTimeLog = new List<CTimeLog>();
                CTimeLog timeLogData = new CTimeLog(tagModel.Address);
                timeLogData.Value = 1;
                lstTimeLog.Add(timeLogData);
                CTimeLogS timeLogs = new CTimeLogS(lstTimeLog);

                CTag tag = new CTag();
                tag.Remark = tagModel.Remark.Replace("\r", "");

                return ucLogicChart.AddTagGanttItemNotAddRow(timeLogs, true, machineModel, tag);
            }

            Dictionary<DateTime, int?> lstStartTag = ViewModels.dicLogData[startTagName];
            CGanttItem startLogicData = MakeNormalGanttItemFromLogDataNotAddRow(startTagName, lstStartTag, machineModel);

            Dictionary<DateTime, int?> lstEndTag = ViewModels.dicLogData[endTagName];
            CGanttItem endLogicData = MakeNormalGanttItemFromLogDataNotAddRow(endTagName, lstEndTag, machineModel);

            if (startLogicData == null || endLogicData == null)
                return null;

            List<CTimeLog> lstStartTimeLog = startLogicData.TimeLogs.FindAll(x => x.Value.Equals(startCondition) || x.Value.Equals(null));
            List<CTimeLog> lstEndTimeLog = endLogicData.TimeLogs.FindAll(x => x.Value.Equals(endCondition) || x.Value.Equals(null));

            List<CTimeLog> lstTagData = CreateTagLogData(lstStartTimeLog.OrderBy(x => x.Time).Distinct().ToArray(), lstEndTimeLog.OrderBy(x => x.Time).Distinct().ToArray(), startCondition, endCondition, tagModel.Address);

            // This must run after CreateTagLogData, which has already copied the results into new
            // CTimeLog objects. Clearing and disposing the intermediate rows then leaves
            // lstTagData intact.
            startLogicData.TimeLogs.Clear();
            startLogicData.BarS.Clear();
            endLogicData.TimeLogs.Clear();
            endLogicData.BarS.Clear();

            startLogicData.Dispose();
            endLogicData.Dispose();

            // With no pairs found, a single default-time log of value 1 stands in, matching the
            // fallback used for unlogged start or end addresses.
            if (lstTagData.Count == 0)
            {
                CTimeLog timeLogData = new CTimeLog(tagModel.Address);
                timeLogData.Value = 1;
                lstTagData.Add(timeLogData);
                CTimeLogS timeLogs = new CTimeLogS(lstTagData);

                CTag tag = new CTag();
                tag.Remark = tagModel.Remark.Replace("\r", "");

                return ucLogicChart.AddTagGanttItemNotAddRow(timeLogs, true, machineModel, tag);
            }

            CTimeLogS newTimeLogs = new CTimeLogS(lstTagData);
            newTimeLogs.UpdateTimeRange();

            CTag newTag = new CTag();
            newTag.Remark = tagModel.Remark.Replace("\r", "");

            CGanttItem newGanttItem = ucLogicChart.AddTagGanttItemNotAddRow(newTimeLogs, true, machineModel, newTag);

            return newGanttItem;
        }
      
    }
}
