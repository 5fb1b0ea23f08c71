// STAND-IN: this program is not LS's engineering tool. It stands in for the one job the program
// asks of it (ConvertUtil.ConvertLSLogic in Jalvatia.Fendaza):
// "XG5000.exe /convert:il <dir>\<name>.xgwx"
// exports a project to an IL text file "<dir>\<name>_NewPLC" (no extension) and a variable /
// comment file "<dir>\<name>_NewPLC.CSV", beside the project. It writes nothing else there: the
// caller renames the first other file it finds to ".IL". It reads a plain-text stand-in project:
//
// Input, "<name>.xgwx" (text, Encoding.Default; blank lines and lines starting with ';' ignored):
//   [COMMENTS]                     one variable a line: Address,Label,Comment
//   P00000,START_PB,Start button   (Comment is the rest of the line and may hold commas;
//   D00100,SPEED_SET,Speed set     Label may be empty)
//   [IL]                           one instruction a line: MNEMONIC OPERAND ... (LS mnemonics,
//   LOAD START_PB                  e.g. LOAD, AND, OR, OUT, MOV, END; an operand is an address,
//   MOV SPEED_SET D00200           a label from [COMMENTS] or a constant)
//
// Output 1, "<name>_NewPLC" (read by CSVUtil.LoadCsvILFile; CRLF lines):
//   line 1  "[@PROGRAM]\t<name>"                header, skipped by the reader
//   then    "<step>\t<MNEMONIC>\t<op>\t<op>..."  step counts from 0; operands as written
//                                                 (labels stay labels; the reader maps them)
//   then    "[@VARIABLES]" and "<Label>\t<Address>\t<DataType>" per variable (the reader stops
//           at "[@VARIABLES]")
// Output 2, "<name>_NewPLC.CSV" (read by CSVUtil.LoadCsvCommentFile, Label and Comment modes):
//   line 1  "Type,Scope,Label,Address,DataType,Property,Comment,Remark"  header, skipped
//   then    "Tag,<Scope>,<Label>,<Address>,<DataType>,<Property>,<Comment>," per variable, where
//           DataType is BIT for P/M/K/F/S/L/U and dotted (bit of word) addresses, else WORD;
//           F addresses get Scope "Flag\System" and Property "R", others "Global" and "".
// Addresses are LS forms: a bit device is the word number then one hex bit digit ("M0010A"),
// a word device is D/R/ZR/N/Z/T/C and digits ("D00100"), a word bit is dotted ("D00100.3").
//
// Exit code 0 on success; 1 with a message on stderr (and no output written) on a bad project.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace XG5000
{
    public static class Program
    {
        private static readonly Regex AddressRegex = new Regex(@"^(ZR|[PMKFSLUTCDNRZ])[0-9A-F]+(\.[0-9A-F]+)?$");
        private const string NEW_LINE = "\r\n";

        public static int Main(string[] args)
        {
            string mode = args.FirstOrDefault(x => x.StartsWith("/convert:", StringComparison.OrdinalIgnoreCase));
            string projectPath = args.FirstOrDefault(x => !x.StartsWith("/convert:", StringComparison.OrdinalIgnoreCase));
            if (mode == null || !mode.Substring("/convert:".Length).Equals("il", StringComparison.OrdinalIgnoreCase) || projectPath == null)
            {
                Console.Error.WriteLine("usage: XG5000.exe /convert:il <project>.xgwx");
                return 1;
            }

            try
            {
                projectPath = Path.GetFullPath(projectPath);
                string name = Path.GetFileNameWithoutExtension(projectPath);
                var variables = new List<string[]>(); // Address, Label, Comment
                var instructions = new List<string[]>();
                string section = null;
                int lineNo = 0;

                foreach (string rawLine in File.ReadAllLines(projectPath, Encoding.Default))
                {
                    lineNo++;
                    string line = rawLine.Trim();
                    if (line.Length == 0 || line.StartsWith(";")) continue;
                    if (line.StartsWith("[") && line.EndsWith("]"))
                    {
                        section = line.ToUpperInvariant();
                        continue;
                    }

                    if (section == "[COMMENTS]")
                    {
                        string[] fields = line.Split(new[] { ',' }, 3);
                        string address = fields[0].Trim().ToUpperInvariant();
                        if (!AddressRegex.IsMatch(address))
                            throw new FormatException($"line {lineNo}: '{fields[0]}' is no LS address");
                        variables.Add(new[] { address, fields.Length > 1 ? fields[1].Trim() : "", fields.Length > 2 ? fields[2].Trim() : "" });
                    }
                    else if (section == "[IL]")
                    {
                        instructions.Add(line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries));
                    }
                    else
                    {
                        throw new FormatException($"line {lineNo}: outside [COMMENTS] / [IL]");
                    }
                }

                if (instructions.Count == 0)
                    throw new FormatException("the project holds no [IL] instructions");

                var il = new StringBuilder("[@PROGRAM]\t" + name + NEW_LINE);
                for (int step = 0; step < instructions.Count; step++)
                {
                    string[] ins = instructions[step];
                    il.Append(step + "\t" + ins[0].ToUpperInvariant() + (ins.Length > 1 ? "\t" + string.Join("\t", ins.Skip(1)) : "") + NEW_LINE);
                }
                il.Append("[@VARIABLES]" + NEW_LINE);

                var csv = new StringBuilder("Type,Scope,Label,Address,DataType,Property,Comment,Remark" + NEW_LINE);
                foreach (string[] v in variables)
                {
                    bool isFlag = v[0].StartsWith("F");
                    string dataType = "PMKFSLU".IndexOf(v[0][0]) >= 0 || v[0].Contains(".") ? "BIT" : "WORD";
                    il.Append(v[1] + "\t" + v[0] + "\t" + dataType + NEW_LINE);
                    csv.Append(string.Join(",", "Tag", isFlag ? @"Flag\System" : "Global", v[1], v[0], dataType, isFlag ? "R" : "", v[2], "") + NEW_LINE);
                }

                string dir = Path.GetDirectoryName(projectPath);
                File.WriteAllText(Path.Combine(dir, name + "_NewPLC"), il.ToString(), Encoding.Default);
                File.WriteAllText(Path.Combine(dir, name + "_NewPLC.CSV"), csv.ToString(), Encoding.Default);
                Console.WriteLine($"{name}: {instructions.Count} steps -> {name}_NewPLC, {variables.Count} variables -> {name}_NewPLC.CSV");
                return 0;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("convert failed: " + ex.Message);
                return 1;
            }
        }
    }
}
