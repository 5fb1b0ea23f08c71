/*
 * Reads and writes the XML files behind a project: one project file that holds the project's
 * fields and a list of machines with their contact lists, separate profile files for the timing,
 * box plot and histogram views, and a per-user dictionary of colors and settings. Most models are
 * mapped by reflection. Each public property is written as a child element named after the
 * property, holding its ToString text, and is read back by matching element names, so renaming a
 * property changes the file format. Saves of the open project take the file location from
 * DataMart.Project and apply DataMart.RemoveReadyMachines. The project file must already exist, as
 * CreateProject writes it, before SaveProject or SaveMachine loads it. Sequence profiles are read
 * into and written from the shared lists in ViewModels.
 */
using Jalvatia.Common;
using Jalvatia.Fendaza;
using Jalvatia.PLC.DataModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

namespace Jalvatia.Utils
{
    public static class XmlUtil
    {
        // Stored and chosen paths are split at the Windows separator and, where the platform's
        // own separator differs (Mono on Linux), at that one too.
        private static readonly char[] PATH_SEPARATORS = { '\\', Path.DirectorySeparatorChar };

        #region Project
        /// <summary>
        /// ACTION 생성 = New Project
        /// </summary>
        public static ProjectModel CreateProject(ProjectModel projectModel)
        {
            // The project folder has to exist before XmlDocument.Save can write into it, so it is
            // created first when missing.
            DirectoryUtil.NotExistCreate(projectModel.Path);

            XmlDocument xmlDoc = new XmlDocument();
            XmlElement xmlProject = CreateXmlElementProject(xmlDoc, projectModel);
            xmlDoc.AppendChild(xmlProject);
            // The file is named after the project and placed inside its folder. SaveProject and
            // SaveMachine later rebuild this same name from DataMart.Project to find the file
            // again.
            xmlDoc.Save(Path.Combine(projectModel.Path, projectModel.Name + ".xml"));

            return projectModel;
        }

        /// <summary>
        /// ACTION 생성 = New Project
        /// </summary>
        public static ProjectModel NewProject(ProjectModel projectModel)
        {
            // Only forwards to CreateProject, so both entry points produce the same file.
            return CreateProject(projectModel);
        }

        /// <summary>
        /// ACTION 저장 = Save Project
        /// </summary>
        public static ProjectModel SaveProject(ProjectModel projectModel)
        {
            // The timestamp is set before the property loop, so the new ModifyDate is one of the
            // values written into the file.
            projectModel.ModifyDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // The file is found through the open project in DataMart, not through projectModel.
            // projectModel only supplies the values written into the existing elements.
            var filePath = Path.Combine(DataMart.Project.Path, DataMart.Project.Name + ".xml");

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(filePath);

            // A file without a Project root leaves nodeProject null, and the indexer below then
            // throws.
            var nodeProject = xmlDoc.SelectSingleNode("Project");

            List<PropertyInfo> lstProperty = new List<PropertyInfo>(projectModel.GetType().GetProperties());
            foreach (PropertyInfo pi in lstProperty)
            {
                // The indexer returns the first child element with that name, or null. Properties
                // with no matching element are skipped, so this save never adds project fields
                // that the file lacks.
                var nodeItem = nodeProject[pi.Name];
                if (nodeItem != null)
                {
                    // A null property value is written as empty text rather than leaving the old
                    // text in place.
                    nodeItem.InnerText = pi.GetValue(projectModel) != null ? pi.GetValue(projectModel).ToString() : string.Empty;
                }
            }

            //Machine All Remove
            if (DataMart.Project.MachineList.Count == 0)
            {
                // With no machines in the project, the Items element is simply emptied.
                RemoveAllElementMachine(xmlDoc);
            }
            else
            {
                // Pending removals are applied and the list is cleared, so the same GUIDs are not
                // removed again on the next save.
                foreach (var guid in DataMart.RemoveReadyMachines)
                {
                    RemoveMachine(xmlDoc, guid);
                }
                DataMart.RemoveReadyMachines.Clear();

                // Items is emptied and every machine in MachineList is then written again, so the
                // machine order in the file follows MachineList.
                RemoveAllElementMachine(xmlDoc);

                foreach (var machineModel in DataMart.Project.MachineList)
                {
                    // Each call receives this shared document, so every machine lands in it.
                    // SaveMachine also writes the file on each call.
                    SaveMachine(machineModel, xmlDoc);
                }
            }

            // The final save writes the project fields together with all machines, after the saves
            // done inside SaveMachine.
            xmlDoc.Save(filePath);


            return projectModel;
        }

        /// <summary>
        /// ACTION 다른 이름으로 저장 = New Project
        /// </summary>
        public static string SaveAsNewProject(ProjectModel orgPrjModel, string newPrjName, string newPath)
        {
            // Stays empty when the source folder holds no .xml file at its top level. Otherwise it
            // becomes newPath joined with newPrjName, without an extension.
            string result = string.Empty;

            //Root 폴더 복사(디렉토리는 복사하지 않음)
            var files = Directory.EnumerateFiles(orgPrjModel.Path, "*.xml", SearchOption.TopDirectoryOnly);
            foreach (var file in files)
            {
                // Every top-level .xml file is copied under the single target name newPrjName.xml
                // inside newPath.
                Microsoft.VisualBasic.FileIO.FileSystem.CopyFile(file, Path.Combine(newPath, newPrjName + ".xml"));
                result = Path.Combine(newPath, newPrjName);
            }

            //프로젝트 하부 구조에서 LogicFile 폴더 탐색 후 복사
            var folders = Directory.GetDirectories(orgPrjModel.Path);
            foreach (var folder in folders)
            {
                var directories = Directory.GetDirectories(folder);
                foreach (var directory in directories)
                {
                    // The logic folder name comes from the language table, and the test is a
                    // substring match on the full directory path.
                    if (directory.Contains(LanguageUtil.GetStringLanguage("strLogicFilePath")))
                    {
                        // The machine name is the last segment of the machine folder, split at the
                        // Windows separator only.
                        var folderSegments = folder.Split('\\');
                        var machineName = folderSegments[folderSegments.Length - 1];

                        string logicfilePath = Path.Combine(newPath, machineName, LanguageUtil.GetStringLanguage("strLogicFilePath"));
                        // The whole logic folder is copied to newPath/machineName/<logic folder
                        // name>, so the copy keeps the machine-folder layout.
                        Microsoft.VisualBasic.FileIO.FileSystem.CopyDirectory(directory, logicfilePath);
                    }
                }
            }

            return result;
        }
        #region LoadProject
        public static ProjectModel LoadProject(string path)
        {
            // Pending machine removals belong to the project that was open before, so they are
            // dropped before a new file is read.
            DataMart.RemoveReadyMachines.Clear();

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(path);

            XmlNode projectNode = xmlDoc.SelectSingleNode("Project");
            // A file without a Project root is not treated as a project. Callers receive null and
            // must check for it.
            if (projectNode == null)
            {
                return null;
            }

            var folderName = Directory.GetParent(path).Name;
            if (!folderName.Equals(Path.GetFileNameWithoutExtension(path)))
            {
                // The project file is renamed to match its folder. For example, folder "Line1"
                // holding "Old.xml" becomes "Line1/Line1.xml". The rest of the load uses the new
                // name.
                File.Move(path, Path.Combine(Directory.GetParent(path).FullName, folderName + ".xml"));
                path = Path.Combine(Directory.GetParent(path).FullName, folderName + ".xml");
            }
            // Set only when the stored Path differs from the file path. It then holds the file
            // name, which becomes the project Name at the end.
            string projectMCFFileName = string.Empty;

            ProjectModel projectModel = new ProjectModel();

            List<PropertyInfo> lstProperty = new List<PropertyInfo>(projectModel.GetType().GetProperties());
            foreach (PropertyInfo propertyItem in lstProperty)
            {
                // ParentID properties are not read. Every other property needs a matching element
                // under Project, or SelectSingleNode returns null and reading InnerText throws.
                if (!propertyItem.Name.Contains("ParentID"))
                {
                    if (propertyItem.Name.Contains("Path"))   //Project Path
                    {
                        // The stored Path is compared with the path of the file being opened. When
                        // they differ, the location is derived from the file itself, so a moved
                        // project folder still loads.
                        if (!projectNode.SelectSingleNode(propertyItem.Name).InnerText.Equals(path))
                        {
                            List<string> orgPrjPathSplit = path.Split(PATH_SEPARATORS).ToList();
                            // A path that begins with a backslash splits into an empty first
                            // element. On Windows that element is replaced by "\" so the rebuilt
                            // path keeps its leading separator; elsewhere (a Unix root) it stays
                            // empty, and the separator added below is the leading one.
                            var orgPrjPathRootName = orgPrjPathSplit[0] == "" && Path.DirectorySeparatorChar == '\\' ? "\\" : orgPrjPathSplit[0];
                            orgPrjPathSplit.RemoveAt(0);
                            // The last segment is the file name. It is kept for Name and dropped
                            // from the list, which leaves only the folder segments.
                            projectMCFFileName = orgPrjPathSplit[orgPrjPathSplit.Count - 1];
                            orgPrjPathSplit.RemoveAt(orgPrjPathSplit.Count - 1);
                            path = Path.Combine(orgPrjPathSplit.ToArray());

                            // For "D:\Work\Line1\Line1.xml", the root is "D:", the file name is
                            // "Line1.xml" and the rest combines to "Work\Line1", giving
                            // "D:\Work\Line1". This folder path is also what later properties and
                            // the machines compare against.
                            path = orgPrjPathRootName + Path.DirectorySeparatorChar + path;
                            propertyItem.SetValue(projectModel, path);
                        }
                        else
                        {
                            // The stored value already equals the path, so it is copied unchanged.
                            propertyItem.SetValue(projectModel, projectNode.SelectSingleNode(propertyItem.Name).InnerText);
                        }

                    }
                    else
                    {
                        // Non-path properties are assigned the raw element text, so they must be
                        // string properties.
                        propertyItem.SetValue(projectModel, projectNode.SelectSingleNode(propertyItem.Name).InnerText);
                    }
                }
            }

            // Machines receive the path as rewritten above, which is the project folder, so their
            // stored paths are rebased against it.
            LoadMachineList(projectModel, projectNode.SelectSingleNode("Items"), path);

            // The name is the file name up to its first dot: "Line1.xml" gives "Line1", and
            // "A.b.xml" gives "A".
            projectModel.Name = projectMCFFileName.Split('.')[0];
            return projectModel;
        }

        public static XmlElement CreateXmlElementProject(XmlDocument xmlDoc, ProjectModel projectModel)
        {
            // Builds the project root: one child element per property, with null values written as
            // empty text, followed by empty Items and Charts containers.
            XmlElement projectNode = xmlDoc.CreateElement("Project");

            //Project All of Properties
            List<PropertyInfo> lstProperty = new List<PropertyInfo>(projectModel.GetType().GetProperties());
            foreach (PropertyInfo pi in lstProperty)
            {
                XmlElement pNode = xmlDoc.CreateElement(pi.Name);
                pNode.InnerText = pi.GetValue(projectModel) != null ? pi.GetValue(projectModel).ToString() : string.Empty;
                projectNode.AppendChild(pNode);
            }

            //Items
            XmlElement machinesNode = xmlDoc.CreateElement("Items");
            // Empty text leaves Items without children. SaveProject and SaveMachine later fill it
            // with Machine elements.
            machinesNode.InnerText = string.Empty;
            projectNode.AppendChild(machinesNode);

            //Charts
            XmlElement chartsNode = xmlDoc.CreateElement("Charts");
            chartsNode.InnerText = string.Empty;
            projectNode.AppendChild(chartsNode);

            return projectNode;
        }

        public static void LoadMachineList(ProjectModel projectModel, XmlNode machineListNode, string path)
        {
            // Every child of Items is read as one machine, in document order.
            foreach (var machine in machineListNode.ChildNodes)
            {
                MachineModel machineModel = LoadMachine((XmlNode)machine, path);
                // The machine is registered in the project model in file order.
                projectModel.AddMachine(machineModel);
            }
        }

        /// <summary>
        /// Rebuilds a machine from its Machine element. Plain properties are copied as text and
        /// path properties are rebased onto the project folder. The contact CSV data is then
        /// loaded, followed by the filter list and the user, tag and block contact lists.
        /// </summary>
        public static MachineModel LoadMachine(XmlNode mchNode, string path)
        {
            MachineModel machineModel = new MachineModel();

            List<PropertyInfo> lstProperty = new List<PropertyInfo>(machineModel.GetType().GetProperties());
            foreach (PropertyInfo pi in lstProperty)
            {
                //Not Filter DicContact
                if (pi.Name.Contains("DicContact") || pi.Name.Contains("LogicTree"))
                {
                    continue;
                }

                // Properties without an element keep their default value. Properties whose name
                // does not contain "Path" get the element text as is.
                if (mchNode.SelectSingleNode(pi.Name) != null && !pi.Name.Contains("Path"))
                {
                    pi.SetValue(machineModel, mchNode.SelectSingleNode(pi.Name).InnerText);
                }
                else if (mchNode.SelectSingleNode(pi.Name) != null && pi.Name.Contains("Path"))
                {
                    // Both paths are split into segments at either separator, so they can be
                    // compared segment by segment.
                    string[] orgPrjPath = path.Split(PATH_SEPARATORS);
                    string[] orgMachinePath = mchNode.SelectSingleNode(pi.Name).InnerText.Split(PATH_SEPARATORS);

                    // A stored path that starts with a separator has an empty first segment. On
                    // Windows such a path is neither kept nor rebased, so the property keeps its
                    // default value; elsewhere it is an absolute path and is handled as below.
                    if (!string.IsNullOrEmpty(orgMachinePath[0]) || (Path.DirectorySeparatorChar != '\\' && orgMachinePath.Length > 1))
                    {
                        // The first segment is a drive such as "D:". The separator is added
                        // because Path.Combine("D:", "P") would give the relative "D:P" instead of
                        // "D:\P".
                        string prologActualPath = orgMachinePath[0] + Path.DirectorySeparatorChar;
                        // Takes as many leading segments of the stored machine path as the project
                        // path has, and joins them back together. For a project at "D:\P" and a
                        // stored "D:\P\M1\CollectLogs", this gives "D:\P". A match means the
                        // stored path is still inside the project, so it is kept as is. A stored
                        // path with fewer segments than the project path is joined only as far as
                        // it goes, and so never matches.
                        for (int i = 1; i < orgPrjPath.Length && i < orgMachinePath.Length; i++)
                        {
                            prologActualPath = Path.Combine(prologActualPath, orgMachinePath[i]);
                        }

                        if (prologActualPath.Equals(path))
                        {
                            // The stored path already lies inside the current project folder, so
                            // it is kept unchanged.
                            pi.SetValue(machineModel, mchNode.SelectSingleNode(pi.Name).InnerText);
                        }
                        else
                        {
                            string[] subOrgMachinePath = mchNode.SelectSingleNode(pi.Name).InnerText.Split(PATH_SEPARATORS);

                            // A stored path with fewer than four segments cannot supply enough
                            // trailing folders. For any path property, it is replaced by
                            // projectFolder/machineName/CollectLogs. For example, "D:\M1\x"
                            // becomes "<project>\M1\CollectLogs".
                            if (subOrgMachinePath.Length < 4)
                            {
                                var machineName = mchNode.SelectSingleNode("Name").InnerText;
                                pi.SetValue(machineModel, Path.Combine(path, machineName, "CollectLogs"));
                            }
                            else
                            {
                                if (pi.Name.Contains("PathLog"))
                                {
                                    // Log paths keep their last two segments: a stored
                                    // "D:\Old\M1\CollectLogs" with project "D:\P" becomes
                                    // "D:\P\M1\CollectLogs".
                                    pi.SetValue(machineModel, Path.Combine(path, subOrgMachinePath[subOrgMachinePath.Length - 2], subOrgMachinePath[subOrgMachinePath.Length - 1]));
                                }
                                else if (pi.Name.Contains("PathLadder"))
                                {
                                    if (subOrgMachinePath[subOrgMachinePath.Length - 1].Contains(".xgwx"))
                                    {
                                        // A ladder file path keeps its last three segments, the
                                        // machine folder, its subfolder and the file. For example,
                                        // "D:\Old\M1\Ladder\a.xgwx" becomes
                                        // "<project>\M1\Ladder\a.xgwx". A ladder path that does
                                        // not end in that file keeps only its last two segments.
                                        pi.SetValue(machineModel, Path.Combine(path, subOrgMachinePath[subOrgMachinePath.Length - 3], subOrgMachinePath[subOrgMachinePath.Length - 2], subOrgMachinePath[subOrgMachinePath.Length - 1]));
                                    }
                                    else
                                        pi.SetValue(machineModel, Path.Combine(path, subOrgMachinePath[subOrgMachinePath.Length - 2], subOrgMachinePath[subOrgMachinePath.Length - 1]));
                                }
                                else
                                {
                                    // All other path properties keep their last three segments
                                    // under the project folder.
                                    pi.SetValue(machineModel, Path.Combine(path, subOrgMachinePath[subOrgMachinePath.Length - 3], subOrgMachinePath[subOrgMachinePath.Length - 2], subOrgMachinePath[subOrgMachinePath.Length - 1]));
                                }
                            }


                        }

                    }
                }
            }
            // The CSV contact list and logic tree are loaded only when PathComment is set, and
            // only after the paths above have been rebased, so they read from the current project
            // location.
            if (!string.IsNullOrEmpty(machineModel.PathComment))
            {
                CSVUtil.LoadTotalContactList(machineModel);
                CSVUtil.LoadLogicTree(machineModel);
            }
            //FilterList
            XmlNode filterListNode = mchNode.SelectSingleNode("FilterList");
            if (filterListNode != null)
            {
                // The filter text is split at commas. An empty FilterList element yields a single
                // empty string.
                var spFilterList = filterListNode.InnerText.Split(',');
                machineModel.AddFilterList(spFilterList.ToList());
            }

            //UserContactList
            XmlNode userContactListNode = mchNode.SelectSingleNode("UserContactList");
            if (userContactListNode != null)
            {
                foreach (XmlNode userContactNode in userContactListNode.ChildNodes)
                {
                    // The constructor values act only as a starting point, because every property
                    // is overwritten from the node below.
                    ContactModel model = new ContactModel(CONTACT_KIND.DEVICE, CONTACT_STATE.ADD, "User", "VariableComment", "", "", "", "");

                    List<PropertyInfo> listProperty = new List<PropertyInfo>(model.GetType().GetProperties());
                    foreach (PropertyInfo pi in listProperty)
                    {
                        XmlNode node = userContactNode.SelectSingleNode(pi.Name);
                        // A missing child element is treated as empty text.
                        string str = node != null ? node.InnerText : "";

                        if (pi.Name.Contains("State"))
                        {
                            // State and Kind must hold enum member names. Empty or unknown text
                            // makes Enum.Parse throw and stops the load.
                            pi.SetValue(model, Enum.Parse(typeof(CONTACT_STATE), str));
                        }
                        else if (pi.Name.Contains("Kind"))
                        {
                            pi.SetValue(model, Enum.Parse(typeof(CONTACT_KIND), str));
                        }
                        else if (pi.Name.Contains("startTime") || pi.Name.Contains("endTime"))
                        {
                            DateTime parsedTime;
                            // Text that does not parse leaves parsedTime at DateTime.MinValue,
                            // which is what gets stored. Names are matched case-sensitively, so
                            // only properties whose names contain "startTime" or "endTime" take
                            // this branch.
                            DateTime.TryParse(str, out parsedTime);
                            pi.SetValue(model, parsedTime);
                        }
                        else
                        {
                            // Every remaining property gets the text, or an empty string when its
                            // element is missing.
                            pi.SetValue(model, str);
                        }
                    }

                    machineModel.AddContactModel(model);
                }
            }

            //TagContactList
            XmlNode tagContactListNode = mchNode.SelectSingleNode("TagContactList");
            if (tagContactListNode != null)
            {
                foreach (XmlNode tagContactNode in tagContactListNode.ChildNodes)
                {
                    TagContactModel model = new TagContactModel();
                    List<PropertyInfo> listProperty = new List<PropertyInfo>(typeof(TagContactModel).GetProperties());
                    foreach (PropertyInfo pi in listProperty)
                    {
                        if (pi.Name.Equals("StartCondition") || pi.Name.Equals("EndCondition"))
                        {
                            // Both condition elements are required and must hold integers. A
                            // missing element or non-numeric text throws.
                            pi.SetValue(model, Convert.ToInt32(tagContactNode.SelectSingleNode(pi.Name).InnerText));
                        }
                        else if (pi.Name.Equals("Address"))
                        {
                            if (tagContactNode.SelectSingleNode(pi.Name) != null)
                            {
                                pi.SetValue(model, tagContactNode.SelectSingleNode(pi.Name).InnerText);
                            }
                            else
                            {
                                // Older entries without an Address element fall back to the Name
                                // element's text.
                                pi.SetValue(model, tagContactNode.SelectSingleNode("Name").InnerText);
                            }

                        }
                        else
                        {
                            if (tagContactNode.SelectSingleNode(pi.Name) != null)
                            {
                                // Any other property with no element keeps the value set by the
                                // TagContactModel constructor.
                                pi.SetValue(model, tagContactNode.SelectSingleNode(pi.Name).InnerText);
                            }
                            
                        }
                    }

                    machineModel.AddTagContactModel(model);
                }
            }

            //BlockContactList
            XmlNode blockContactListNode = mchNode.SelectSingleNode("BlockContactList");
            if (blockContactListNode != null)
            {
                foreach (XmlNode blkContactNode in blockContactListNode.ChildNodes)
                {
                    BlockContactModel model = new BlockContactModel();
                    List<PropertyInfo> listProperty = new List<PropertyInfo>(typeof(BlockContactModel).GetProperties());
                    foreach (PropertyInfo pi in listProperty)
                    {
                        // Only the six names below are read. Any other BlockContactModel property
                        // keeps its constructor value. State and IsChecked are assigned whatever
                        // SetState and SetChecked return for the stored text.
                        if (pi.Name.Equals("State") && blkContactNode.SelectSingleNode(pi.Name) != null)
                        {
                            pi.SetValue(model, model.SetState(blkContactNode.SelectSingleNode(pi.Name).InnerText));
                        }
                        else if (pi.Name.Equals("IsChecked") && blkContactNode.SelectSingleNode(pi.Name) != null)
                        {
                            pi.SetValue(model, model.SetChecked(blkContactNode.SelectSingleNode(pi.Name).InnerText));
                        }
                        else if (pi.Name.Equals("Address") && blkContactNode.SelectSingleNode(pi.Name) != null)
                        {
                            pi.SetValue(model, blkContactNode.SelectSingleNode(pi.Name).InnerText);
                        }
                        else if (pi.Name.Equals("DataType") && blkContactNode.SelectSingleNode(pi.Name) != null)
                        {
                            pi.SetValue(model, blkContactNode.SelectSingleNode(pi.Name).InnerText);
                        }
                        else if (pi.Name.Equals("Comment") && blkContactNode.SelectSingleNode(pi.Name) != null)
                        {
                            pi.SetValue(model, blkContactNode.SelectSingleNode(pi.Name).InnerText);
                        }
                        else if (pi.Name.Equals("Size") && blkContactNode.SelectSingleNode(pi.Name) != null)
                        {
                            pi.SetValue(model, blkContactNode.SelectSingleNode(pi.Name).InnerText);
                        }
                    }

                    machineModel.AddBlockContactModel(model);
                }
            }

            return machineModel;
        }


        /// <summary>
        /// Creates a machine with the open project's GUID as parent and a fresh GUID, and adds it
        /// to DataMart.Project in memory only. SaveMachine or SaveProject must run to put it in the
        /// file.
        /// </summary>
        public static MachineModel AddMachine(string name, string level)
        {
            MachineModel machineModel = new MachineModel();
            machineModel.EditNewInfo(DataMart.Project.GUID, Guid.NewGuid().ToString(), name, level);
            DataMart.Project.AddMachine(machineModel);

            return machineModel;
        }

        /// <summary>
        /// Writes one machine into the project file and saves the file. When xmlDoc is passed, that
        /// document is edited and saved. When it is null, the file is loaded first.
        /// </summary>
        public static void SaveMachine(MachineModel machineModel, XmlDocument xmlDoc = null)
        {
            var filePath = Path.Combine(DataMart.Project.Path, DataMart.Project.Name + ".xml");

            if (xmlDoc == null)
            {
                xmlDoc = new XmlDocument();
                xmlDoc.Load(filePath);
            }

            // The document must contain Project/Items, as written by CreateXmlElementProject.
            XmlNode itemsNode = xmlDoc.SelectSingleNode("Project").SelectSingleNode("Items");

            //All nodes of machine are added.
            XmlElement machinesNode = AddXmlElementMachine(xmlDoc, machineModel);
            // Any older Machine element with this GUID is removed before the new one is appended,
            // so the first Machine with this GUID that the loop below fills is the one just added.
            RemoveMachine(xmlDoc, machineModel.GUID);
            // The machine is appended last, so re-saving a machine moves it to the end of Items.
            itemsNode.AppendChild(machinesNode);

            foreach (XmlNode item in itemsNode.SelectNodes("Machine"))
            {
                if (item["GUID"].InnerText.Equals(machineModel.GUID))
                {
                    List<PropertyInfo> lstPI = new List<PropertyInfo>(machineModel.GetType().GetProperties());
                    foreach (PropertyInfo pi in lstPI)
                    {
                        if (pi.Name.Contains("DicContact") || pi.Name.Contains("LogicTree"))
                        {
                            continue;
                        }

                        // The element always exists, because AddXmlElementMachine created one for
                        // each property of the same type.
                        XmlElement element = item[pi.Name];
                        string str = element.InnerText;
                        element.InnerText = pi.GetValue(machineModel) != null ? pi.GetValue(machineModel).ToString() : string.Empty;
                    }

                    // Each list helper reuses a child of that name when the element already has
                    // one, and appends a new child otherwise.
                    SaveFilterList(machineModel, item, xmlDoc);
                    SaveUserContactList(machineModel, item, xmlDoc);
                    SaveTagContactList(machineModel, item, xmlDoc);
                    SaveBlockContactList(machineModel, item, xmlDoc);

                    // Only the first Machine with this GUID is filled, which is the one appended
                    // above after the older ones were removed.
                    break;
                }
            }

            xmlDoc.Save(filePath);
        }

        public static XmlElement AddXmlElementMachine(XmlDocument xmlDoc, MachineModel machineModel)
        {
            // Builds a Machine element with one child per public property and ToString text. Null
            // values are written as empty text.
            XmlElement machineNode = xmlDoc.CreateElement("Machine");

            //Machine All of Properties
            List<PropertyInfo> lstProperty = new List<PropertyInfo>(machineModel.GetType().GetProperties());
            foreach (PropertyInfo pi in lstProperty)
            {
                XmlElement pNode = xmlDoc.CreateElement(pi.Name);
                pNode.InnerText = pi.GetValue(machineModel) != null ? pi.GetValue(machineModel).ToString() : string.Empty;
                machineNode.AppendChild(pNode);
            }

            return machineNode;
        }

        public static void RemoveAllElementMachine(XmlDocument xmlDoc)
        {
            // RemoveAll clears every child of Items, along with any attributes, leaving the
            // element itself in place.
            xmlDoc.SelectSingleNode("Project").SelectSingleNode("Items").RemoveAll();
        }

        public static void RemoveMachine(XmlDocument xmlDoc, string guid)
        {
            XmlNode itemsNode = xmlDoc.SelectSingleNode("Project").SelectSingleNode("Items");

            XmlNode machineItem = null;

            // Only the first Machine whose GUID text matches is removed. An unknown GUID leaves
            // the document unchanged.
            foreach (XmlNode item in itemsNode.SelectNodes("Machine"))
            {
                if (item["GUID"].InnerText.Equals(guid))
                {
                    machineItem = item;
                    break;
                }
            }

            if (machineItem != null)
            {
                itemsNode.RemoveChild(machineItem);
            }
        }

        /// <summary>
        /// Writes the machine's filter list into a FilterList child, which is created when missing.
        /// </summary>
        private static void SaveFilterList(MachineModel machineModel, XmlNode mchNode, XmlDocument xmlDoc)
        {
            XmlNode filterListNode = mchNode.SelectSingleNode("FilterList");

            if (filterListNode == null)
            {
                XmlElement elementFilter = xmlDoc.CreateElement("FilterList");
                if (!string.IsNullOrEmpty(machineModel.GetFilterList()))
                {
                    // InnerXml parses the text as markup, unlike the InnerText assignment used
                    // when the element already exists.
                    elementFilter.InnerXml = machineModel.GetFilterList();
                }
                mchNode.AppendChild(elementFilter);
            }
            else
            {
                // An empty filter list leaves the existing text unchanged.
                if (!string.IsNullOrEmpty(machineModel.GetFilterList()))
                {
                    filterListNode.InnerText = machineModel.GetFilterList();
                }

                // AppendChild on a node that is already a child moves it, so FilterList ends up as
                // the last child.
                mchNode.AppendChild(filterListNode);
            }

        }

        /// <summary>
        /// Writes the machine's DEVICE-kind contacts as UserContact elements, one child per contact
        /// property. A new list is built when the element is missing, and the existing one is
        /// emptied and refilled otherwise.
        /// </summary>
        private static void SaveUserContactList(MachineModel machineModel, XmlNode mchNode, XmlDocument xmlDoc)
        {
            XmlNode userContactListNode = mchNode.SelectSingleNode("UserContactList");
            if (userContactListNode == null)
            {
                XmlElement element = xmlDoc.CreateElement("UserContactList");

                foreach (var contact in machineModel.GetContactList(CONTACT_KIND.DEVICE).Values.ToList())
                {
                    XmlElement contactNode = xmlDoc.CreateElement("UserContact");

                    //Machine All of Properties
                    foreach (PropertyInfo pi in new List<PropertyInfo>(contact.GetType().GetProperties()))
                    {
                        XmlElement pNode = xmlDoc.CreateElement(pi.Name);

                        object str = pi.GetValue(contact);
                        // DateTime values are written as "yyyy-MM-dd HH:mm:ss", a form that
                        // DateTime.TryParse accepts when LoadMachine reads them back. Other values
                        // use ToString, and null values are written as empty text.
                        pNode.InnerText = str != null ? (str.GetType() == typeof(DateTime) ? ((DateTime)(str)).ToString("yyyy-MM-dd HH:mm:ss") : str.ToString()) : string.Empty;

                        contactNode.AppendChild(pNode);
                    }

                    element.AppendChild(contactNode);
                }
                mchNode.AppendChild(element);
            }
            else
            {
                // The list is emptied first, so the address check below only finds contacts
                // appended earlier in this same loop.
                userContactListNode.RemoveAll();
                foreach (var item in machineModel.GetContactList(CONTACT_KIND.DEVICE).Values.ToList())
                {
                    // Contacts that share an Address merge into one node. For example, with two
                    // contacts at "M100", the first is appended and the second overwrites every
                    // field of that node.
                    if (HasChildNodeByAddress(userContactListNode, new List<ContactModel> { item }))
                    {
                        var nodeList = userContactListNode.SelectNodes("UserContact");

                        foreach (XmlNode userNode in nodeList)
                        {
                            if (!userNode["Address"].InnerText.Equals(item.Address))
                            {
                                continue;
                            }

                            //Machine All of Properties
                            foreach (PropertyInfo pi in new List<PropertyInfo>(item.GetType().GetProperties()))
                            {
                                // The matched node was built from the same contact type, so it has
                                // an element for every property.
                                XmlElement subNode = userNode[pi.Name];

                                object str = pi.GetValue(item);
                                subNode.InnerText = str != null ? (str.GetType() == typeof(DateTime) ? ((DateTime)(str)).ToString("yyyy-MM-dd HH:mm:ss") : str.ToString()) : string.Empty;
                            }
                        }

                        continue;
                    }

                    // A contact whose address has not been written yet gets its own new
                    // UserContact element.
                    XmlElement contactNode = xmlDoc.CreateElement("UserContact");

                    //Machine All of Properties
                    foreach (PropertyInfo pi in new List<PropertyInfo>(item.GetType().GetProperties()))
                    {
                        XmlElement pNode = xmlDoc.CreateElement(pi.Name);

                        object str = pi.GetValue(item);
                        pNode.InnerText = str != null ? (str.GetType() == typeof(DateTime) ? ((DateTime)(str)).ToString("yyyy-MM-dd HH:mm:ss") : str.ToString()) : string.Empty;

                        contactNode.AppendChild(pNode);
                    }

                    userContactListNode.AppendChild(contactNode);
                }
            }
        }

        /// <summary>
        /// Returns true when any contact in the list has an Address equal to that of a UserContact
        /// child. Each child must have an Address element.
        /// </summary>
        private static bool HasChildNodeByAddress(XmlNode userContactNode, List<ContactModel> lstContact)
        {
            bool bRet = false;

            foreach (var contact in lstContact)
            {
                foreach (XmlNode node in userContactNode.SelectNodes("UserContact"))
                {
                    if (node["Address"].InnerText.Equals(contact.Address))
                    {
                        bRet = true;
                        // The break leaves only the inner loop. Later contacts are still checked,
                        // but bRet stays true once set.
                        break;
                    }
                }
            }

            return bRet;
        }
        /// <summary>
        /// Writes the machine's tag contacts as TagContact elements with one child per property.
        /// Both branches give the same content. The second one refills the existing element in
        /// place, so it keeps its position among the machine's children.
        /// </summary>
        private static void SaveTagContactList(MachineModel machineModel, XmlNode mchNode, XmlDocument xmlDoc)
        {
            XmlNode tagContactListNode = mchNode.SelectSingleNode("TagContactList");
            if (tagContactListNode == null)
            {
                XmlElement element = xmlDoc.CreateElement("TagContactList");

                foreach (var contact in machineModel.GetTagContactList())
                {
                    XmlElement contactNode = xmlDoc.CreateElement("TagContact");

                    //Machine All of Properties
                    foreach (PropertyInfo pi in new List<PropertyInfo>(contact.GetType().GetProperties()))
                    {
                        XmlElement pNode = xmlDoc.CreateElement(pi.Name);
                        pNode.InnerText = pi.GetValue(contact) != null ? pi.GetValue(contact).ToString() : string.Empty;

                        contactNode.AppendChild(pNode);
                    }

                    element.AppendChild(contactNode);
                }
                mchNode.AppendChild(element);
            }
            else
            {
                tagContactListNode.RemoveAll();
                foreach (var item in machineModel.GetTagContactList())
                {
                    XmlElement contactNode = xmlDoc.CreateElement("TagContact");

                    //Machine All of Properties
                    foreach (PropertyInfo pi in new List<PropertyInfo>(item.GetType().GetProperties()))
                    {
                        XmlElement pNode = xmlDoc.CreateElement(pi.Name);
                        pNode.InnerText = pi.GetValue(item) != null ? pi.GetValue(item).ToString() : string.Empty;

                        contactNode.AppendChild(pNode);
                    }

                    tagContactListNode.AppendChild(contactNode);
                }

            }
        }

        private static void SaveBlockContactList(MachineModel machineModel, XmlNode mchNode, XmlDocument xmlDoc)
        {
            XmlNode blockContactListNode = mchNode.SelectSingleNode("BlockContactList");
            if (blockContactListNode == null)
            {
                XmlElement element = xmlDoc.CreateElement("BlockContactList");

                // Only contacts returned for CONTACT_STATE.BLOCK are written, one BlockContact
                // element each.
                foreach (var contact in machineModel.GetBlockContactList(CONTACT_STATE.BLOCK).Values.ToList())
                {
                    XmlElement contactNode = xmlDoc.CreateElement("BlockContact");

                    //Machine All of Properties
                    foreach (PropertyInfo pi in new List<PropertyInfo>(contact.GetType().GetProperties()))
                    {
                        XmlElement pNode = xmlDoc.CreateElement(pi.Name);
                        pNode.InnerText = pi.GetValue(contact) != null ? pi.GetValue(contact).ToString() : string.Empty;

                        contactNode.AppendChild(pNode);
                    }

                    element.AppendChild(contactNode);
                }
                mchNode.AppendChild(element);
            }
            else
            {
                // The existing list is emptied and rebuilt in place, so removed block contacts
                // disappear from the file.
                blockContactListNode.RemoveAll();
                foreach (var item in machineModel.GetBlockContactList(CONTACT_STATE.BLOCK).Values.ToList())
                {
                    XmlElement contactNode = xmlDoc.CreateElement("BlockContact");

                    //Machine All of Properties
                    foreach (PropertyInfo pi in new List<PropertyInfo>(item.GetType().GetProperties()))
                    {
                        XmlElement pNode = xmlDoc.CreateElement(pi.Name);
                        pNode.InnerText = pi.GetValue(item) != null ? pi.GetValue(item).ToString() : string.Empty;

                        contactNode.AppendChild(pNode);
                    }

                    blockContactListNode.AppendChild(contactNode);
                }
            }
        }

        /// <summary>
        /// Returns true when any given tag contact's GUID equals that of a TagContact child. Each
        /// child must have a GUID element.
        /// </summary>
        private static bool HasChildNodeByTagGUID(XmlNode userContactNode, List<TagContactModel> lstTagContact)
        {
            bool bRet = false;

            foreach (var contact in lstTagContact)
            {
                foreach (XmlNode node in userContactNode.SelectNodes("TagContact"))
                {
                    if (node["GUID"].InnerText.Equals(contact.GUID))
                    {
                        bRet = true;
                        break;
                    }
                }
            }

            return bRet;
        }
        #endregion LoadProject

        #endregion Project

        #region SequenceProfile

        /// <summary>
        /// Save As New Sequence Profile
        /// </summary>
        public static bool SaveAsNewSequenceProfile(string seqProfileFilePath)
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                // Any exception, such as an unwritable path, is printed to the console and
                // reported as false.
                SaveNewSequenceProfile(xmlDoc, seqProfileFilePath);
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Save As New Sequence Profile
        /// </summary>
        public static bool SaveSequenceProfile(string logName, string machinePath)
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                // The profile is stored as machinePath/Profile(Timing)/logName.xml, and that
                // folder is created when missing.
                var profilePath = Path.Combine(machinePath, "Profile(Timing)");
                var fileName = Path.Combine(profilePath, logName + ".xml");
                DirectoryUtil.NotExistCreate(profilePath);
                SaveNewSequenceProfile(xmlDoc, fileName);
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Writes a Machine root with an Items child holding every GanttSeqProfile from ViewModels,
        /// followed by every SeriesSeqProfile. Each profile has one element per property.
        /// </summary>
        private static void SaveNewSequenceProfile(XmlDocument xmlDoc, string path)
        {
            //Machine Node
            XmlElement mchNode = xmlDoc.CreateElement("Machine");
            XmlElement itemsNode = xmlDoc.CreateElement("Items");

            mchNode.AppendChild(itemsNode);
            xmlDoc.AppendChild(mchNode);

            //GanttSeqProfile Node
            foreach (GanttSeqProfile seqProfile in ViewModels.lstGanttSeqProfiles)
            {
                XmlElement seqNode = xmlDoc.CreateElement("GanttSeqProfile");

                List<PropertyInfo> lstPI = new List<PropertyInfo>(seqProfile.GetType().GetProperties());
                foreach (PropertyInfo pi in lstPI)
                {
                    XmlElement element = xmlDoc.CreateElement(pi.Name);
                    if (pi.Name.Contains("Color"))
                    {
                        // Every property whose name contains "Color" must be a Color. It is stored
                        // as its ARGB integer, which Color.FromArgb restores on load.
                        Color color = (Color)pi.GetValue(seqProfile);
                        element.InnerText = color.ToArgb().ToString();
                    }
                    else
                    {
                        element.InnerText = pi.GetValue(seqProfile) != null ? pi.GetValue(seqProfile).ToString() : string.Empty;
                    }
                    seqNode.AppendChild(element);
                }

                itemsNode.AppendChild(seqNode);
            }

            //SeriesSeqProfile Node
            foreach (SeriesSeqProfile seqProfile in ViewModels.lstSrsSeqProfiles)
            {
                XmlElement seqNode = xmlDoc.CreateElement("SeriesSeqProfile");

                List<PropertyInfo> lstPI = new List<PropertyInfo>(seqProfile.GetType().GetProperties());
                foreach (PropertyInfo pi in lstPI)
                {
                    XmlElement element = xmlDoc.CreateElement(pi.Name);
                    if (pi.Name.Contains("Color"))
                    {
                        Color color = (Color)pi.GetValue(seqProfile);
                        element.InnerText = color.ToArgb().ToString();
                    }
                    else
                    {
                        element.InnerText = pi.GetValue(seqProfile) != null ? pi.GetValue(seqProfile).ToString() : string.Empty;
                    }
                    seqNode.AppendChild(element);
                }

                itemsNode.AppendChild(seqNode);
            }

            // The file is overwritten when it exists.
            xmlDoc.Save(path);
        }

        /// <summary>
        /// Load Sequence Profile
        /// </summary>
        public static void LoadSequenceProfile(string path)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(path);

            //Machine Node
            XmlNode mchNode = xmlDoc.SelectSingleNode("Machine");
            //Load GanttSeqProfile Node
            XmlNode itemsNode = mchNode.SelectSingleNode("Items");
            // Both shared lists are cleared first, so a load replaces the current profiles instead
            // of adding to them.
            ViewModels.lstGanttSeqProfiles.Clear();
            ViewModels.lstSrsSeqProfiles.Clear();

            foreach (XmlNode seqProfileNode in itemsNode.ChildNodes)
            {
                //SeriesSeqProfile Node
                if (seqProfileNode.Name.Contains("Gantt"))
                {
                    LoadGanttSequenceProfile(seqProfileNode);
                }
                else
                {
                    LoadSeriesSequenceProfile(seqProfileNode);
                }
            }
        }

        /// <summary>
        /// Builds one GanttSeqProfile from its element and appends it to the shared list. Every
        /// property needs a matching child element, or reading its text throws.
        /// </summary>
        private static void LoadGanttSequenceProfile(XmlNode ganttSeqNode)
        {
            GanttSeqProfile ganttSeqProfiles = new GanttSeqProfile();

            List<PropertyInfo> lstPI = new List<PropertyInfo>(ganttSeqProfiles.GetType().GetProperties());
            foreach (PropertyInfo pi in lstPI)
            {
                if (pi.Name.Contains("Color"))
                {
                    // Colors come back from the ARGB integer that the save wrote.
                    pi.SetValue(ganttSeqProfiles, Color.FromArgb(Convert.ToInt32(ganttSeqNode.SelectSingleNode(pi.Name).InnerText)));
                }
                else if (pi.Name.Contains("Index"))
                {
                    // Properties whose names contain "Index" must hold integer text.
                    pi.SetValue(ganttSeqProfiles, Convert.ToInt32(ganttSeqNode.SelectSingleNode(pi.Name).InnerText));
                }
                else
                {
                    pi.SetValue(ganttSeqProfiles, ganttSeqNode.SelectSingleNode(pi.Name).InnerText);
                }
            }

            ViewModels.lstGanttSeqProfiles.Add(ganttSeqProfiles);

        }

        /// <summary>
        /// Builds one SeriesSeqProfile from its element and appends it to the shared list. Every
        /// property needs a child element, and each name pattern below selects how the text is
        /// converted.
        /// </summary>
        private static void LoadSeriesSequenceProfile(XmlNode srsSeqNode)
        {
            SeriesSeqProfile seriesSeqProfiles = new SeriesSeqProfile();

            List<PropertyInfo> lstPI = new List<PropertyInfo>(seriesSeqProfiles.GetType().GetProperties());
            foreach (PropertyInfo pi in lstPI)
            {
                if (pi.Name.Contains("Color"))
                {
                    pi.SetValue(seriesSeqProfiles, Color.FromArgb(Convert.ToInt32(srsSeqNode.SelectSingleNode(pi.Name).InnerText)));
                }
                else if (pi.Name.Contains("Index"))
                {
                    pi.SetValue(seriesSeqProfiles, Convert.ToInt32(srsSeqNode.SelectSingleNode(pi.Name).InnerText));
                }
                else if (pi.Name.Contains("Scale") || pi.Name.Contains("Thickness"))
                {
                    // float.Parse uses the current culture, so the decimal separator must match
                    // the culture the file is read under.
                    pi.SetValue(seriesSeqProfiles, float.Parse(srsSeqNode.SelectSingleNode(pi.Name).InnerText));
                }
                else if (pi.Name.Contains("PointLogs"))
                {
                    // The point log is rebuilt from the Time and Value children of each PointLogs
                    // child.
                    XmlNode pointLogNode = srsSeqNode.SelectSingleNode("PointLogs");
                    CSeriesPointS psn = new CSeriesPointS(null);

                    foreach (XmlNode pointNode in pointLogNode.ChildNodes)
                    {
                        CSeriesPoint point = new CSeriesPoint();

                        // Time text has the form "year-month-day hour:minute:second.fraction". A
                        // single space must separate date from time, and the time part must
                        // contain a dot, or the indexing below fails.
                        string[] splitedDateTime = pointNode.SelectSingleNode("Time").InnerText.Split(' ');

                        int[] ymdValue = Array.ConvertAll(splitedDateTime[0].Split('-'), s => int.Parse(s));
                        string[] hmsSplitValue = splitedDateTime[1].Split('.');
                        int[] hmsValue = Array.ConvertAll(hmsSplitValue[0].Split(':'), s => int.Parse(s));
                        // The fraction is read as a whole number of milliseconds, so ".5" gives 5
                        // ms and ".500" gives 500 ms. Values above 999 make the DateTime
                        // constructor throw.
                        int milliseconds = Convert.ToInt32(hmsSplitValue[1]);

                        point.Time = new DateTime(ymdValue[0], ymdValue[1], ymdValue[2], hmsValue[0], hmsValue[1], hmsValue[2], milliseconds);
                        // double.Parse also follows the current culture.
                        point.Value = double.Parse(pointNode.SelectSingleNode("Value").InnerText);

                        psn.Add(point);
                    }

                    pi.SetValue(seriesSeqProfiles, psn);
                }
                else
                {
                    pi.SetValue(seriesSeqProfiles, srsSeqNode.SelectSingleNode(pi.Name).InnerText);
                }
            }

            ViewModels.lstSrsSeqProfiles.Add(seriesSeqProfiles);
        }

        #endregion

        #region BoxPlotProfile

        /// <summary>
        /// Stores the profile as machinePath/Profile(BoxPlot)/logName.xml. Any exception from the
        /// save is printed and reported as false.
        /// </summary>
        public static bool SaveBoxPlotProfile(BoxPlotProfileS boxPlotProfileS, string logName, string machinePath, string startTime, string endTime, string minValue, string q1Value, string q3Value, string maxValue, string maxYRange, string minYRange, string isCustum)
        {
            try
            {
                var profilePath = Path.Combine(machinePath, "Profile(BoxPlot)");
                var fileName = Path.Combine(profilePath, logName + ".xml");
                SaveBoxPlotProfile(boxPlotProfileS, fileName, startTime, endTime, minValue, q1Value, q3Value, maxValue, maxYRange, minYRange, isCustum);
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Writes a Machine root holding the range and statistics values as text, in a fixed order,
        /// followed by an Items list with one BoxPlotProfile element per profile. Exceptions are
        /// passed to the caller.
        /// </summary>
        public static bool SaveBoxPlotProfile(BoxPlotProfileS boxPlotProfileS, string fileName, string startTime, string endTime, string minValue, string q1Value, string q3Value, string maxValue, string maxYRange, string minYRange, string isCustum)
        {
            XmlDocument xmlDoc = new XmlDocument();

            //Machine Node
            XmlElement mchNode = xmlDoc.CreateElement("Machine");
            XmlElement stNode = xmlDoc.CreateElement("StartTime");
            XmlElement edNode = xmlDoc.CreateElement("EndTime");
            XmlElement mnNode = xmlDoc.CreateElement("MinValue");
            XmlElement q1Node = xmlDoc.CreateElement("Q1Value");
            XmlElement q3Node = xmlDoc.CreateElement("Q3Value");
            XmlElement mxNode = xmlDoc.CreateElement("MaxValue");
            XmlElement mxyNode = xmlDoc.CreateElement("MaxYRange");
            XmlElement miyNode = xmlDoc.CreateElement("MinYRange");
            XmlElement custum = xmlDoc.CreateElement("IsCustum");

            stNode.InnerText = startTime;
            edNode.InnerText = endTime;
            mnNode.InnerText = minValue;
            q1Node.InnerText = q1Value;
            q3Node.InnerText = q3Value;
            mxNode.InnerText = maxValue;
            mxyNode.InnerText = maxYRange;
            miyNode.InnerText = minYRange;
            custum.InnerText = isCustum;

            mchNode.AppendChild(stNode);
            mchNode.AppendChild(edNode);
            mchNode.AppendChild(mnNode);
            mchNode.AppendChild(q1Node);
            mchNode.AppendChild(q3Node);
            mchNode.AppendChild(mxNode);
            mchNode.AppendChild(mxyNode);
            mchNode.AppendChild(miyNode);
            mchNode.AppendChild(custum);

            XmlElement itemsNode = xmlDoc.CreateElement("Items");
            mchNode.AppendChild(itemsNode);

            xmlDoc.AppendChild(mchNode);

            foreach (BoxPlotProfile boxPlot in boxPlotProfileS.Profiles)
            {
                XmlElement boxPlotNode = xmlDoc.CreateElement("BoxPlotProfile");

                List<PropertyInfo> lstPI = new List<PropertyInfo>(boxPlot.GetType().GetProperties());
                foreach (PropertyInfo pi in lstPI)
                {
                    XmlElement element = xmlDoc.CreateElement(pi.Name);
                    if (pi.Name.Contains("Color"))
                    {
                        Color color = (Color)pi.GetValue(boxPlot);
                        // Colors are stored as ARGB integers so that LoadBoxPlotProfile can
                        // restore them with Color.FromArgb.
                        element.InnerText = color.ToArgb().ToString();
                    }
                    else
                    {
                        element.InnerText = pi.GetValue(boxPlot) != null ? pi.GetValue(boxPlot).ToString() : string.Empty;
                    }
                    boxPlotNode.AppendChild(element);
                }

                itemsNode.AppendChild(boxPlotNode);
            }

            xmlDoc.Save(fileName);

            // Returns true whenever the save completes. Failures surface only as exceptions.
            return true;
        }

        /// <summary>
        /// Reads a file written by SaveBoxPlotProfile. The header values come back through the out
        /// parameters and the profiles through the returned collection.
        /// </summary>
        public static BoxPlotProfileS LoadBoxPlotProfile(string path, out string startTime, out string endTime, out string minValue, out string q1Value, out string q3Value, out string maxValue, out string maxYRange, out string minYRange, out string isCustum)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(path);

            //Machine Node
            XmlNode mchNode = xmlDoc.SelectSingleNode("Machine");
            XmlNode itemsNode = mchNode.SelectSingleNode("Items");

            XmlNode stNode = mchNode.SelectSingleNode("StartTime");
            XmlNode edNode = mchNode.SelectSingleNode("EndTime");
            XmlNode mnNode = mchNode.SelectSingleNode("MinValue");
            XmlNode q1Node = mchNode.SelectSingleNode("Q1Value");
            XmlNode q3Node = mchNode.SelectSingleNode("Q3Value");
            XmlNode mxNode = mchNode.SelectSingleNode("MaxValue");
            XmlNode mxyNode = mchNode.SelectSingleNode("MaxYRange");
            XmlNode miyNode = mchNode.SelectSingleNode("MinYRange");
            XmlNode custum = mchNode.SelectSingleNode("IsCustum");

            // The first six header elements are required, and a missing one throws.
            startTime = stNode.InnerText;
            endTime = edNode.InnerText;
            minValue = mnNode.InnerText;
            q1Value = q1Node.InnerText;
            q3Value = q3Node.InnerText;
            maxValue = mxNode.InnerText;
            // MaxYRange, MinYRange and IsCustum may be absent from a file, and a missing element
            // gives null.
            maxYRange = mxyNode == null || mxyNode.InnerText == null ? null : mxyNode.InnerText;
            minYRange = miyNode == null || miyNode.InnerText == null ? null : miyNode.InnerText;
            isCustum = custum == null || custum.InnerText == null ? null : custum.InnerText;

            BoxPlotProfileS boxPlotProfileS = new BoxPlotProfileS();

            foreach (XmlNode boxPlotNode in itemsNode.ChildNodes)
            {
                BoxPlotProfile boxPlot = new BoxPlotProfile();

                List<PropertyInfo> lstPI = new List<PropertyInfo>(boxPlot.GetType().GetProperties());
                foreach (PropertyInfo pi in lstPI)
                {
                    if (pi.Name.Contains("Color"))
                    {
                        // Every property of BoxPlotProfile needs a child element. Color and Index
                        // properties must hold integer text.
                        pi.SetValue(boxPlot, Color.FromArgb(Convert.ToInt32(boxPlotNode.SelectSingleNode(pi.Name).InnerText)));
                    }
                    else if (pi.Name.Contains("Index"))
                    {
                        pi.SetValue(boxPlot, Convert.ToInt32(boxPlotNode.SelectSingleNode(pi.Name).InnerText));
                    }
                    else
                    {
                        pi.SetValue(boxPlot, boxPlotNode.SelectSingleNode(pi.Name).InnerText);
                    }
                }

                boxPlotProfileS.Profiles.Add(boxPlot);
            }

            // Start and end times are returned only through the out parameters and are not set on
            // the result.
            boxPlotProfileS.MinValue = minValue;
            boxPlotProfileS.Q1Value = q1Value;
            boxPlotProfileS.Q3Value = q3Value;
            boxPlotProfileS.MaxValue = maxValue;
            boxPlotProfileS.MaxYRange = maxYRange;
            boxPlotProfileS.MinYRange = minYRange;
            // IsCustum is true unless the element is missing or its text is exactly "False".
            // bool.ToString writes "True" or "False", so a saved flag round-trips, while any other
            // text, "false" included, reads as true.
            boxPlotProfileS.IsCustum = !(isCustum == null || isCustum == "False");

            return boxPlotProfileS;
        }

        #endregion

        #region HistogramProfile

        /// <summary>
        /// Stores the profile as machinePath/Profile(Histogram)/logName.xml. Any exception from the
        /// save is printed and reported as false.
        /// </summary>
        public static bool SaveHistogramProfile(HistogramProfileS histogramProfileS, string logName, string machinePath, string startTime, string endTime, string tagName, string minValue, string intervalValue, string maxValue)
        {
            try
            {
                var profilePath = Path.Combine(machinePath, "Profile(Histogram)");
                var fileName = Path.Combine(profilePath, logName + ".xml");
                SaveHistogramProfile(histogramProfileS, fileName, startTime, endTime, tagName, minValue, intervalValue, maxValue);
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Writes a Machine root holding the start and end times, tag name, minimum, interval and
        /// maximum as text, followed by an Items list with one HistogramProfile element per
        /// profile.
        /// </summary>
        public static bool SaveHistogramProfile(HistogramProfileS histogramProfileS, string fileName, string startTime, string endTime, string tagName, string minValue, string intervalValue, string maxValue)
        {
            XmlDocument xmlDoc = new XmlDocument();

            //Machine Node
            XmlElement mchNode = xmlDoc.CreateElement("Machine");
            XmlElement stNode = xmlDoc.CreateElement("StartTime");
            XmlElement edNode = xmlDoc.CreateElement("EndTime");
            XmlElement tnNode = xmlDoc.CreateElement("TagName");
            XmlElement mnNode = xmlDoc.CreateElement("MinValue");
            XmlElement inNode = xmlDoc.CreateElement("IntervalValue");
            XmlElement mxNode = xmlDoc.CreateElement("MaxValue");

            stNode.InnerText = startTime;
            edNode.InnerText = endTime;
            tnNode.InnerText = tagName;
            mnNode.InnerText = minValue;
            inNode.InnerText = intervalValue;
            mxNode.InnerText = maxValue;

            mchNode.AppendChild(stNode);
            mchNode.AppendChild(edNode);
            mchNode.AppendChild(tnNode);
            mchNode.AppendChild(mnNode);
            mchNode.AppendChild(inNode);
            mchNode.AppendChild(mxNode);

            XmlElement itemsNode = xmlDoc.CreateElement("Items");
            mchNode.AppendChild(itemsNode);

            xmlDoc.AppendChild(mchNode);

            foreach (HistogramProfile histogram in histogramProfileS.Profiles)
            {
                XmlElement histogramNode = xmlDoc.CreateElement("HistogramProfile");

                List<PropertyInfo> lstPI = new List<PropertyInfo>(histogram.GetType().GetProperties());
                foreach (PropertyInfo pi in lstPI)
                {
                    XmlElement element = xmlDoc.CreateElement(pi.Name);
                    if (pi.Name.Contains("Color"))
                    {
                        Color color = (Color)pi.GetValue(histogram);
                        element.InnerText = color.ToArgb().ToString();
                    }
                    else
                    {
                        element.InnerText = pi.GetValue(histogram) != null ? pi.GetValue(histogram).ToString() : string.Empty;
                    }
                    histogramNode.AppendChild(element);
                }

                itemsNode.AppendChild(histogramNode);
            }

            xmlDoc.Save(fileName);

            return true;
        }

        /// <summary>
        /// Reads a file written by SaveHistogramProfile. All six header elements are required, and
        /// a missing one throws.
        /// </summary>
        public static HistogramProfileS LoadHistogramProfile(string path, out string startTime, out string endTime, out string tagName, out string minValue, out string intervalValue, out string maxValue)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(path);

            //Machine Node
            XmlNode mchNode = xmlDoc.SelectSingleNode("Machine");
            XmlNode itemsNode = mchNode.SelectSingleNode("Items");

            XmlNode stNode = mchNode.SelectSingleNode("StartTime");
            XmlNode edNode = mchNode.SelectSingleNode("EndTime");
            XmlNode tnNode = mchNode.SelectSingleNode("TagName");
            XmlNode mnNode = mchNode.SelectSingleNode("MinValue");
            XmlNode inNode = mchNode.SelectSingleNode("IntervalValue");
            XmlNode mxNode = mchNode.SelectSingleNode("MaxValue");

            startTime = stNode.InnerText;
            endTime = edNode.InnerText;
            tagName = tnNode.InnerText;
            minValue = mnNode.InnerText;
            intervalValue = inNode.InnerText;
            maxValue = mxNode.InnerText;

            HistogramProfileS histogramProfileS = new HistogramProfileS();

            foreach (XmlNode histogramNode in itemsNode.ChildNodes)
            {
                HistogramProfile histogram = new HistogramProfile();

                List<PropertyInfo> lstPI = new List<PropertyInfo>(histogram.GetType().GetProperties());
                foreach (PropertyInfo pi in lstPI)
                {
                    if (pi.Name.Contains("Color"))
                    {
                        // Every HistogramProfile property needs a child element. Color and Index
                        // properties must hold integer text.
                        pi.SetValue(histogram, Color.FromArgb(Convert.ToInt32(histogramNode.SelectSingleNode(pi.Name).InnerText)));
                    }
                    else if (pi.Name.Contains("Index"))
                    {
                        pi.SetValue(histogram, Convert.ToInt32(histogramNode.SelectSingleNode(pi.Name).InnerText));
                    }
                    else
                    {
                        pi.SetValue(histogram, histogramNode.SelectSingleNode(pi.Name).InnerText);
                    }
                }

                histogramProfileS.Profiles.Add(histogram);
            }

            // Only the tag name and the value range are copied into the returned object. The times
            // come back solely through the out parameters.
            histogramProfileS.TagName = tagName;
            histogramProfileS.MinValue = minValue;
            histogramProfileS.Interval = intervalValue;
            histogramProfileS.MaxValue = maxValue;

            return histogramProfileS;
        }
        #endregion HistogramProfile

        #region UserDefineColor
        /// <summary>
        /// Loads the per-user dictionary of colors and settings into ViewModels.dicUserDefineColor,
        /// first creating the file with default entries when it does not exist.
        /// </summary>
        public static void LoadUserDefineColor()
        {
            // The per-user application data folder is created first, so the file can be written
            // there.
            DirectoryUtil.NotExistCreate(Application.LocalUserAppDataPath);

            string check_xml_path = Path.Combine(Application.LocalUserAppDataPath, "UserDefineColor.xml");

            GenericDictionaryXmlSerializer<string, string> XMLHelper = new GenericDictionaryXmlSerializer<string, string>();

            if (!File.Exists(check_xml_path))
            {
                // Default entries are added to the dictionary already held in ViewModels. If it
                // already contains any of these keys, Add throws.
                ViewModels.dicUserDefineColor.Add("M", "-16748352");
                ViewModels.dicUserDefineColor.Add("T", "-5070137");
                ViewModels.dicUserDefineColor.Add("D", "-16181");
                ViewModels.dicUserDefineColor.Add("K", "-9006532");
                ViewModels.dicUserDefineColor.Add("P", "-551354");
                ViewModels.dicUserDefineColor.Add("S", "-256");
                ViewModels.dicUserDefineColor.Add("C", "-5070137");
                ViewModels.dicUserDefineColor.Add("F", "-8421505");
                // The same dictionary also stores a Language setting next to the color entries.
                ViewModels.dicUserDefineColor.Add("Language", "ko");

                using (XmlWriter writer = XmlWriter.Create(Path.Combine(Application.LocalUserAppDataPath, "UserDefineColor.xml")))
                {
                    // The defaults are written out, so the read below always has a file.
                    XMLHelper.Serialize(writer, ViewModels.dicUserDefineColor);
                }

            }

            using (XmlReader reader = XmlReader.Create(Path.Combine(Application.LocalUserAppDataPath, "UserDefineColor.xml")))
            {
                // The dictionary is replaced by the file's contents, so any entries added in
                // memory before this call are dropped.
                ViewModels.dicUserDefineColor = XMLHelper.Deserialize(reader);
            }

        }

        /// <summary>
        /// Overwrites the per-user file with the current dictionary. Nothing is written unless the
        /// file already exists, so LoadUserDefineColor must have run first to create it.
        /// </summary>
        public static void SaveUserDefineColor()
        {
            string check_xml_path = Path.Combine(Application.LocalUserAppDataPath, "UserDefineColor.xml");

            GenericDictionaryXmlSerializer<string, string> XMLHelper = new GenericDictionaryXmlSerializer<string, string>();

            if (File.Exists(check_xml_path))
            {
                using (XmlWriter writer = XmlWriter.Create(Path.Combine(Application.LocalUserAppDataPath, "UserDefineColor.xml")))
                {
                    XMLHelper.Serialize(writer, ViewModels.dicUserDefineColor);
                }
            }
        }

        #endregion
    }
}
