/*
 * Turns PLC instruction-list exports and device comment files into a contact list and a logic tree
 * per machine, and writes and reloads both as CSV files next to the comment file.
 * InitLSAddressParsingUtils or InitMitsubishiAddressParsingUtils has to run first, because every
 * parser types devices through the static table they fill. LoadContactListFromFiles picks a route,
 * reads labels, walks the IL rows to expand each operand into single addresses, then lays comment
 * rows over those addresses. During the walk, static fields carry the current rung conditions,
 * stack snapshots and jump lines between helpers, and AddLogicTree maps each destination address
 * to the addresses that feed it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using Jalvatia.PLC.DataModel;

namespace Jalvatia.Common
{
    /// <summary>
    /// CSV Util입니다.
    /// </summary>

    public static class CSVUtil
    {
        /// <summary>
        /// LS IL 파일 Parsing에 사용하는 Util을 Init합니다.
        /// </summary>
        public static void InitLSAddressParsingUtils()
        {
            // Both Init methods write the same static table and list, so the one called last
            // decides how every later parse classifies devices. LoadCsvILFile compares the value
            // only with "BIT", so the "BIT/WORD" entries for C and T take its word path and are
            // not expanded into bit addresses.
            addressInfo.Clear();
            addressInfo.Add("ZR", "WORD");
            addressInfo.Add("D", "WORD");
            addressInfo.Add("N", "WORD");
            addressInfo.Add("R", "WORD");
            addressInfo.Add("Z", "WORD");
            addressInfo.Add("C", "BIT/WORD");
            addressInfo.Add("T", "BIT/WORD");
            addressInfo.Add("P", "BIT");
            addressInfo.Add("M", "BIT");
            addressInfo.Add("K", "BIT");
            addressInfo.Add("F", "BIT");
            addressInfo.Add("S", "BIT");
            addressInfo.Add("L", "BIT");
            addressInfo.Add("U", "BIT");

            // LoadCsvILFile matches a command against this list exactly; a listed command has each
            // operand recorded as written, with no word or bit widening.
            singleBitCmdList.Clear();
            singleBitCmdList.Add("LOAD");
            singleBitCmdList.Add("LOADP");
            singleBitCmdList.Add("LOADN");
            singleBitCmdList.Add("AND");
            singleBitCmdList.Add("ANDP");
            singleBitCmdList.Add("ANDN");
            singleBitCmdList.Add("OR");
            singleBitCmdList.Add("ORP");
            singleBitCmdList.Add("ORN");
            singleBitCmdList.Add("OUT");
            singleBitCmdList.Add("OUTP");
            singleBitCmdList.Add("SET");
            singleBitCmdList.Add("RST");
            singleBitCmdList.Add("BRST");
            singleBitCmdList.Add("BRSTP");
            singleBitCmdList.Add("FF");
            singleBitCmdList.Add("BSFT");
            singleBitCmdList.Add("BSFTP");
            singleBitCmdList.Add("CTUD");
            singleBitCmdList.Add("MOV4");
            singleBitCmdList.Add("MOV8");
        }

        /// <summary>
        /// Fills the same static table for LoadCsvMitsubishiILFile and
        /// LoadCsvMitsubishiCommentFile, and has to run before them because they type devices here.
        /// Two-letter prefixes such as SM, ZR or SW sit beside one-letter ones because
        /// SetContactList and the comment loader try the first two characters before the first one,
        /// so "ZR100" resolves to ZR and "D100" falls through to D.
        /// </summary>
        public static void InitMitsubishiAddressParsingUtils()
        {
            addressInfo.Clear();
            addressInfo.Add("M", "BIT");
            addressInfo.Add("L", "BIT");
            addressInfo.Add("B", "BIT");
            addressInfo.Add("SM", "BIT");
            addressInfo.Add("SB", "BIT");
            addressInfo.Add("F", "BIT");
            addressInfo.Add("X", "BIT");
            addressInfo.Add("Y", "BIT");
            addressInfo.Add("W", "WORD");
            addressInfo.Add("D", "WORD");
            addressInfo.Add("T", "WORD");
            addressInfo.Add("C", "WORD");
            addressInfo.Add("R", "WORD");
            addressInfo.Add("Z", "WORD");
            addressInfo.Add("ST", "WORD");
            addressInfo.Add("SW", "WORD");
            addressInfo.Add("ZR", "WORD");

            singleBitCmdList.Clear();
            singleBitCmdList.Add("LD");
            singleBitCmdList.Add("LDI");
            singleBitCmdList.Add("AND");
            singleBitCmdList.Add("ANI");
            singleBitCmdList.Add("OR");
            singleBitCmdList.Add("ORI");
            singleBitCmdList.Add("LDP");
            singleBitCmdList.Add("LDF");
            singleBitCmdList.Add("ANDP");
            singleBitCmdList.Add("ANDF");
            singleBitCmdList.Add("ORP");
            singleBitCmdList.Add("ORF");
            singleBitCmdList.Add("ANB");
            singleBitCmdList.Add("ORB");
            singleBitCmdList.Add("MPS");
            singleBitCmdList.Add("MRD");
            singleBitCmdList.Add("MPP");
            singleBitCmdList.Add("INV");
            singleBitCmdList.Add("MEP");
            singleBitCmdList.Add("MEF");
            singleBitCmdList.Add("EGP");
            singleBitCmdList.Add("EGF");
            singleBitCmdList.Add("OUT");
            singleBitCmdList.Add("SET");
            singleBitCmdList.Add("RST");
            singleBitCmdList.Add("MCR");
            singleBitCmdList.Add("FEND");
            singleBitCmdList.Add("END");
            singleBitCmdList.Add("STOP");
            singleBitCmdList.Add("NOP");
            singleBitCmdList.Add("NOPLF");
            singleBitCmdList.Add("PAGE");
        }

        /// <summary>
        /// Writes mchModel.LogicTree to &lt;comment file name&gt;_LogicTree.csv in the comment
        /// file's folder, after a one-line header that LoadLogicTree skips. Each row is the
        /// destination address followed by the addresses that feed it, for example key "Y0" with
        /// ["X0", "X1"] gives "Y0,X0,X1". A null or empty tree returns before the file is opened,
        /// so an older file at that path is left as it was.
        /// </summary>
        public static void MakeLogicTreeFile(MachineModel mchModel)
        {
            Dictionary<string, List<string>> tree = mchModel.LogicTree;

            if (tree is null || tree.Count == 0) return;

            // Encoding.Default is the system ANSI code page, so the file only reads back correctly
            // on a machine with the same code page; LoadLogicTree reads with the same encoding.
            StreamWriter logicTreeSw = new StreamWriter(MakeLogicTreePath(mchModel.PathComment), false, Encoding.Default);
            StringBuilder logicTreeStringBuilder = new StringBuilder();

            logicTreeStringBuilder.Append("LogicTree List");
            logicTreeStringBuilder.Append("\n");
            foreach (var keyValPair in tree)
            {
                logicTreeStringBuilder.Append(keyValPair.Key);
                logicTreeStringBuilder.Append(",");

                for (int i = 0; i < keyValPair.Value.Count; i++)
                {
                    // Values are trimmed on the way out and nothing is quoted, so the row format
                    // relies on addresses holding no commas.
                    logicTreeStringBuilder.Append(keyValPair.Value[i].Trim());

                    // The last value gets no trailing comma, so reading a non-empty list back does
                    // not produce an extra empty entry.
                    if (i == keyValPair.Value.Count - 1) continue;
                    logicTreeStringBuilder.Append(",");
                }

                // Rows end with a bare \n, the only separator LoadLogicTree splits on.
                logicTreeStringBuilder.Append("\n");
            }
            logicTreeSw.Write(logicTreeStringBuilder);
            logicTreeSw.Flush();
            logicTreeSw.Close();
            logicTreeStringBuilder.Clear();
        }

        /// <summary>
        /// Builds the contact list from the machine's IL and comment files
        /// (LoadContactListFromFiles also stores it on the model) and writes it to &lt;comment file
        /// name&gt;_TotalContact.csv next to the comment file. The sorted dictionary is copied into
        /// a plain Dictionary to match SaveTotalContactListFile's parameter type.
        /// </summary>
        public static void MakeTotalContactListFile(MachineModel mchModel)
        {
            SortedDictionary<string, ContactModel> dicContacts = LoadContactListFromFiles(mchModel);
            string forSaveCSVPath = MakeTotalContactPath(mchModel.PathComment);

            SaveTotalContactListFile(dicContacts.ToDictionary(kv => kv.Key, kv => kv.Value), forSaveCSVPath);
        }

        /// <summary>
        /// Writes one row per contact under an eight-column header, overwriting csvPath. Fields are
        /// appended as they are, without quoting, so a comment containing a comma adds columns to
        /// its row; LoadTotalContactList reads this file back by splitting on commas and asks only
        /// for at least eight fields. The contact's Label is not among the columns. A null or empty
        /// dictionary writes nothing and leaves any existing file.
        /// </summary>
        public static void SaveTotalContactListFile(Dictionary<string, ContactModel> dicContacts, String csvPath)
        {
            if (dicContacts is null || dicContacts.Count == 0) return;

            StreamWriter logOUTStreameWriter = new StreamWriter(csvPath, false, Encoding.Default);
            StringBuilder csvStringBuilder = new StringBuilder();

            // Set Header
            csvStringBuilder.Append("Type,Scope,Kind,Address,DataType,Property,Comment,Remark");
            csvStringBuilder.Append("\n");
            foreach (ContactModel tempModel in dicContacts.Values)
            {
                csvStringBuilder.Append(tempModel.Type);
                csvStringBuilder.Append(",");
                csvStringBuilder.Append(tempModel.Scope);
                csvStringBuilder.Append(",");
                csvStringBuilder.Append(tempModel.Kind.ToString());
                csvStringBuilder.Append(",");
                csvStringBuilder.Append(tempModel.Address);
                csvStringBuilder.Append(",");
                csvStringBuilder.Append(tempModel.DataType);
                csvStringBuilder.Append(",");
                csvStringBuilder.Append(tempModel.Property);
                csvStringBuilder.Append(",");
                csvStringBuilder.Append(tempModel.Comment);
                csvStringBuilder.Append(",");
                csvStringBuilder.Append(tempModel.Remark);
                csvStringBuilder.Append("\n");
            }

            logOUTStreameWriter.Write(csvStringBuilder);
            logOUTStreameWriter.Flush();
            logOUTStreameWriter.Close();
            csvStringBuilder.Clear();
        }

        /// <summary>
        /// Example: "dir/Plant.csv" gives "dir/Plant_TotalContact.csv", with the comment file's
        /// extension replaced. MakeLogicTreePath builds its name the same way with
        /// "_LogicTree.csv", so both generated files sit in the comment file's folder.
        /// </summary>
        public static string MakeTotalContactPath(string commentPath)
        {
            string totalContactFileName = Path.GetFileNameWithoutExtension(commentPath) + "_TotalContact.csv";
            return Path.Combine(Path.GetDirectoryName(commentPath), totalContactFileName);
        }

        public static string MakeLogicTreePath(string commentPath)
        {
            string logicTreeFileName = Path.GetFileNameWithoutExtension(commentPath) + "_LogicTree.csv";
            return Path.Combine(Path.GetDirectoryName(commentPath), logicTreeFileName);
        }

        /// <summary>
        /// Returns false for a missing path and also for a path naming a directory, since
        /// FileInfo.Exists reports files only.
        /// </summary>
        public static Boolean CheckLogFile(string filePath)
        {
            var fileInfo = new FileInfo(filePath);
    
            return fileInfo.Exists;
        }
        /// <summary>
        /// Applies one row of eight fields, laid out as Type, Scope, Label, Address, DataType,
        /// Property, Comment, Remark, to dicContacts. Address mode adds a contact keyed by address
        /// and keeps the first one seen; Label mode adds one keyed by a non-empty label; Comment
        /// mode only fills fields on a contact whose address is already present, so comment rows
        /// for addresses no IL line used are dropped. An index error from a short row is caught and
        /// logged below.
        /// </summary>
        private static void AddContactModel(ref SortedDictionary<string, ContactModel> dicContacts, String[] arrData, AddContactMode mode)
        {
            try
            {
                string label = arrData[2];
                string address = arrData[3];

                switch (mode)
                {
                    case AddContactMode.Address:
                        {
                            if (!dicContacts.ContainsKey(address))
                            {
                                // The label at index 2 is not passed here; an address-keyed
                                // contact gets its label only through a later Comment pass.
                                ContactModel tempModel = new ContactModel(arrData[0], arrData[1], arrData[3], arrData[4], arrData[5], arrData[6], arrData[7]);
                                dicContacts.Add(tempModel.Address, tempModel);
                            }
                        }
                        break;

                    case AddContactMode.Label:
                        {
                            if (!dicContacts.ContainsKey(label) && !string.IsNullOrEmpty(label))
                            {
                                ContactModel tempModel = new ContactModel(arrData[0], arrData[1], arrData[3], arrData[4], arrData[5], arrData[6], arrData[7], label);
                                dicContacts.Add(tempModel.Label, tempModel);
                            }
                        }
                        break;

                    case AddContactMode.Comment:
                        {
                            // Matching is by exact key, so the comment file's address text has to
                            // be written the way the IL parser produced it;
                            // LoadCsvMitsubishiCommentFile normalizes hex-numbered devices to the
                            // form SetLogicTree records.
                            if (dicContacts.ContainsKey(address))
                            {
                                var tempContact = dicContacts[address];
                                tempContact.Type = arrData[0];
                                tempContact.Scope = arrData[1];
                                tempContact.Label = arrData[2];
                                tempContact.DataType = arrData[4];
                                tempContact.Property = arrData[5];
                                tempContact.Comment = arrData[6];
				                // Address and Kind are not touched, so the dictionary key and the
				                // contact's Address stay equal.
				                tempContact.Remark = arrData[7];
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                string serviceClassName = MethodBase.GetCurrentMethod()?.DeclaringType?.Name;
                string methodName = MethodBase.GetCurrentMethod().Name;
                ExceptionManager.Instance.Add(serviceClassName, methodName, nameof(LoadTotalContactList), "Unexpected exception : " + ex.ToString());
            }
        }

        /// <summary>
        /// Runs three passes whose order matters: labels are read first so LoadCsvILFile can swap
        /// labels for addresses, the IL pass then creates one contact per address it finds, and the
        /// comment pass fills Type, Comment, Remark and the rest onto those contacts; comment rows
        /// read before the IL pass would find nothing to update. Labels go to their own dictionary
        /// and never become contacts. The PathLadder test comes first, so it selects LoadCsvILFile
        /// whatever Maker says; when neither test matches, the model receives an empty contact
        /// list.
        /// </summary>
        private static SortedDictionary<string, ContactModel> LoadContactListFromFiles(MachineModel mchModel)
        {
            SortedDictionary<string, ContactModel> dicContacts = new SortedDictionary<string, ContactModel>();
            SortedDictionary<string, ContactModel> dicLabels = new SortedDictionary<string, ContactModel>();

            if (mchModel.PathLadder.Contains("xgwx"))
            {
                LoadCsvCommentFile(ref dicLabels, mchModel.PathComment, AddContactMode.Label);
                LoadCsvILFile(mchModel.LogicTree, ref dicContacts, dicLabels, mchModel.PathIL);
                if (!(dicContacts is null) || dicContacts.Count != 0)
                    LoadCsvCommentFile(ref dicContacts, mchModel.PathComment, AddContactMode.Comment);
            }
            else if (mchModel.Maker.Equals("MITSUBISHI"))
            {
                LoadCsvMitsubishiCommentFile(ref dicLabels, mchModel.PathComment, AddContactMode.Label);
                LoadCsvMitsubishiILFile(mchModel.LogicTree, ref dicContacts, dicLabels, mchModel.lstPathIL);
                if (!(dicContacts is null) || dicContacts.Count != 0)
                    LoadCsvMitsubishiCommentFile(ref dicContacts, mchModel.PathComment, AddContactMode.Comment);
            }

            // The model gets its own Dictionary copy, while the sorted dictionary itself is
            // returned to the caller.
            mchModel.SetContactModelList(new Dictionary<string, ContactModel>(dicContacts));

            return dicContacts;
        }

        /// <summary>
        /// Reloads the contacts SaveTotalContactListFile wrote and adds them to the model one row
        /// at a time. The header line is discarded, and rows with fewer than eight comma fields,
        /// such as the empty piece after the final \n, are skipped; a row with more than eight is
        /// passed whole to the ContactModel constructor. A missing file or any exception while
        /// adding is caught and logged, and rows already added stay on the model.
        /// </summary>
        public static void LoadTotalContactList(MachineModel mchModel)
        {
            try
            {
                Dictionary<string, ContactModel> dicContacts = new Dictionary<string, ContactModel>();
                string csvPath = MakeTotalContactPath(mchModel.PathComment);
                // FileShare.ReadWrite lets the file be opened while another handle still has it
                // open for writing.
                using (FileStream fs = new FileStream(csvPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (StreamReader csvStreamReader = new StreamReader(fs, Encoding.Default))
                {
                    // Header Dump
                    csvStreamReader.ReadLine();
                    string sCSVResult = csvStreamReader.ReadToEnd();
                    // Data Load
                    string[] lstData = sCSVResult.Split('\n');
                    csvStreamReader.Close();
                    for (var i = 0; i < lstData.Length; i++)
                    {
                        string[] lstBuffer = lstData[i].Split(',');

                        if (lstBuffer.Length >= 8)
                        {
                            mchModel.AddContactModel(new ContactModel(lstBuffer));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string serviceClassName = MethodBase.GetCurrentMethod()?.DeclaringType?.Name;
                string methodName = MethodBase.GetCurrentMethod().Name;
                ExceptionManager.Instance.Add(serviceClassName, methodName, nameof(LoadTotalContactList), "Unexpected exception : " + ex.ToString());
            }
        }

        /// <summary>
        /// Rebuilds mchModel.LogicTree from the file MakeLogicTreeFile wrote: the first field of
        /// each row is the key and the rest become its list, while a row with no comma gets an
        /// empty list. Entries are added, not merged, so a key already in the tree, or repeated in
        /// the file, throws; the catch logs it and the rows after it are not read. Blank and
        /// whitespace-only keys, such as the piece after the final \n, are skipped.
        /// </summary>
        public static void LoadLogicTree(MachineModel mchModel)
        {
            try
            {
                string csvPath = MakeLogicTreePath(mchModel.PathComment);
                using (FileStream fs = new FileStream(csvPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (StreamReader csvStreamReader = new StreamReader(fs, Encoding.Default))
                {
                    // Header Dump
                    csvStreamReader.ReadLine();
                    string sCSVResult = csvStreamReader.ReadToEnd();
                    // Data Load
                    string[] lstData = sCSVResult.Split('\n');
                    csvStreamReader.Close();
                    for (var i = 0; i < lstData.Length; i++)
                    {
                        List<string> lstBuffer = lstData[i].Split(',').ToList();
                        string headAddr = lstBuffer[0];

                        if (!string.IsNullOrEmpty(headAddr) && !string.IsNullOrWhiteSpace(headAddr))
                        {
                            if (lstBuffer.Count == 1)
                            {
                                mchModel.LogicTree.Add(headAddr, new List<string>());
                            }
                            else
                            {
                                lstBuffer.RemoveAt(0);
                                mchModel.LogicTree.Add(headAddr, lstBuffer);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string serviceClassName = MethodBase.GetCurrentMethod()?.DeclaringType?.Name;
                string methodName = MethodBase.GetCurrentMethod().Name;
                ExceptionManager.Instance.Add(serviceClassName, methodName, nameof(LoadLogicTree), "Unexpected exception : " + ex.ToString());
            }
        }

        /// <summary>
        /// First value wins: if "D100" was stored as WORD, a later call with BIT leaves WORD.
        /// </summary>
        private static void AddAddress(SortedDictionary<string, string> dict, string key, string value)
        {
            if (!dict.ContainsKey(key))
            {
                dict.Add(key, value);
            }
        }

        /// <summary>
        /// logicLine maps each collected address to a flag: false for condition contacts and true
        /// for the non-destination operands of an output instruction. AddLogicTree later drops the
        /// true entries, so only conditions carry over to the next output. A repeated address keeps
        /// its first flag.
        /// </summary>
        private static void AddLogicCondition(string key, bool value)
        {
            if (!logicLine.ContainsKey(key))
            {
                logicLine.Add(key, value);
            }
        }

        /// <summary>
        /// Collects operands into logicLine until it reaches the destination operand of an ending
        /// instruction, then records that destination as a tree key whose list holds every other
        /// address in logicLine. Example, for LD X0, AND X1, OUT Y0: X0 clears the state and is
        /// stored, X1 is stored, and Y0 becomes the key with [X0, X1]. For MOV D0 D10 next in the
        /// same rung, D0 is stored flagged true, D10 gets [X0, X1, D0], and D0 is then removed so a
        /// following output sees only X0 and X1.
        /// </summary>
        private static void AddLogicTree(Dictionary<string, List<string>> tree, string address, bool isLogicStart, bool isLogicEnd, bool isDestination)
        {
            // Callers pass isLogicStart true only for the first address of a rung's first row,
            // since they clear it after each call; a new rung forgets all earlier conditions.
            if (isLogicStart)
            {
                logicLine.Clear();
                logicBuffer.Clear();
            }

            if (!isLogicEnd || !isDestination)
            {
                AddLogicCondition(address, isLogicEnd);
                return;
            }

            if (isLogicEnd)
            {
                List<string> logicKeys = logicLine.Keys.ToList();
                // The destination is removed from its own list, so an address that also appeared
                // as a condition on this rung does not list itself.
                logicKeys.Remove(address);

                // An output written in several places merges into one entry: new conditions are
                // appended and ones already listed are skipped.
                if (!tree.ContainsKey(address))
                {
                    tree.Add(address, logicKeys);
                }
                else
                {
                    foreach (var key in logicKeys)
                    {
                        if (!tree[address].Exists(x => x.Equals(key)))
                        {
                            tree[address].Add(key);
                        }
                    }
                }

                logicLine = (from x in logicLine where x.Value == false select x).ToDictionary(x => x.Key, x => x.Value);
            }
        }

        /// <summary>
        /// Sets word and bit widths for move-type commands and rewrites line so that block-bit
        /// prefixes and Z suffixes no longer hide the plain device names from SetLogicTree. DMOV,
        /// DFLT and DINT use two words and 32 bits. FMOV and BMOV take their width from groupSize,
        /// the count from the line's last field, and BMOV also depends on caseNum from
        /// CheckSourceDestinationCase, which has to run on the unchanged line first. Other commands
        /// leave the sizes and line untouched.
        /// </summary>
        private static void MovLogic(ref int wordGroupSize, ref int bitGroupSize, int groupSize, Regex BlockBitRegex, int caseNum, string cmd, ref string line)
        {
            char[] delimiter = { '\t' };
            string[] tempLines = line.Split(delimiter);

            if (cmd.StartsWith("DMOV") || cmd.StartsWith("DFLT") || cmd.StartsWith("DINT"))
            {
                wordGroupSize = 2;
                bitGroupSize = 32;
            }
            else if (cmd.StartsWith("FMOV"))
            {
                wordGroupSize = groupSize;
                // Example: destination "K4M0" with groupSize 3 gives 4 × 4 × 3 = 48 bits; a plain
                // destination with groupSize 3 gives 16 × 3 = 48 as well.
                bitGroupSize = BlockBitRegex.Matches(tempLines[1]).Count != 0 ? int.Parse(tempLines[1].Substring(1, 1)) * 4 * groupSize : 16 * groupSize;
                // A block-bit destination keeps only its first device, which ResizeLogic widens.
                tempLines[1] = BlockBitRegex.Matches(tempLines[1]).Count != 0 ? tempLines[1].Substring(2) : tempLines[1];
                line = string.Join("\t", tempLines);
            }
            else if (cmd.StartsWith("BMOV"))
            {
                // BMOV is handled only in the three-field form source, destination, count; any
                // other shape keeps the defaults and the line as it is.
                if (tempLines.Length != 3)
                {
                    return;
                }

                bool bitSourceIsBlockForm = BlockBitRegex.Matches(tempLines[0]).Count != 0;
                bool bitDestitnationIsBlockForm = BlockBitRegex.Matches(tempLines[1]).Count != 0;

                // caseNum 1 is bit to bit or word to word, 2 bit to word, 3 word to bit, 4 bit to
                // Z-indexed, 5 Z-indexed to word, 6 Z-indexed on both sides, and 0 anything else,
                // which keeps the sizes and only rejoins the fields.
                switch (caseNum)
                {
                    case 1:
                        {
                            wordGroupSize = groupSize;
                            // Example: source "K2M10" with groupSize 4 gives 2 × 4 × 4 = 32 bits
                            // and the field becomes "M10"; a plain bit source with groupSize 4
                            // gives 4 bits.
                            bitGroupSize = bitSourceIsBlockForm ? int.Parse(tempLines[0].Substring(1, 1)) * 4 * groupSize : groupSize;
                            tempLines[0] = bitSourceIsBlockForm ? tempLines[0].Substring(2) : tempLines[0];
                            tempLines[1] = bitDestitnationIsBlockForm ? tempLines[1].Substring(2) : tempLines[1];
                        }
                        break;
                    case 2:
                        {
                            // Example: source "K4M0" with groupSize 2 gives 32 bits, so the word
                            // side is 32 / 16 = 2 words.
                            bitGroupSize = bitSourceIsBlockForm ? int.Parse(tempLines[0].Substring(1, 1)) * 4 * groupSize : groupSize;
                            wordGroupSize = bitGroupSize / 16;
                            tempLines[0] = bitSourceIsBlockForm ? tempLines[0].Substring(2) : tempLines[0];
                        }
                        break;
                    case 3:
                        {
                            wordGroupSize = groupSize;
                            // Each source word counts as 16 destination bits, so groupSize 2 gives
                            // 32.
                            bitGroupSize = wordGroupSize * 16;
                            tempLines[1] = bitDestitnationIsBlockForm ? tempLines[1].Substring(2) : tempLines[1];
                        }
                        break;
                    case 4:
                        {
                            wordGroupSize = groupSize;
                            // The Z suffix is stripped here, so only the base device of this
                            // operand reaches SetLogicTree.
                            tempLines[1] = RemoveZIndex(tempLines[1]);
                        }
                        break;
                    case 5:
                        {
                            wordGroupSize = groupSize;
                            tempLines[0] = RemoveZIndex(tempLines[0]);
                        }
                        break;
                    case 6:
                        {
                            wordGroupSize = groupSize;
                            tempLines[0] = RemoveZIndex(tempLines[0]);
                            tempLines[1] = RemoveZIndex(tempLines[1]);
                        }
                        break;
                    case 0:
                        {
                        }
                        break;
                }

                line = string.Empty;
                line += tempLines[0] + "\t" + tempLines[1] + "\t" + tempLines[2];
            }
        }

        /// <summary>
        /// Cuts an index suffix off the end of an address. Without "ZZ", a 'Z' two characters from
        /// the end means two characters go, otherwise three: "D100Z1" and "D100Z10" both give
        /// "D100". With "ZZ", four characters go when the character four from the end is 'Z',
        /// otherwise five: "D100ZZ10" gives "D100". An address shorter than the suffix throws.
        /// </summary>
        private static string RemoveZIndex(string address)
        {
            if (address.Contains("ZZ"))
            {
                if (!address[address.Length - 4].Equals('Z'))
                {
                    return address.Substring(0, address.Length - 5);
                }
                else
                {
                    return address.Substring(0, address.Length - 4);
                }
            }
            else
            {
                if (!address[address.Length - 2].Equals('Z'))
                {
                    return address.Substring(0, address.Length - 3);
                }
                else
                {
                    return address.Substring(0, address.Length - 2);
                }
            }
        }

        /// <summary>
        /// Remembers jump lines and replays them at their target. For CALL, CJ, SCJ and BREAK the
        /// processed operand line is stored under the jump's device field, replacing an earlier
        /// entry for the same target. When a later row's command text equals a stored target,
        /// logicLine is reset to one condition entry whose key is that whole stored line, so
        /// outputs after the target list the jump line as their condition.
        /// </summary>
        private static void JumpLogic(string cmd, string targetPosition, string line)
        {
            if (cmd.StartsWith("CALL") || cmd.StartsWith("CJ") || cmd.StartsWith("SCJ") || cmd.StartsWith("BREAK"))
            {
                if (jumpLine.ContainsKey(targetPosition))
                {
                    jumpLine.Remove(targetPosition);
                }

                jumpLine.Add(targetPosition, line);
                return;
            }
            else
            {
                if (jumpLine.ContainsKey(cmd))
                {
                    logicLine.Clear();
                    logicLine.Add(jumpLine[cmd], false);
                }
            }
        }

        /// <summary>
        /// Overrides the widths for further command families, matched by prefix in the order shown,
        /// after MovLogic has run. Examples: WSUM with groupSize 4 gives 4 words and 64 bits; DECO
        /// with groupSize 3 gives 2³ = 8 bits. INPUT and OUTPUT are matched anywhere in the command
        /// text and get fixed sizes. Any other command keeps what MovLogic or the caller set, one
        /// word and one bit by default.
        /// </summary>
        private static void SizeDecisionLogic(ref int wordGroupSize, ref int bitGroupSize, int groupSize, string cmd)
        {
            if (cmd.StartsWith("BKRST"))
            {
                bitGroupSize = groupSize;
            }
            else if (cmd.StartsWith("BKCMP"))
            {
                bitGroupSize = wordGroupSize = groupSize;
            }
            else if (cmd.StartsWith("WSUM") || cmd.StartsWith("MIN") || cmd.StartsWith("MAX"))
            {
                wordGroupSize = groupSize;
                bitGroupSize = 16 * wordGroupSize;
            }
            else if (cmd.StartsWith("DMIN") || cmd.StartsWith("DMAX"))
            {
                wordGroupSize = groupSize * 2;
                // 32 bits per requested double word. For example, groupSize 1 gives 2 words and
                // 16*2 = 32 bits.
                bitGroupSize = 16 * wordGroupSize;
            }
            else if (cmd.StartsWith("DECO"))
            {
                bitGroupSize = (int)Math.Pow(2, groupSize);
            }
            else if (cmd.Contains("INPUT") || cmd.Contains("OUTPUT"))
            {
                wordGroupSize = 3;
                bitGroupSize = 2;
            }
            else if (cmd.StartsWith("FF"))
            {
                bitGroupSize = 1;
            }
        }

        /// <summary>
        /// Handles string operands. For a command starting with "$", the first field is taken as a
        /// text literal: it sets the word count to its length divided by two, rounded up, and is
        /// dropped from line so it is not matched as a device. Example: "ABC\tD100" gives 2 words
        /// and line "D100". For other commands, if any field starts with "U", line is rebuilt from
        /// the remaining fields, each followed by a tab.
        /// </summary>
        private static void StringLogic(ref int wordGroupSize, Regex DeviceRegex, string cmd, ref string line)
        {
            char[] delimiter = { '\t' };
            string[] tempLines = line.Split(delimiter);

            if (cmd.StartsWith("$"))
            {
                wordGroupSize = tempLines[0].Length % 2 == 0 ? tempLines[0].Length / 2 : (tempLines[0].Length + 1) / 2;
                line = string.Empty;
                for (int j = 0; j < tempLines.Length; j++)
                {
                    if (j == 0) continue;

                    if (j == 1)
                    {
                        line = line + tempLines[j];
                    }
                    else
                    {
                        line = line + "\t" + tempLines[j];
                    }
                }
            }
            else
            {
                for (int j = 0; j < tempLines.Length; j++)
                {
                    if (tempLines[j].StartsWith("U"))
                    {
                        line = string.Empty;
                        foreach (string tempLine in tempLines)
                        {
                            if (!tempLine.StartsWith("U"))
                            {
                                line = line + tempLine + "\t";
                            }
                        }

                        break;
                    }
                }

            }
        }

        /// <summary>
        /// When a Z-indexed device appears, each field holding a 'Z' after its first character is
        /// split there into two fields, so both the base device and the Z part are matched later.
        /// Example: "D100Z1\tD200" becomes "D100\tZ1\tD200". Fields whose only 'Z' is the first
        /// character, such as "ZR10" or "Z1", are kept whole. Without a match the line is left
        /// unchanged.
        /// </summary>
        private static void ZIndexLogic(Regex ZIndexRegex, ref string line)
        {
            char[] delimiter = { '\t' };
            string[] tempLines = line.Split(delimiter);

            if (ZIndexRegex.Matches(line).Count != 0)
            {
                line = string.Empty;

                for (int i = 0; i < tempLines.Length; i++)
                {
                    if (tempLines[i].Contains("Z"))
                    {
                        int index = 0;
                        foreach (char c in tempLines[i].ToCharArray())
                        {
                            if (c.Equals('Z') && index != 0)
                            {
                                break;
                            }
                            index++;
                        }
                        if (tempLines[i].Length == index)
                        {
                            line = (i == 0) ? line + tempLines[i] : line + "\t" + tempLines[i];
                        }
                        else
                        {
                            line = (i == 0) ? line + tempLines[i].Substring(0, index) + "\t" + tempLines[i].Substring(index) : line + "\t" + tempLines[i].Substring(0, index) + "\t" + tempLines[i].Substring(index);
                        }
                    }
                    else
                    {
                        line = (i == 0) ? line + tempLines[i] : line + "\t" + tempLines[i];
                    }
                }
            }
        }

        private static void HexDeviceConvert(ref string device, Regex HexRegex, Regex HeaderRegex)
        {
        }

        /// <summary>
        /// Adjusts the widths for one operand just before SetLogicTree expands it; the DBL, DSUM,
        /// WSUM, MIN, MAX, DMIN and DMAX rules recompute from orgWordGroupSize each time. mCount
        /// arrives as the operand's position plus one, because SetLogicTree increments its counter
        /// before the call, so the INPUT/OUTPUT rule sets one word at the second operand and later
        /// operands keep it. Example for DBL with orgWordGroupSize 2: sources get 2 words and the
        /// destination 4.
        /// </summary>
        private static void ResizeLogic(string cmd, int mCount, int orgWordGroupSize, int caseNum, ref int wordGroupSize, ref int bitGroupSize, ref bool isDestination)
        {
            if (cmd.StartsWith("FMOV"))
            {
                wordGroupSize = isDestination ? orgWordGroupSize : 1;
                // Every FMOV source is taken as one word and one bit, and the destination as
                // orgWordGroupSize words of 16 bits each.
                bitGroupSize = isDestination ? (orgWordGroupSize * 16) : 1;
            }

            if (cmd.StartsWith("DBL"))
            {
                wordGroupSize = isDestination ? orgWordGroupSize * 2 : orgWordGroupSize;
            }
            else if (cmd.StartsWith("DSUM"))
            {
                wordGroupSize = isDestination ? orgWordGroupSize : orgWordGroupSize * 2;
            }
            else if (cmd.StartsWith("WSUM"))
            {
                wordGroupSize = isDestination ? 2 : orgWordGroupSize;
            }
            else if (cmd.StartsWith("MIN") || cmd.StartsWith("MAX"))
            {
                wordGroupSize = isDestination ? 3 : orgWordGroupSize;
            }
            else if (cmd.StartsWith("DMIN") || cmd.StartsWith("DMAX"))
            {
                wordGroupSize = isDestination ? 4 : orgWordGroupSize;
            }
            else if (cmd.StartsWith("DECO"))
            {
                // Example: with groupSize 4, SizeDecisionLogic set 2⁴ = 16 bits, so the
                // destination gets 2^(16 / 4) = 16 bits while sources keep 16.
                bitGroupSize = isDestination ? (int)Math.Pow(2, (bitGroupSize / 4)) : bitGroupSize;
            }
            else if (cmd.Contains("INPUT") || cmd.Contains("OUTPUT"))
            {
                wordGroupSize = mCount == 3 ? 1 : wordGroupSize;
            }
        }

        /// <summary>
        /// Derives the rung flags for one row of LoadCsvMitsubishiILFile. A rung starts on a
        /// command containing "LD" when the previous row ended one; MPS, MPP and MRD set the push,
        /// pop and read-top flags; and a row ends a rung when it is none of the LD, AN, OR or stack
        /// commands and still has an operand line. isPrevEnd carries the result into the next row's
        /// start test, so the first row is a start because the caller begins with isPrevEnd true.
        /// </summary>
        private static void StartEndLogic(ref bool isLogicStart, ref bool isLogicEnd, ref bool isPush, ref bool isPop, ref bool isPeak, ref bool isPrevEnd, string cmd, string line)
        {
            isLogicStart = (cmd.Contains("LD") & isPrevEnd);
            isPush = cmd.StartsWith("MPS");
            isPop = cmd.StartsWith("MPP");
            isPeak = cmd.StartsWith("MRD");
            isLogicEnd = (!(cmd.Contains("LD") || cmd.StartsWith("AN") || cmd.StartsWith("OR") || isPush || isPeak || isPop) && !string.IsNullOrEmpty(line));

            isPrevEnd = isLogicEnd;
        }

        /// <summary>
        /// Handles an OR block that follows an output without an explicit stack command. An ending
        /// row saves a copy of logicLine in tempHiddenPush; the next rung start begins tempORBlock
        /// with its command, and later commands are appended until ANB arrives. If IsORBlock
        /// accepts the collected commands, RunHiddenPop puts the saved conditions back into
        /// logicLine, which the new LD had cleared; either way both buffers are then cleared. MPS,
        /// MPP and MRD discard the pending block.
        /// </summary>
        private static void HiddenPushPopLogic(bool isLogicStart, bool isLogicEnd, ref string prevcmd, string cmd)
        {
            if (cmd.StartsWith("MPS") || cmd.StartsWith("MPP") || cmd.StartsWith("MRD"))
            {
                tempHiddenPush.Clear();
                tempORBlock.Clear();
            }
            else if (isLogicEnd)
            {
                // The copy is taken before SetLogicTree processes this row, so it holds the
                // conditions of the rung this output closes.
                tempHiddenPush = (from x in logicLine select x).ToDictionary(x => x.Key, x => x.Value);
                tempORBlock.Clear();
            }
            else if (isLogicStart)
            {
                tempORBlock.Add(cmd);
            }
            else if (tempHiddenPush.Count > 0 && tempORBlock.Count > 0)
            {
                if (!cmd.Equals("ANB"))
                {
                    tempORBlock.Add(cmd);
                }
                else
                {
                    if (IsORBlock())
                    {
                        RunHiddenPop();
                    }

                    tempHiddenPush.Clear();
                    tempORBlock.Clear();
                }
            }

            prevcmd = cmd;
        }

        /// <summary>
        /// Checks the shape of tempORBlock. It fails at once unless the first entry contains "LD"
        /// and every later entry contains "LD" or is exactly OR or ORI; tempBuffer carries the
        /// entry seen before each such boundary for further checks. Example: [LD, OR, LD] passes,
        /// while [LD, AND, LD] fails at AND. It must not run on an empty tempORBlock, since First
        /// throws; HiddenPushPopLogic calls it only with at least one entry.
        /// </summary>
        private static bool IsORBlock()
        {
            List<string> tempBuffer = new List<string>();
            if (!tempORBlock.First().Contains("LD"))
            {
                return false;
            }
            else
            {
                tempBuffer.Add(tempORBlock.First());
                for (int i = 1; i < tempORBlock.Count; i++)
                {
                    string blockCmd = tempORBlock[i];
                    if (blockCmd.Contains("LD") || blockCmd.Equals("OR") || blockCmd.Equals("ORI"))
                    {
                        if (tempBuffer.Count.Equals(1) && !tempBuffer[0].Equals("OR") && !tempBuffer[0].Equals("ORI"))
                        {
                            if (!i.Equals(1) || !tempBuffer[0].Contains("LD"))
                            {
                                return false;
                            }
                        }
                        else if (tempBuffer.Count > 1)
                        {
                            if (!tempBuffer[0].Contains("LD"))
                            {
                                return false;
                            }
                            else
                            {
                                for (int j = 1; j < tempBuffer.Count; j++)
                                {
                                    if (j.Equals(singleBitCmdList.Count - 1))
                                    {
                                        if (!tempBuffer[j].StartsWith("AN") && !tempBuffer[j].Contains("ORB"))
                                        {
                                            return false;
                                        }
                                    }
                                    else
                                    {
                                        if (!tempBuffer[j].StartsWith("AN"))
                                        {
                                            return false;
                                        }
                                    }
                                }
                            }
                        }
                        tempBuffer.Clear();
                    }
                    else
                    {
                        return false;
                    }

                    if (!blockCmd.Equals(tempORBlock.Last()))
                    {
                        tempBuffer.Add(blockCmd);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Adds each saved condition that logicLine does not already hold, keeping the existing
        /// flag for addresses present in both.
        /// </summary>
        private static void RunHiddenPop()
        {
            foreach (var temp in tempHiddenPush)
            {
                if (!logicLine.ContainsKey(temp.Key))
                {
                    logicLine.Add(temp.Key, temp.Value);
                }
                else
                {
                    continue;
                }
            }
        }

        /// <summary>
        /// Saves and restores the condition set around branch commands. A push stores a copy of
        /// only the false-flagged condition entries; a pop replaces logicLine with the top copy and
        /// removes it, while a peek replaces it with a copy and leaves the stack intact, so a
        /// stored dictionary is never shared with logicLine. Pop or peek on an empty stack changes
        /// nothing. LoadCsvILFile drives this with MPUSH, MPOP and MLOAD, LoadCsvMitsubishiILFile
        /// with MPS, MPP and MRD.
        /// </summary>
        private static void PushPopLogic(bool isPush, bool isPop, bool isPeek)
        {
            if (isPush)
            {
                pushPopBuffer.Push((from x in logicLine where x.Value == false select x).ToDictionary(x => x.Key, x => x.Value));
            }
            else if ((isPop | isPeek) && pushPopBuffer.Count >= 1)
            {
                logicLine.Clear();
                logicLine = isPop ? new Dictionary<string, bool>(pushPopBuffer.Pop()) : new Dictionary<string, bool>(pushPopBuffer.Peek());
            }
        }

        /// <summary>
        /// Returns the given keys plus every address reachable from them through the tree in at
        /// most level steps, without duplicates. Each round expands the previous round's list, and
        /// tempBuffer keeps everything collected so far, so later lists repeat earlier addresses
        /// before Distinct removes them. Example: tree {Y0: [X0, M0], M0: [X1]}, keys [Y0], level 2
        /// gives Y0, X0, M0, X1. Keys missing from the tree add nothing, and level 0 or less
        /// returns the distinct keys.
        /// </summary>
        public static List<string> SelectRelatedAddress(Dictionary<string, List<string>> tree, List<string> keys, int level)
        {
            List<List<string>> relatedList = new List<List<string>>();
            List<string> tempBuffer = new List<string>();
            List<string> result = new List<string>();


            relatedList.Add(keys.ToList());

            for (int i = 0; i < level; i++)
            {
                foreach (var key in relatedList[i].ToList())
                {
                    if (tree.ContainsKey(key))
                    {
                        foreach (var address in tree[key])
                        {
                            tempBuffer.Add(address);
                        }

                    }
                }

                relatedList.Add(tempBuffer.ToList());
            }

            foreach (var temp in relatedList)
            {
                result.AddRange(temp.ToList());
            }

            result = result.Distinct().ToList();

            return result;
        }

        /// <summary>
        /// LS ELECTRIC IL파일을 읽어서, 해당 파일에 속한 Address들의 Contact 정보를 완성시킵니다. 
        /// </summary>
        public static void LoadCsvILFile(Dictionary<string, List<string>> logicTree, ref SortedDictionary<string, ContactModel> dicContacts, SortedDictionary<string, ContactModel> dicLabels, string ILPath)
        {
            bool isEnd = false;
            try
            {
                // Reads the whole IL export at once and drops its first line as a header; rows are
                // split on \n, cleaned of quotes, CR and NUL, and reading stops at the
                // "[@VARIABLES]" section. Everything runs in one try, so an exception on any row
                // ends the parse: addresses collected in this call never reach dicContacts, while
                // entries already written to logicTree stay.
                using (FileStream fs = new FileStream(ILPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (StreamReader csvStreamReader = new StreamReader(fs, Encoding.Default))
                {
                    // Header Dump
                    csvStreamReader.ReadLine();
                    string sCSVResult = csvStreamReader.ReadToEnd();
                    // Data Load
                    string[] lstRows = sCSVResult.Split('\n');
                    SortedDictionary<string, string> addressList = new SortedDictionary<string, string>();
                    csvStreamReader.Close();

                    // Parse state starts as if a rung had just ended, so the first LOAD row counts
                    // as a rung start.
                    bool isLogicStart = true;
                    bool isLogicEnd = false;
                    bool isPrevEnd = true;
                    bool isPush = false;
                    bool isPop = false;
                    bool isPeak = false;

                    // logicLine and logicBuffer are static and shared with the other parser, so
                    // they are reset here before any row is read.
                    logicLine.Clear();
                    logicBuffer.Clear();

                    for (var i = 0; i < lstRows.Length; i++)
                    {
                        string line = lstRows[i];
                        line = line.Replace("\"", string.Empty);
                        line = line.Replace("\r", string.Empty);
                        line = line.Replace("\0", string.Empty);

                        if (string.IsNullOrEmpty(line)) continue;
                        if (line.StartsWith("[@VARIABLES]")) break;

                        // Splitting on both tab and space means repeated separators leave empty
                        // fields; only fields from index 2 on are treated as operands.
                        char[] delimiter = { '\t', ' ' };
                        string[] tempLines = line.Split(delimiter);

                        if (line.Contains("CMT"))
                        {
                            continue;
                        }
                        else if (tempLines.Length < 2)
                        {
                            continue;
                        }

                        string step = tempLines[0];
                        string cmd = tempLines[1];

                        // Rows need an integer step number in the first field and a command in the
                        // second; REM rows are skipped.
                        if (isEnd || string.IsNullOrEmpty(cmd) || !int.TryParse(step, out int depth) || cmd == "REM") continue;

                        // Label을 Address로 변경
                        bool labelToAddress = false;
                        // Any operand that is a known label is replaced with its address from
                        // dicLabels, which the label pass filled before this call; the line is
                        // rebuilt with tabs only when something changed, so the regexes below see
                        // addresses instead of labels.
                        for (int i_1 = 2; i_1 < tempLines.Length; i_1++)
                        {
                            string tempAddress = tempLines[i_1];

                            if (dicLabels.ContainsKey(tempAddress))
                            {
                                tempLines[i_1] = dicLabels[tempAddress].Address;
                                labelToAddress = true;
                            }
                        }
                        if (labelToAddress)
                        {
                            // 바뀐 address 조회를 바꿔준 string을 다시 셋팅한다.
                            line = string.Join("\t", tempLines);
                        }

                        #region Logic Decision
                        int repeatCount = 1;

                        // The last number on the line is taken as the repeat count, for example
                        // "FMOV D0 D10 5" gives 5. repeatCount stays 1 when there is none.
                        Regex ResizeRegex = new Regex(@"\s[0-9]+?\z");
                        var copyCountArr = ResizeRegex.Matches(line);
                        foreach (var copyCountResult in copyCountArr)
                        {
                            repeatCount = int.Parse(((Match)copyCountResult).Value.Trim());
                        }

                        bool isWidthExpanded = true;
                        int wordGroupSize = 1;
                        int bitGroupSize = 16;
                        bool isWidthContingent = false;
                        int orgWordGroupSize = 1;

                        // Width rules: a command from singleBitCmdList is recorded operand by
                        // operand without widening; DMOV covers two words; GMOV and FMOV cover
                        // repeatCount words; everything else one word. bitGroupSize stays 16, the
                        // number of bits added per word for BIT devices.
                        if (singleBitCmdList.Exists(x => x == cmd))
                        {
                            isWidthExpanded = false;
                        }
                        else if (cmd.StartsWith("DMOV"))
                        {
                            wordGroupSize = 2;
                            bitGroupSize = 16;
                        }
                        else if (cmd.Contains("GMOV"))
                        {
                            wordGroupSize = repeatCount;
                            bitGroupSize = 16;
                        }
                        else if (cmd.StartsWith("FMOV"))
                        {
                            wordGroupSize = repeatCount;
                            bitGroupSize = 16;
                            isWidthContingent = true;
                            orgWordGroupSize = 1;
                        }
                        else
                        {
                            wordGroupSize = 1;
                            bitGroupSize = 16;
                        }

                        // A row ends a rung unless it starts with LOAD or contains AND, OR, NOT or
                        // MPUSH; isPrevEnd then makes the next LOAD a rung start. The flags are
                        // set before PushPopLogic, so a stack row restores logicLine before its
                        // own operands are added.
                        isLogicEnd = (!cmd.StartsWith("LOAD") && !cmd.Contains("AND") && !cmd.Contains("OR") && !cmd.Contains("NOT") && !cmd.Contains("MPUSH"));
                        isLogicStart = cmd.StartsWith("LOAD") & isPrevEnd;
                        isPush = cmd.StartsWith("MPUSH");
                        isPop = cmd.StartsWith("MPOP");
                        isPeak = cmd.StartsWith("MLOAD");

                        isPrevEnd = isLogicEnd;

                        PushPopLogic(isPush, isPop, isPeak);
                        #endregion Logic Decision

                        #region Sizing & Address Set

                        // Device tokens are a prefix, at least two digits, optional hex letters
                        // and an optional dotted bit; the last token matched on the row is treated
                        // as the destination.
                        Regex DeviceRegex = new Regex(@"\b(ZR|[PMKFSLUTCDNRZ])[0-9]{2,}([A-F]+)*(\.[0-9A-F]+)*\b");
                        MatchCollection mCollection = DeviceRegex.Matches(line);

                        int mCount = mCollection.Count;
                        int mCounter = 1;

                        foreach (var mResult in mCollection)
                        {
                            string valResult = ((Match)mResult).Value;
                            Regex HeaderRegex = new Regex(@"\b(ZR|[PMKFSLUTCDNRZ])");
                            MatchCollection headerAddressArr = HeaderRegex.Matches(valResult);

                            string headerAddress = headerAddressArr[0].Value;
                            int headerAddressLength = headerAddressArr[0].Length;

                            // A prefix missing from addressInfo gets an empty class, which is not
                            // "BIT" and so takes the word path below.
                            string addressClassification = addressInfo.ContainsKey(headerAddress) ? addressInfo[headerAddress] : "";
                            int remainLength = valResult.Length - headerAddressLength;
                            int num = 0;
                            // convertHexToDec is true when the part after the prefix is not a
                            // plain integer, for example "M0010A"; such tokens, dotted bits and
                            // operands of unwidened commands are stored exactly as written.
                            bool convertHexToDec = !int.TryParse(valResult.Substring(headerAddressLength, remainLength), out num);
                            bool isDestination = (mCount == mCounter++);

                            if (!isWidthExpanded || convertHexToDec || valResult.Contains("."))
                            {
                                AddAddress(addressList, valResult, addressClassification);
                                AddLogicTree(logicTree, valResult, isLogicStart, isLogicEnd, isDestination);
                                isLogicStart = false;
                                continue;
                            }

                            // extend word group size or bit group size
                            if (isWidthContingent && mCount >= 2)
                            {
                                isWidthContingent = false;
                                wordGroupSize = orgWordGroupSize;
                            }

                            for (int j = 0; j < wordGroupSize; j++)
                            {
                                int tempNum = num + j;
                                // The number keeps the token's digit count: "D0100" with
                                // wordGroupSize 2 gives D0100 and D0101.
                                string tempAddress = headerAddress + tempNum.ToString(string.Format("D{0}", remainLength));

                                // Everything not classed exactly as "BIT" is recorded as a word
                                // address, and the loop moves to the next word without adding
                                // bits.
                                if (addressClassification != "BIT")
                                {
                                    AddAddress(addressList, tempAddress, addressClassification);
                                    AddLogicTree(logicTree, tempAddress, isLogicStart, isLogicEnd, isDestination);
                                    isLogicStart = false;
                                    continue;
                                }

                                // A BIT device is widened by appending one hex digit per bit to
                                // the word form: "M0010" under a widening command gives M00100
                                // through M0010F for bitGroupSize 16.
                                for (int k = 0; k < bitGroupSize; k++)
                                {
                                    string bitForm = k.ToString("X");
                                    string bitAddress = tempAddress + bitForm;

                                    AddAddress(addressList, bitAddress, addressClassification);
                                    AddLogicTree(logicTree, bitAddress, isLogicStart, isLogicEnd, isDestination);
                                    isLogicStart = false;
                                }
                            }
                        }
                        #endregion Sizing & Address Set
                    }

                    // Only after every row is read are the collected addresses turned into
                    // contacts; each gets its address and class (in the DataType column) with all
                    // other fields empty, and an address already in dicContacts is left as it was.
                    foreach (var keyValue in addressList)
                    {
                        string[] tempData = new string[] { "", "", "", keyValue.Key, keyValue.Value, "", "", "" };
                        AddContactModel(ref dicContacts, tempData, AddContactMode.Address);
                    }
                    csvStreamReader.Close();
                }
            }
            catch (Exception ex)
            {
                string serviceClassName = MethodBase.GetCurrentMethod()?.DeclaringType?.Name;
                string methodName = MethodBase.GetCurrentMethod().Name;
                ExceptionManager.Instance.Add(serviceClassName, methodName, nameof(LoadCsvILFile), "Unexpected exception : " + ex.ToString());
            }
        }

        /// <summary>
        /// Reads a comment CSV and applies each row to dicContacts in the given mode: Label mode
        /// during the label pass, Comment mode to annotate addresses after the IL pass. The first
        /// line is dropped, and rows starting with "Remark" or "Type" are skipped as header text.
        /// Every row is brought to exactly eight fields before AddContactModel sees it. A missing
        /// file or other exception is logged and ends the read.
        /// </summary>
        public static void LoadCsvCommentFile(ref SortedDictionary<string, ContactModel> dicContacts, string csvPath, AddContactMode mode)
        {
            try
            {
                using (FileStream fs = new FileStream(csvPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (StreamReader csvStreamReader = new StreamReader(fs, Encoding.Default))
                {
                    // Header Dump
                    csvStreamReader.ReadLine();
                    string sCSVResult = csvStreamReader.ReadToEnd();
                    // Data Load
                    string[] lstData = sCSVResult.Split('\n');
                    foreach (string line in lstData)
                    {
                        string tempLine = line;

                        // This test runs before quotes and CR are removed, so the second emptiness
                        // test after cleaning catches rows that held only those characters.
                        if (tempLine == "" || tempLine.StartsWith("Remark") || tempLine.StartsWith("Type")) continue;
                        tempLine = tempLine.Replace("\"", string.Empty);
                        tempLine = tempLine.Replace("\0", string.Empty);
                        tempLine = tempLine.Replace("\r", string.Empty);
                        tempLine = tempLine.Replace("\n", string.Empty);

                        if (tempLine == "") continue;

                        string[] tempData = tempLine.Split(',');

                        const int dataCount = 8;

                        string[] arrLine = new string[dataCount];

                        // arrLine[7] (Remark) stays null for rows that are folded here.
                        if (tempData.Length > dataCount) // Comment Contains ','
                        {
                            // Example: with nine fields, fields 0 to 6 are copied and fields 7 and
                            // 8 are appended to field 6, giving "f6/ f7/ f8".
                            for (int i = 0; i < tempData.Length; i++)
                            {
                                if (i < dataCount-1)
                                {
                                    arrLine[i] = tempData[i];
                                    continue;
                                }
                                arrLine[dataCount-2] += "/ " + tempData[i];
                            }
                        }
                        else if (tempData.Length < dataCount)
                        {
                            // Short rows are padded with empty strings up to eight fields, so a
                            // seven-field row gets an empty Remark.
                            for (int j = 0; j < arrLine.Length; j++)
                            {
                                if (tempData.Length - 1 < j)
                                {
                                    arrLine[j] = "";
                                    continue;
                                }

                                arrLine[j] = tempData[j];
                            }
                        }
                        else
                        {
                            arrLine = tempData;
                        }

                        AddContactModel(ref dicContacts, arrLine, mode);
                    }
                    csvStreamReader.Close();
                }
            }
            catch (Exception ex)
            {
                string serviceClassName = MethodBase.GetCurrentMethod()?.DeclaringType?.Name;
                string methodName = MethodBase.GetCurrentMethod().Name;
                ExceptionManager.Instance.Add(serviceClassName, methodName, nameof(LoadCsvCommentFile), "Unexpected exception : " + ex.ToString());
            }

        }

        /// <summary>
        /// Parses one or more IL exports into logicTree and dicContacts. The tree is cleared once,
        /// so it ends up holding outputs from all listed files, while the static parse state is
        /// reset per file. Each row passes through a fixed chain: IsAbnormalLine and
        /// SetCommandBlock turn one or more rows into a command and a tab-separated operand line,
        /// the sizing helpers set widths, the rewriting helpers expose every device to the regexes,
        /// the flag and stack helpers update logicLine, and SetLogicTree records the operands. A
        /// failing row is logged and skipped; a failing file is logged and the next file is read.
        /// </summary>
        public static void LoadCsvMitsubishiILFile(Dictionary<string, List<string>> logicTree, ref SortedDictionary<string, ContactModel> dicContacts, SortedDictionary<string, ContactModel> dicLabels, List<string> lstILPath)
        {
            logicTree.Clear();
            foreach (var filePath in lstILPath)
            {
                try
                {
                    using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    using (StreamReader csvStreamReader = new StreamReader(fs, Encoding.Default))
                    {
                        // Data Load
                        string[] lstRows = csvStreamReader.ReadToEnd().Split('\n');
                        // addressList is per file, and its contents go to dicContacts at the end
                        // of that file.
                        SortedDictionary<string, string> addressList = new SortedDictionary<string, string>();
                        csvStreamReader.Close();

                        string prevcmd = string.Empty;
                        string line = string.Empty;

                        // Starting with isPrevEnd true makes the first LD of each file a rung
                        // start.
                        bool isLogicStart = true;
                        bool isLogicEnd = false;
                        bool isPrevEnd = true;
                        bool isPush = false;
                        bool isPop = false;
                        bool isPeak = false;

                        // Resetting here keeps rung conditions, jump lines and stack snapshots
                        // from crossing from one file into the next.
                        logicLine.Clear();
                        jumpLine.Clear();
                        logicBuffer.Clear();
                        tempHiddenPush.Clear();
                        pushPopBuffer.Clear();

                        string CommandBlock = string.Empty;

                        #region Regex Pattern
                        string devicePattern = @"\b(SB|SD|SM|ST|SW|ZR|[BCDFLMRTWXYZ])[0-9A-F]{1,}(\.[0-9A-F]){0,}\b";
                        string wordDevicePattern = @"\b(SD|ST|SW|ZR|[CDRTWZ])[0-9A-F]{1,}(\.[0-9A-F]){0,}\b";
                        string bitDevicePattern = @"\b(SB|SM|[BFLMXY])[0-9A-F]{1,}\b";
                        // A device matching hexDevicePattern has its number parsed and printed as
                        // hex in SetLogicTree and SeperateBitConstant.
                        string hexDevicePattern = @"\b(SB|SW|[BWXY])[0-9A-F]{1,}(\.[0-9A-F]){0,}\b";
                        string deviceHeaderPattern = @"\b(SB|SD|SM|ST|SW|ZR|[BCDFLMRTWXYZ])";
                        // BlockBitPattern matches a K digit count in front of a bit device, such
                        // as "K4M0"; the helpers take that digit times four as the number of bits
                        // it spans.
                        string BlockBitPattern = @"\bK+[1-8]+(SB|SM|[BFLMXY])+[0-9A-F]{1,}\b";
                        // Matches constants such as K10 or H10 (digits only). Its last field is taken as
                        // the repeat count by groupSize below; "H" counts are parsed as decimal here.
                        string constantPattern = @"\b[HKEU][0-9]{1,}\b";
                        string ZIndexPattern = @"\b(SB|SD|SM|ST|SW|ZR|[BCDFLMRTWXYZ])[0-9A-F]{1,}(\.[0-9A-F]){0,}Z|ZZ[0-9]{1,}\b";
                        #endregion

                        Regex deviceRegex = new Regex(devicePattern);
                        Regex wordDeviceRegex = new Regex(wordDevicePattern);
                        Regex bitDeviceRegex = new Regex(bitDevicePattern);
                        Regex hexDeviceRegex = new Regex(hexDevicePattern);
                        Regex deviceHeaderRegex = new Regex(deviceHeaderPattern);
                        Regex BlockBitRegex = new Regex(BlockBitPattern);
                        Regex constantRegex = new Regex(constantPattern);
                        Regex ZIndexRegex = new Regex(ZIndexPattern);


                        // OPSA를 통해 변환한 csv의 FileStart -> ProgramStart
                        for (var i = 1; i < lstRows.Length; i++)
                        {
                            try
                            {
                                string nextLine;
                                string cmd = string.Empty;
                                string device = string.Empty;
                                int groupSize = 1;
                                int wordGroupSize = 1;
                                int bitGroupSize = 1;
                                int lineKind = 0;
                                int caseNum = 0;

                                line = lstRows[i];
                                // The following row is passed along so IsAbnormalLine can tell
                                // whether this instruction continues there; the last row gets an
                                // empty next line.
                                nextLine = i + 1 < lstRows.Length ? lstRows[i + 1] : string.Empty;
                                lineKind = IsAbnormalLine(ref line, ref nextLine, ref cmd, ref device);

                                // Rows that are headers, blank, END, or the first part of a
                                // multi-row instruction stop here; SetCommandBlock returns true
                                // only when a complete command and operand line are ready.
                                if (!SetCommandBlock(lineKind, ref CommandBlock, ref cmd, device, ref line)) continue;

                                char[] cDelimiter = { '\t' };
                                string[] lineFields = line.Split(cDelimiter);

                                // Example: operand line "D0\tD100\tK10" gives groupSize 10;
                                // without a trailing constant it is 1.
                                groupSize = constantRegex.Matches(lineFields[lineFields.Length - 1]).Count != 0 ? int.Parse(lineFields[lineFields.Length - 1].Substring(1)) : 1;

                                // The case is fixed on the line as SetCommandBlock produced it,
                                // before MovLogic strips any K prefix or Z suffix that the case
                                // tests look for.
                                CheckSourceDestinationCase(ref caseNum, line, bitDeviceRegex, wordDeviceRegex, BlockBitRegex, ZIndexRegex);
                                MovLogic(ref wordGroupSize, ref bitGroupSize, groupSize, BlockBitRegex, caseNum, cmd, ref line);
                                SizeDecisionLogic(ref wordGroupSize, ref bitGroupSize, groupSize, cmd);
                                // The regex passed in here is hexDeviceRegex, which becomes the
                                // HexRegex parameter.
                                SeperateBitConstant(BlockBitRegex, hexDeviceRegex, ref line);
                                ZIndexLogic(ZIndexRegex, ref line);
                                StringLogic(ref wordGroupSize, deviceRegex, cmd, ref line);
                                // JumpLogic sees the fully rewritten line, which is what a jump
                                // target later replays as its condition.
                                JumpLogic(cmd, device, line);
                                // StartEndLogic has to run before the two stack helpers, which
                                // read the flags it sets for this row.
                                StartEndLogic(ref isLogicStart, ref isLogicEnd, ref isPush, ref isPop, ref isPeak, ref isPrevEnd, cmd, line);
                                HiddenPushPopLogic(isLogicStart, isLogicEnd, ref prevcmd, cmd);
                                PushPopLogic(isPush, isPop, isPeak);

                                // Flags and sizes go to SetLogicTree packed as [isLogicStart,
                                // isLogicEnd] and [bitGroupSize, wordGroupSize].
                                bool[] booleanArr = { isLogicStart, isLogicEnd };
                                int[] integerArr = { bitGroupSize, wordGroupSize };

                                // deviceRegex and deviceHeaderRegex are passed in as SetLogicTree's
                                // DeviceRegex and HeaderRegex. hexDeviceRegex (B/W/X/Y/SB/SW)
                                // decides which devices have hexadecimal numbering.
                                SetLogicTree(deviceRegex, deviceHeaderRegex, hexDeviceRegex, line, cmd, addressList, logicTree, booleanArr, integerArr, caseNum);
                            }
                            catch(Exception ex)
                            {
                                string serviceClassName = MethodBase.GetCurrentMethod()?.DeclaringType?.Name;
                                string methodName = MethodBase.GetCurrentMethod().Name;
                                ExceptionManager.Instance.Add(serviceClassName, methodName, "ReadILFileLine", "Unexpected exception : " + ex.ToString());
                            }
                        }

                        // Contacts are created only after the whole file is read, from the
                        // addresses SetLogicTree collected.
                        SetContactList(addressList, ref dicContacts);

                        csvStreamReader.Close();
                    }
                }
                catch (Exception ex)
                {
                    string serviceClassName = MethodBase.GetCurrentMethod()?.DeclaringType?.Name;
                    string methodName = MethodBase.GetCurrentMethod().Name;
                    ExceptionManager.Instance.Add(serviceClassName, methodName, nameof(LoadCsvILFile), "Unexpected exception : " + ex.ToString());
                }
            }
        }

        /// <summary>
        /// Classifies one raw tab-separated row: 0 to skip it, 1 for a row that completes an
        /// instruction, 2 for one whose instruction continues on the next row. Rows with text in
        /// field 1, header rows starting with PLC, Module or Step, and END rows are skipped.
        /// Otherwise cmd is field 2 and device is field 3 with backslashes removed, and a next row
        /// with an empty command field but a device in field 3 marks this row as continued. line
        /// comes back cleaned of quotes, CR and NUL.
        /// </summary>
        public static int IsAbnormalLine(ref string line, ref string nextLine, ref string cmd, ref string device)
        {
            line = line.Replace("\"", string.Empty);
            line = line.Replace("\r", string.Empty);
            line = line.Replace("\0", string.Empty);

            if (string.IsNullOrEmpty(line)) return 0;

            char[] lineDelimiter = { '\t' };
            string[] lineBlocks = line.Split(lineDelimiter);

            if (!string.IsNullOrEmpty(lineBlocks[1])) return 0;
            if (line.StartsWith("PLC")) return 0;
            if (line.StartsWith("Module")) return 0;
            if (line.StartsWith("Step")) return 0;
            if (lineBlocks[2].Equals("END")) return 0;
            if (lineBlocks.Length < 2) return 0;


            cmd = lineBlocks[2];
            device = lineBlocks[3].Contains("\\") ? lineBlocks[3].Replace("\\", string.Empty) : lineBlocks[3];

            nextLine = nextLine.Replace("\"", string.Empty);
            nextLine = nextLine.Replace("\r", string.Empty);
            nextLine = nextLine.Replace("\0", string.Empty);
            string[] nextLineBlocks = nextLine.Split(lineDelimiter);

            if (string.IsNullOrEmpty(nextLineBlocks[2]) && !string.IsNullOrEmpty(nextLineBlocks[3])) return 2;

            return 1;
        }

        /// <summary>
        /// Sets caseNum from the kinds of the first two fields of a two- or three-field operand
        /// line, testing bit (plain or block form) before word before Z-indexed, so MovLogic can
        /// size BMOV sources and destinations. Example: "K4M0\tD100\tK1" is bit to word, case 2;
        /// "D0\tD100\tK5" is word to word, case 1. Any other field count, or a pair outside the
        /// table, gives 0.
        /// </summary>
        private static void CheckSourceDestinationCase(ref int caseNum, string line, Regex BitRegex, Regex WordRegex, Regex BlockBitRegex, Regex ZIndexRegex)
        {

            char[] cDelimiter = { '\t' };
            string[] tempLines = line.Split(cDelimiter);

            if (tempLines.Length == 2 || tempLines.Length == 3)
            {
                if (BitRegex.Matches(tempLines[0]).Count != 0 || BlockBitRegex.Matches(tempLines[0]).Count != 0)
                {
                    if (BitRegex.Matches(tempLines[1]).Count != 0 || BlockBitRegex.Matches(tempLines[1]).Count != 0)
                    {
                        caseNum = 1;
                        return;
                    }
                    else if (WordRegex.Matches(tempLines[1]).Count != 0)
                    {
                        caseNum = 2;
                        return;
                    }
                    else if (ZIndexRegex.Matches(tempLines[1]).Count != 0)
                    {
                        caseNum = 4;
                        return;
                    }
                    else
                    {
                        caseNum = 0;
                        return;
                    }
                }
                else if (WordRegex.Matches(tempLines[0]).Count != 0)
                {
                    if (BitRegex.Matches(tempLines[1]).Count != 0 || BlockBitRegex.Matches(tempLines[1]).Count != 0)
                    {
                        caseNum = 3;
                        return;
                    }
                    else if (WordRegex.Matches(tempLines[1]).Count != 0)
                    {
                        caseNum = 1;
                        return;
                    }
                    else
                    {
                        caseNum = 0;
                        return;
                    }
                }
                else if (ZIndexRegex.Matches(tempLines[0]).Count != 0)
                {
                    if (WordRegex.Matches(tempLines[1]).Count != 0)
                    {
                        caseNum = 5;
                        return;
                    }
                    else if (ZIndexRegex.Matches(tempLines[1]).Count != 0)
                    {
                        caseNum = 6;
                        return;
                    }
                    else
                    {
                        caseNum = 0;
                        return;
                    }
                }
                else
                {
                    caseNum = 0;
                    return;
                }

            }
            else
            {
                caseNum = 0;
                return;
            }
        }

        /// <summary>
        /// Expands block-bit operands: "K2M10" becomes 8 consecutive M bits, written as
        /// tab-separated fields in place of the whole line, one device number apart. Hex device
        /// headers are counted in hex.
        /// </summary>
        private static void SeperateBitConstant(Regex BlockBitRegex, Regex HexRegex, ref string line)
        {
            var result = BlockBitRegex.Matches(line);
            line = result.Count == 0 ? line : string.Empty;

            foreach (var match in result)
            {
                string constant = match.ToString().Substring(2);
                int repeatCount = int.Parse(match.ToString().Substring(1, 1)) * 4;
                // SM and SB keep a two-letter prefix while the number is stepped; other bit
                // prefixes keep one letter.
                int devCharCount = constant.StartsWith("SM") || constant.StartsWith("SB") ? 2 : 1;

                for (int i = 0; i < repeatCount; i++)
                {
                    // Every expanded field is followed by a tab, so splitting the rebuilt line
                    // leaves an empty last field.
                    line += constant + "\t";
                    if (HexRegex.Matches(constant).Count == 0)
                    {
                        // Decimal devices step in base ten: "M10" is followed by "M11".
                        constant = constant.Substring(0, devCharCount) + (int.Parse(constant.Substring(devCharCount)) + 1).ToString();
                    }
                    else
                    {
                        // Hex devices step in base sixteen and are printed in upper case: "X1E" is
                        // followed by "X1F" and then "X20".
                        constant = constant.Substring(0, devCharCount) + (int.Parse(constant.Substring(devCharCount), System.Globalization.NumberStyles.HexNumber) + 1).ToString("X");
                    }
                }
            }
        }

        /// <summary>
        /// Joins multi-row instructions into one command and operand line. Kind 0 rows are dropped,
        /// kind 2 rows are appended to CommandBlock and wait, and a kind 1 row either becomes the
        /// line on its own (its device field) or closes the pending block. Example: "MOV" with "D0"
        /// as kind 2, then an empty command with "D10" as kind 1, builds "\tMOV\tD0\t\tD10", which
        /// yields cmd "MOV" and line "D0\tD10". Returns true only when line and cmd are ready.
        /// </summary>
        private static bool SetCommandBlock(int lineKind, ref string CommandBlock, ref string cmd, string device, ref string line)
        {
            if (lineKind.Equals(0)) return false;

            if (lineKind.Equals(2))
            {
                CommandBlock += "\t" + cmd + "\t" + device;
                return false;
            }
            else
            {
                line = string.Empty;

                if (string.IsNullOrEmpty(CommandBlock))
                {
                    line += device;
                }
                else
                {
                    CommandBlock += "\t" + cmd + "\t" + device;
                    char[] delimiter = { '\t' };
                    string[] commands = CommandBlock.Split(delimiter);

                    // CommandBlock starts with a tab, so index 1 is the first row's command; the
                    // empty command fields of continuation rows are dropped by the emptiness test
                    // below.
                    cmd = commands[1];
                    for (int i = 2; i < commands.Length; i++)
                    {
                        if (!string.IsNullOrEmpty(commands[i]))
                        {
                            line = string.IsNullOrEmpty(line) ? line + commands[i] : line + "\t" + commands[i];
                        }
                    }
                    CommandBlock = string.Empty;
                }

                return true;
            }
        }

        /// <summary>
        /// Expands every device token in line into single addresses, adds them to addressList with
        /// their type, and passes each to AddLogicTree; the last token is the destination. A prefix
        /// missing from addressInfo is typed CONSTANT and a dotted word device becomes BIT, both
        /// taking the bit branch. Only the first address of the row can carry isLogicStart, since
        /// it is cleared after each address.
        /// </summary>
        private static void SetLogicTree(Regex DeviceRegex, Regex HeaderRegex, Regex HexRegex, string line, string cmd, SortedDictionary<string, string> addressList, Dictionary<string, List<string>> logicTree, bool[] booleanArr, int[] integerArr, int caseNum)
        {
            MatchCollection mCollection = DeviceRegex.Matches(line);
            int countOfResult = mCollection.Count;
            int countOfIteration = 1;

            bool isLogicStart = booleanArr[0];
            bool isLogicEnd = booleanArr[1];

            int bitGroupSize = integerArr[0];
            int wordGroupSize = integerArr[1];
            // The word width before any operand is resized; ResizeLogic uses it as the original
            // word count.
            int orgWordGroupSize = integerArr[1];

            foreach (var mResult in mCollection)
            {
                string val = ((Match)mResult).Value;
                MatchCollection headerAddressArr = HeaderRegex.Matches(val);

                string headerAddress = headerAddressArr[0].Value;
                int headerAddressLength = headerAddressArr[0].Length;

                string deviceType = addressInfo.ContainsKey(headerAddress) ? addressInfo[headerAddress] : "CONSTANT";
                if (deviceType.Equals("WORD") && val.Contains("."))
                {
                    deviceType = "BIT";
                }
                int length = val.Length;

                // Hex-numbered devices are stepped and printed in hex, which also drops leading
                // zeros: "X0010" is recorded as "X10".
                bool convertHexToDec = HexRegex.Matches(val).Count != 0;
                bool isDestination = (countOfResult == countOfIteration++);
                ResizeLogic(cmd, countOfIteration, orgWordGroupSize, caseNum, ref wordGroupSize, ref bitGroupSize, ref isDestination);

                if (deviceType.Equals("WORD"))
                {
                    // Example: "D100" with wordGroupSize 2 gives D100 and D101; "W1F" gives W1F
                    // and W20.
                    for (int i = 0; i < wordGroupSize; i++)
                    {
                        string tempAddrNum = (convertHexToDec)
                            ? (int.Parse(val.Substring(headerAddressLength), System.Globalization.NumberStyles.HexNumber) + i).ToString("X")
                            : (int.Parse(val.Substring(headerAddressLength)) + i).ToString();
                        string tempAddress = val.Substring(0, headerAddressLength) + tempAddrNum;

                        AddAddress(addressList, tempAddress, deviceType);
                        AddLogicTree(logicTree, tempAddress, isLogicStart, isLogicEnd, isDestination);
                        isLogicStart = false;
                    }
                }
                else
                {
                    for (int i = 0; i < bitGroupSize; i++)
                    {
                        string tempAddress;
                        // For a dotted device the bit number steps in hex while the word part
                        // stays fixed: "D100.F" with 2 bits gives D100.F and D100.10.
                        if (val.Contains("."))
                        {
                            string bitNum = val.Split('.')[1];
                            string originAddress = val.Split('.')[0];

                            string tempAddrNum = (convertHexToDec)
                                ? int.Parse(originAddress.Substring(headerAddressLength), System.Globalization.NumberStyles.HexNumber).ToString("X")
                                : int.Parse(originAddress.Substring(headerAddressLength)).ToString();

                            string tempBitNum = (int.Parse(bitNum, System.Globalization.NumberStyles.HexNumber) + i).ToString("X");
                            tempAddress = originAddress.Substring(0, headerAddressLength) + tempAddrNum + "." + tempBitNum;
                        }
                        else
                        {
                            // Example: "M10" with bitGroupSize 16 gives M10 through M25 in
                            // decimal.
                            string tempAddrNum = (convertHexToDec)
                                ? (int.Parse(val.Substring(headerAddressLength), System.Globalization.NumberStyles.HexNumber) + i).ToString("X")
                                : (int.Parse(val.Substring(headerAddressLength)) + i).ToString();

                            tempAddress = val.Substring(0, headerAddressLength) + tempAddrNum;
                        }

                        AddAddress(addressList, tempAddress, deviceType);
                        AddLogicTree(logicTree, tempAddress, isLogicStart, isLogicEnd, isDestination);
                        isLogicStart = false;
                    }
                }
            }
        }


        /// <summary>
        /// Turns each collected address into an eight-field row and adds it in Address mode, so an
        /// address already in dicContacts keeps its existing contact. DataType is looked up again
        /// from the address prefix, two letters first and then one, so a dotted address such as
        /// "D100.1" gets WORD from D.
        /// </summary>
        private static void SetContactList(SortedDictionary<string, string> addressList, ref SortedDictionary<string, ContactModel> dicContacts)
        {
            foreach (var keyValue in addressList)
            {
                string[] tempData = new string[8];
                tempData[0] = "Tag";
                tempData[1] = "VariableComment";
                tempData[2] = "BASE";
                tempData[3] = keyValue.Key;

                // Substring(0, 2) needs at least two characters; every address here is a prefix
                // followed by a number, so this holds.
                if (addressInfo.ContainsKey(keyValue.Key.Substring(0, 2)))
                {
                    tempData[4] = addressInfo[keyValue.Key.Substring(0, 2)];
                }
                else if (addressInfo.ContainsKey(keyValue.Key.Substring(0, 1)))
                {
                    tempData[4] = addressInfo[keyValue.Key.Substring(0, 1)];
                }
                else
                {
                    tempData[4] = string.Empty;
                }
                tempData[5] = string.Empty;
                tempData[6] = string.Empty;
                tempData[7] = string.Empty;

                AddContactModel(ref dicContacts, tempData, AddContactMode.Address);
            }
        }

        /// <summary>
        /// Reads a tab-separated comment export, one device and its comment per row, and applies
        /// each row to dicContacts in the given mode. The first line and any row starting with
        /// "Device" are skipped. Device names are normalized to the form SetLogicTree records, so
        /// Comment mode finds the matching contacts: W, B, X, Y, SB and SW devices are reparsed as
        /// hex and printed in upper case without leading zeros, and a dotted bit number is kept as
        /// written. Type and Scope are fixed and Label stays empty.
        /// </summary>
        public static void LoadCsvMitsubishiCommentFile(ref SortedDictionary<string, ContactModel> dicContacts, string csvPath, AddContactMode mode)
        {
            try
            {
                using (FileStream fs = new FileStream(csvPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (StreamReader csvStreamReader = new StreamReader(fs, Encoding.Default))
                {
                    // Data Load
                    string[] lstData = csvStreamReader.ReadToEnd().Split('\n');
                    for (var i = 1; i < lstData.Length; i++)
                    {
                        string line = lstData[i];
                        if (line.Equals(string.Empty)) continue;
                        line = line.Replace("\"", string.Empty);
                        line = line.Replace("\0", string.Empty);
                        line = line.Replace("\r", string.Empty);
                        line = line.Replace("\n", string.Empty);

                        if (string.IsNullOrEmpty(line)) continue;

                        string[] tempData = line.Split('\t');

                        if (tempData[0].StartsWith("Device")) continue;

                        string[] arrData = new string[8];
                        arrData[0] = "Tag";
                        arrData[1] = "VariableComment";
                        arrData[2] = string.Empty;
                        string bitNum = string.Empty;

                        if (tempData[0].Contains("."))
                        {
                            bitNum = tempData[0].Split('.')[1];
                            tempData [0] = tempData[0].Split('.')[0];
                        }

                        if (tempData[0].StartsWith("W") || tempData[0].StartsWith("B") || tempData[0].StartsWith("X") || tempData[0].StartsWith("Y"))
                        {
                            // Example: "X0010" becomes "X10" and "W00a" becomes "WA"; a name that
                            // is not valid hex throws and the catch ends the read.
                            tempData[0] = tempData[0].Substring(0, 1) + int.Parse(tempData[0].Substring(1), System.Globalization.NumberStyles.HexNumber).ToString("X");
                        }
                        else if (tempData[0].StartsWith("SB") || tempData[0].StartsWith("SW"))
                        {
                            tempData[0] = tempData[0].Substring(0, 2) + int.Parse(tempData[0].Substring(2), System.Globalization.NumberStyles.HexNumber).ToString("X");
                        }

                        if (!string.IsNullOrEmpty(bitNum))
                        {
                            tempData[0] += "." + bitNum;
                        }

                        arrData[3] = tempData[0];

                        // A dotted name is always BIT; otherwise the type comes from the prefix
                        // table, two letters before one.
                        if (addressInfo.ContainsKey(tempData[0].Substring(0, 2)))
                        {
                            arrData[4] = tempData[0].Contains(".")
                                ? "BIT"
                                : addressInfo[tempData[0].Substring(0, 2)];
                        }
                        else if (addressInfo.ContainsKey(tempData[0].Substring(0, 1)))
                        {
                            arrData[4] = tempData[0].Contains(".")
                                ? "BIT"
                                : addressInfo[tempData[0].Substring(0, 1)];
                        }
                        else
                        {
                            arrData[4] = string.Empty;
                        }
                        arrData[5] = string.Empty;

                        // The comment is taken only when the row has exactly two fields; a row
                        // with more or fewer tabs is stored with an empty comment.
                        if(tempData.Length == 2)
                        {
                            arrData[6] = tempData[1];
                        }
                        else
                        {
                            arrData[6] = string.Empty;
                        }
                        
                        arrData[7] = string.Empty;

                        AddContactModel(ref dicContacts, arrData, mode);
                    }
                    csvStreamReader.Close();
                }
            }
            catch (Exception ex)
            {
                string serviceClassName = MethodBase.GetCurrentMethod()?.DeclaringType?.Name;
                string methodName = MethodBase.GetCurrentMethod().Name;
                ExceptionManager.Instance.Add(serviceClassName, methodName, nameof(LoadCsvCommentFile), "Unexpected exception : " + ex.ToString());
            }
        }

        /// <summary>
        /// Returns "CPU_" + last token + "CPU" from the first row after the first line whose text
        /// contains "CPU", so a last token "ABC" gives "CPU_ABCCPU"; the result is empty when the
        /// file is missing or no row matches. There is no try here, so a read error reaches the
        /// caller.
        /// </summary>
        public static string ReadMitsubishiCPUType(string ILPath)
        {
            if (!File.Exists(ILPath)) return string.Empty;

            using (FileStream fs = new FileStream(ILPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (StreamReader csvStreamReader = new StreamReader(fs, Encoding.Default))
            {
                // Data Load
                string[] lstData = csvStreamReader.ReadToEnd().Split('\n');
                SortedDictionary<string, string> addressList = new SortedDictionary<string, string>();
                csvStreamReader.Close();

                for (var i = 1; i < lstData.Length; i++)
                {
                    string line = lstData[i];
                    line = line.Replace("\"", string.Empty);
                    line = line.Replace("\r", string.Empty);
                    line = line.Replace("\0", string.Empty);
                    if (line.Contains("CPU"))
                    {
                        char[] delimiter = { '\t', ' ' };
                        // Splitting on tab and space makes the last token the text after the final
                        // separator.
                        string[] tempLines = line.Split(delimiter);

                        return "CPU_" + tempLines[tempLines.Length - 1] + "CPU";
                    }
                }
                csvStreamReader.Close();
            }
            return string.Empty;
        }

        /// <summary>
        /// Writes each contact's Remark into column 8 of the row whose Address column (4) is the
        /// key. Blank lines are dropped, and the file is rewritten with the system line ending. A
        /// null Remark on a short row throws.
        /// </summary>
        public static void SaveCsvRemarkFile(Dictionary<string, ContactModel> dicContacts, String csvPath)
        {
            if (dicContacts.Count == 0) return;

            string header = string.Empty;
            string[] lstData;

            using (FileStream fs = new FileStream(csvPath, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite))
            using(StreamReader csvStreamReader = new StreamReader(fs, Encoding.Default))
            {
                header = csvStreamReader.ReadLine();
                lstData = csvStreamReader.ReadToEnd().Split(Environment.NewLine.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                foreach (var pair in dicContacts)
                {
                    // Only the first row whose fourth field equals the key is updated, and each
                    // key searches the whole list again.
                    int findIndex = Array.FindIndex(lstData, x => x.Split(',').ElementAtOrDefault(3) == pair.Key);

                    if (findIndex == -1) continue;

                    if (lstData[findIndex].Split(',').Length < 8)
                    {
                        // On a short row the remark is appended as one more field, so it lands in
                        // column 8 only when the row had seven fields; a five-field row gets it in
                        // column 6.
                        lstData[findIndex] += "," + pair.Value.Remark.Replace("\r", "");
                    }
                    else
                    {
                        string[] arrData = lstData[findIndex].Split(',');

                        // An empty or null remark leaves the existing column 8 as it was.
                        if (!string.IsNullOrEmpty(pair.Value.Remark))
                        {
                            arrData[7] = pair.Value.Remark.Replace("\r", "");
                        }

                        lstData[findIndex] = string.Join(",", arrData);
                    }
                }
                csvStreamReader.Close();
            }

            // The header line read first is written back unchanged ahead of the data rows; the
            // file is rewritten only after the reader has been disposed.
            IEnumerable<string> Contents = new[] { header }.ToList().
                Concat(lstData);

            File.WriteAllLines(csvPath, Contents, System.Text.Encoding.Default);
        }

        /// <summary>
        /// Loads a CSV into a DataTable with one string column per header field (trimmed) and one
        /// row per later non-empty line. Fields are split on every comma with no quote handling; a
        /// line with more fields than the header throws, and a shorter one leaves the remaining
        /// columns as DBNull. Data fields are not trimmed, so a CR before \n stays at the end of
        /// the last field.
        /// </summary>
        public static DataTable LoadCsvLogListToDataTable(string csvPath)
        {
            bool isFirst = false;

            DataTable dt = new DataTable();
            using (FileStream fs = new FileStream(csvPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (StreamReader csvStreamReader = new StreamReader(fs, Encoding.Default))
            {
                // Data Load
                string sCSVResult = csvStreamReader.ReadToEnd();
                string[] lstData = sCSVResult.Split('\n');

                foreach (var data in lstData)
                {
                    if (data == "") continue;

                    char[] delimiter = { ',' };
                    if (!isFirst)
                    {
                        string[] arrHeader = data.Split(delimiter);
                        foreach (var header in arrHeader)
                        {
                            dt.Columns.Add(header.Trim());
                        }

                        isFirst = true;
                        continue;
                    }

                    string[] arrData = data.Split(delimiter);
                    dt.Rows.Add(arrData);
                }
                csvStreamReader.Close();
            }

            return dt;
        }

        #region Private Fields
        private static string logSaveFilePath = string.Empty;
        private static Dictionary<string, StreamWriter> _dicswLogs = new Dictionary<string, StreamWriter>();
        /// <summary>
        /// Device prefix to BIT, WORD or BIT/WORD, filled by one of the Init methods; every parser
        /// and loader that types a device reads it.
        /// </summary>
        private static Dictionary<string, string> addressInfo = new Dictionary<string, string>(); // string : type
        /// <summary>
        /// Commands LoadCsvILFile records without widening, filled by the Init methods.
        /// </summary>
        private static List<string> singleBitCmdList = new List<string>();
        /// <summary>
        /// Copy of logicLine taken at the last output row, restored by RunHiddenPop when an OR
        /// block closes with ANB.
        /// </summary>
        private static Dictionary<string, bool> tempHiddenPush = new Dictionary<string, bool>();
        /// <summary>
        /// Commands seen since the rung start that follows an output, checked by IsORBlock.
        /// </summary>
        private static List<string> tempORBlock = new List<string>();
        /// <summary>
        /// Addresses of the current rung with their flags; both parsers and all their helpers use
        /// this one static dictionary, so parses running at the same time would share it.
        /// </summary>
        private static Dictionary<string, bool> logicLine = new Dictionary<string, bool>();
        /// <summary>
        /// Jump target to the operand line of the jump that named it, filled and replayed by
        /// JumpLogic.
        /// </summary>
        private static Dictionary<string, string> jumpLine = new Dictionary<string, string>();
        private static Stack<Dictionary<string, bool>> logicBuffer = new Stack<Dictionary<string, bool>>();
        /// <summary>
        /// Stack of condition snapshots pushed, read and popped by PushPopLogic.
        /// </summary>
        private static Stack<Dictionary<string, bool>> pushPopBuffer = new Stack<Dictionary<string, bool>>();

        #endregion Private Fileds
    }
}
