/*
 * Writes log rows to a CSV file through one StreamWriter per adapter. InitDataAdapter builds a
 * time-stamped file name in the given folder, then either reopens an existing file for appending
 * or creates a new one with a Time,Key,Value header. SaveContactLog appends one line per
 * LogSaveModel and flushes. CloseDataAdapter adds a row per contact, writes the batch and closes
 * the file. CurrentCount holds the rows saved and is reset to 0 only when a new file is created;
 * IsOverMaxDataCount checks it against the cap set in the constructor.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Jalvatia.PLC.DataModel;

namespace Jalvatia.Common
{
    public class SWDataAdapter : BaseDataAdapter
    {
        /// <summary>
        /// Null when no file is open; IsAvailable, SaveContactLog and CloseDataAdapter each check
        /// this before using it.
        /// </summary>
        private StreamWriter m_Writer;
        public SWDataAdapter(LOG_ADAPTER_TYPE adapterType) : base(adapterType)
        {
            // Row cap per file. The header is not counted, because CurrentCount is 0 after
            // CreateDataAdapter and only SaveContactLog adds to it.
            this.MaxCount = 1048575;
        }

        public override bool IsAvailable()
        {
            if(m_Writer == null || m_Writer.BaseStream == null || m_Writer.BaseStream.CanWrite == false)
            {
                return false;
            }
            return true;
        }

        public override bool IsOverMaxDataCount(int newLogCount)
        {
            // With CurrentCount 1048570, a batch of 5 gives exactly 1048575 and passes, while a
            // batch of 10 gives 1048580 and reports true.
            return this.CurrentCount + newLogCount > this.MaxCount;
        }

        public override void CloseDataAdapter(MachineModel mchModel, List<LogSaveModel> lstLogs, bool isBatch)
        {
            // Without an open writer the call returns at once, writing nothing and leaving lstLogs
            // untouched.
            if (m_Writer != null)
            {
                var timeStr = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
                // isBatch adds a row for every contact from Convert2ContactList(null); otherwise
                // only for the contacts GetContactList returns for CONTACT_STATE.ON. The rows are
                // appended to the caller's lstLogs, so that list grows.
                if(isBatch)
                {
                    foreach(var model in mchModel.Convert2ContactList(null))
                    {
                        // Builds the same "[CH.DV]"+address+"[1]" key form that
                        // CTimeLogS.GetLSSTagTimeLogS matches.
                        lstLogs.Add(new LogSaveModel(timeStr, "[CH.DV]" + model.Address + "[1]", "NULL", "-1", "-1"));
                    }
                }  
                else
                {
                    foreach (var model in mchModel.GetContactList(CONTACT_STATE.ON).Values.ToList())
                    {
                        lstLogs.Add(new LogSaveModel(timeStr, "[CH.DV]" + model.Address + "[1]", "NULL", "-1", "-1"));
                    }
                }    
                // Saved before Close so the added rows reach the file, and CurrentCount includes
                // them.
                SaveContactLog(mchModel.GUID, lstLogs);

                m_Writer.Close();
                // Clearing the field makes IsAvailable false, so a later InitDataAdapter or
                // LoadDataAdaper opens a new writer.
                m_Writer = null;
                GC.Collect();
            }
        }

        public override void CreateDataAdapter(string mchGuid, string path)
        {
            // Creates or overwrites the file. The header goes into the writer's buffer and reaches
            // disk with the next Flush in SaveContactLog or when the writer closes.
            m_Writer = new StreamWriter(path);
            StringBuilder strBuilder = new StringBuilder();
            strBuilder.Append("Time,Key,Value");
            strBuilder.Append("\n");
            m_Writer.Write(strBuilder);
            strBuilder.Clear();
        }

        public override void InitDataAdapter(string mchName, string mchGuid, string path, DateTime startDate, bool isBlock = false)
        {
            try 
            {
                string startTimeStr = startDate.ToString("yyyy-MM-dd_HH_mm_ss");
                string fileName = "log_" + startTimeStr + ".csv";
                // The name is "log_" plus startDate in yyyy-MM-dd_HH_mm_ss plus ".csv", with a
                // "[block]" prefix when isBlock is set. The same start time and flag always give
                // the same path, so a later call can reopen the same file.
                fileName = isBlock ? Path.Combine(path, "[block]" + fileName) : Path.Combine(path, fileName);
                DirectoryUtil.NotExistCreate(path);

                // A file that CSVUtil.CheckLogFile accepts is reopened for appending and
                // CurrentCount keeps its value; otherwise the count restarts at 0 with a new file
                // and header.
                if (CSVUtil.CheckLogFile(fileName))
                {
                    LoadDataAdaper(mchGuid, fileName);
                }
                else
                { 
                    this.CurrentCount = 0;
                    CreateDataAdapter(mchGuid, fileName);
                } 
            }
            catch (Exception ex)
            {
                // Failures are reported to ExceptionManager with the class, method and machine
                // name and are not rethrown; callers can check IsAvailable afterwards.
                string className = MethodBase.GetCurrentMethod()?.DeclaringType?.Name;
                string methodName = MethodBase.GetCurrentMethod().Name;
                ExceptionManager.Instance.Add(className, methodName, mchName, ex, true);
            }
        }

        public override void LoadDataAdaper(string mchGuid, string path)
        {
            // A writer that is still usable is kept, even if it was opened on a different path.
            if (IsAvailable() == false)
            {
                m_Writer = new StreamWriter(path, true);
            }
        }

        public override void SaveContactLog(string mchGuid, List<LogSaveModel> lstLogs)
        {
            // Locks the list itself, so other code that locks the same list cannot change it while
            // rows are built and counted.
            lock (lstLogs)
            {
                StringBuilder strBuilder = new StringBuilder();
                foreach(var model in lstLogs)
                {
                    strBuilder.Append(model.Time);
                    strBuilder.Append(",");
                    strBuilder.Append(model.Key);
                    strBuilder.Append(",");
                    strBuilder.Append(model.Value);
                    strBuilder.Append("\n");
                }

                if (m_Writer != null)
                {
                    m_Writer.Write(strBuilder);
                    // Flushed after every batch so the rows are handed to the file before the call
                    // returns, not left in the writer's buffer.
                    m_Writer.Flush();
                }
                this.CurrentCount += lstLogs.Count;
            }
        }
    }
}
