/*
 * Copies a machine's PLC program files into a per-machine folder under the project path, converts
 * them where needed, and records the resulting file paths on the MachineModel. ConvertLogic clears
 * old logic files, copies the source, runs an external tool through ConvertLSLogic, checks its
 * outputs with ExistConvertFiles and renames the produced listing to .IL. ConvertMitsubishiLogic
 * sends old files to the recycle bin and copies the logic, comment and each listed file unchanged.
 * Both set PathLog to a CollectLogs folder beside the logic folder.
 */
using Jalvatia.Common;
using Jalvatia.PLC.DataModel;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace Jalvatia.Utils
{
    public static class ConvertUtil
    {
        /// <summary>
        /// Returns true only when the tool ran and all three expected output files are in destPath;
        /// any exception while starting or reading the process is printed and gives false.
        /// </summary>
        public static bool ConvertLSLogic(string destPath, string fileName)
        {
            try
            {
                var processInfo = new ProcessStartInfo();
                var process = new System.Diagnostics.Process();
                // The tool's path comes from the "XG5000Path" setting in App.config, else its usual
                // install path.
                processInfo.FileName = System.Configuration.ConfigurationManager.AppSettings["XG5000Path"] ?? @"C:\XG5000\XG5000.exe";
                processInfo.Arguments = $"/convert:il \"{Path.Combine(destPath, fileName)}\"";
                processInfo.CreateNoWindow = true;
                processInfo.UseShellExecute = false;
                processInfo.RedirectStandardOutput = true;
                processInfo.RedirectStandardError = true;
                process.StartInfo = processInfo;
                process.Start();
                process.BeginErrorReadLine();

                // Standard output is read to the end before WaitForExit so the child cannot block
                // on a full pipe; standard error is drained asynchronously and discarded.
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                process.Close();

                Console.WriteLine(output);
                // The stem is taken from the combined path, so for fileName "Line1.xgwx" the check
                // looks for Line1.xgwx, Line1_NewPLC and Line1_NewPLC.CSV.
                return ExistConvertFiles(destPath, Path.GetFileNameWithoutExtension(Path.Combine(destPath, fileName)));
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Copy PLC logic file & convert LS Logic file
        /// </summary>
        public static bool ConvertLogic(MachineModel selectedMachine, string prjPath, string path, string fileName, out string resultMsg)
        {
            // Set to each old file just before it is deleted, so if that delete throws, the catch
            // message names the file; later failures report the last one deleted, or nothing.
            string exitPath = string.Empty;
            resultMsg = string.Empty;

            try
            {
                string destPath = Path.Combine(prjPath, selectedMachine.Name, LanguageUtil.GetStringLanguage("strLogicFilePath"));
                var di = new DirectoryInfo(destPath);
                if (di.Exists)
                {
                    FileInfo[] fileInfos = di.GetFiles();
                    foreach (FileInfo fi in fileInfos)
                    {
                        // Old outputs are matched case-insensitively by extension text anywhere in
                        // the name, and every match is deleted so no earlier conversion results
                        // survive.
                        if (fi.Name.ToUpper().Contains(".CSV") || fi.Name.ToUpper().Contains(".XGWX") || fi.Name.ToUpper().Contains(".IL"))
                        {
                            // The source file itself sits in the destination folder; deleting it
                            // would lose the input, so the method stops with a message instead.
                            if (fi.FullName.Equals(Path.Combine(path, fileName)))
                            {
                                resultMsg = LanguageUtil.GetStringLanguage("strNotReRegisterLogicPath");
                                return false;
                            }
                            exitPath = fi.FullName;
                            File.Delete(Path.Combine(destPath, fi.Name));
                        }
                    }
                }
               
                // File Copy
                if (!DirectoryUtil.CopyFile(path, destPath, fileName))            
                    return false;

                // Convert LS Logic File
                if (!ConvertLSLogic(destPath, fileName))
                    return false;
   
                // Reuses the DirectoryInfo from before the copy; GetFiles lists the folder fresh,
                // so files created by the conversion are seen. Sorted by name, as Windows lists
                // them, so "<name>_NewPLC" comes before "<name>_NewPLC.CSV".
                foreach (FileInfo fi in di.GetFiles().OrderBy(f => f.Name, StringComparer.Ordinal))
                {
                    // Unlike the cleanup loop, these tests are case-sensitive. Tracing Line1.xgwx:
                    // Line1.xgwx sorts before Line1_NewPLC because '.' precedes '_', which sets
                    // PathLadder; Line1_NewPLC has no listed extension, so it falls to the last
                    // branch.
                    if (fi.Name.Contains(".csv"))
                        selectedMachine.PathComment = Path.Combine(destPath, fi.Name);
                    else if (fi.Name.Contains(".xgwx"))
                        selectedMachine.PathLadder = Path.Combine(destPath, fi.Name);
                    else if (fi.Name.Contains(".IL"))
                    {
                        // Any file with .IL in its name found here is deleted rather than
                        // recorded.
                        if (File.Exists(Path.Combine(destPath, fi.Name)))
                            File.Delete(Path.Combine(destPath, fi.Name));
                    }
                    else
                    {
                        // File.Move throws if the target exists, so a leftover file with that name
                        // is removed first.
                        if (File.Exists(Path.Combine(destPath, fi.Name + ".IL")))
                            File.Delete(Path.Combine(destPath, fi.Name + ".IL"));

                        // The extensionless converter output, such as Line1_NewPLC, becomes
                        // Line1_NewPLC.IL; PathComment then points at its .CSV sibling, overriding
                        // any earlier .csv match, and the loop stops, leaving later files
                        // unexamined.
                        File.Move(Path.Combine(destPath, fi.Name), Path.Combine(destPath, fi.Name + ".IL"));
                        selectedMachine.PathIL = Path.Combine(destPath, fi.Name + ".IL");
                        selectedMachine.PathComment = Path.Combine(destPath, fi.Name + ".CSV");
                        break;
                    }
                }

                selectedMachine.PathLog = Path.Combine(prjPath, selectedMachine.Name, "CollectLogs");
            }
            catch (Exception)
            {
                // Only exceptions thrown inside the try get this message; the copy and conversion
                // failures above return false with resultMsg left empty.
                resultMsg = LanguageUtil.GetStringLanguage("strFileUsed") + Environment.NewLine + exitPath;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Unlike ConvertLogic, this method catches no exception and gives no message on a false
        /// return; it returns false as soon as any copy fails.
        /// </summary>
        public static bool ConvertMitsubishiLogic(MachineModel selectedMachine, string prjPath, string path, string fileName, string commentName, List<string> ILNames)
        {
            string destPath = Path.Combine(prjPath, selectedMachine.Name, LanguageUtil.GetStringLanguage("strLogicFilePath"));

            var di = new DirectoryInfo(destPath);
            if (di.Exists)
            {
                FileInfo[] fileInfos = di.GetFiles();
                foreach (FileInfo fi in fileInfos)
                {
                    if (fi.Name.Contains(".csv") || fi.Name.Contains(".gxw") || fi.Name.Contains(".gx3"))
                    {
                        // Deletion goes to the recycle bin and may show the shell's confirmation
                        // or progress dialogs; with UICancelOption.DoNothing, a user cancel leaves
                        // the file in place without throwing.
                        Microsoft.VisualBasic.FileIO.FileSystem.DeleteFile(Path.Combine(destPath, fi.Name), Microsoft.VisualBasic.FileIO.UIOption.AllDialogs, Microsoft.VisualBasic.FileIO.RecycleOption.SendToRecycleBin, Microsoft.VisualBasic.FileIO.UICancelOption.DoNothing);
                    }
                }
            }

            // Logic File(.csv, .gxw ..)
            if (!DirectoryUtil.CopyFile(path, destPath, fileName))
                return false;

            // Comment File(.csv)
            if (!DirectoryUtil.CopyFile(path, destPath, commentName))
                return false;

            // ILNames File(.gxl)
            foreach (string name in ILNames)
            {
                // Keeps only the text after the last backslash (or slash, under Mono), so entries
                // may be full paths or bare names.
                string[] splitPath = name.Split('\\', '/');

                if (!DirectoryUtil.CopyFile(path, destPath, splitPath[splitPath.Length - 1]))
                    return false;
            }

            // The list is cleared first so paths from an earlier conversion do not linger; ILNames
            // must hold at least one entry, because the first stored path becomes PathIL.
            selectedMachine.lstPathIL.Clear();
            // Here PathLadder is the folder itself, not a single file.
            selectedMachine.PathLadder = destPath;
            selectedMachine.PathComment = Path.Combine(destPath, commentName);
            foreach (string name in ILNames)
            {
                string[] splitPath = name.Split('\\', '/');
                selectedMachine.lstPathIL.Add(Path.Combine(destPath, destPath, splitPath[splitPath.Length - 1]));
            }
            selectedMachine.PathIL = selectedMachine.lstPathIL[0];
            selectedMachine.PathLog = Path.Combine(prjPath, selectedMachine.Name, "CollectLogs");

            return true;
        }

        /// <summary>
        /// Names are compared exactly and case-sensitively, and a missing folder counts as failure.
        /// </summary>
        private static bool ExistConvertFiles(string destPath, string fileNameWithoutExt)
        {
            string ILFileName = fileNameWithoutExt + "_NewPLC";

            var di = new DirectoryInfo(destPath);
            if (di.Exists)
            {
                bool existLogicFile = false;
                bool existILFile = false;
                bool existCommentFile = false;

                FileInfo[] fileInfos = di.GetFiles();
                foreach (FileInfo fi in fileInfos)
                {
                    if (fi.Name.Equals(fileNameWithoutExt + ".xgwx"))
                        existLogicFile = true;
                    else if (fi.Name.Equals(ILFileName))
                        existILFile = true;
                    else if (fi.Name.Equals(ILFileName + ".CSV"))
                        existCommentFile = true;
                }

                return existLogicFile & existILFile & existCommentFile;
            }

            return false;
        }
    }
}
