/*
 * Keeps one machine's settings as text, from name and location through PLC file paths to
 * communication and database details. It also holds contacts keyed by address, tag contacts keyed
 * by GUID, block contacts keyed by address, and a table of the highest address for each device
 * type. The UI save methods copy form values into the properties as given. Contacts are added with
 * duplicate keys refused, have their State set in bulk by the Init and Change methods, and are
 * read back filtered by state or kind. Convert2ContactList expands block contacts into one
 * ContactModel per address, and RowIndexList and Filters hold comma-joined text lists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;

namespace Jalvatia.PLC.DataModel
{
    public class MachineModel : BaseModel
    {
        //-==============기계정보-===========
        public string Level { get; set; }
        [Browsable(false)]
        public string FactoryName { get; set; }
        [Browsable(false)]
        public string GroupName { get; set; }
        [Browsable(false)]
        public string LineName { get; set; }
        //-==============PLC사정보===========
        [Browsable(false)]
        public string PathLadder { get; set; }
        [Browsable(false)]
        public string PathComment { get; set; }
        [Browsable(false)]
        public string PathIL { get; set; }
        /// <summary>
        /// A public field rather than a property, so property-based grids and binding do not see
        /// it; it starts as an empty list.
        /// </summary>
        [Browsable(false)]
        public List<string> lstPathIL = new List<string>();
        [Browsable(false)]
        public string PathLog { get; set; }
        [Browsable(false)]
        public string LogSaveCycle { get; set; }
        //-==============통신정보==============
        [Browsable(false)]
        public string Maker { get; set; }
        [Browsable(false)]
        public string ConnectType { get; set; }
        [Browsable(false)]
        public string CPUType { get; set; }
        [Browsable(false)]
        public string StationType { get; set; }
        [Browsable(false)]
        public string TimerRead { get; set; }
        [Browsable(false)]
        public string TimeoutMS { get; set; }
        [Browsable(false)]
        public string CPUTimeout { get; set; }
        [Browsable(false)]
        public string IPAddress { get; set; }
        [Browsable(false)]
        public string PortNo { get; set; }
        [Browsable(false)]
        public string StationNo { get; set; }
        //-=======================
        [Browsable(false)]
        public Dictionary<string, List<string>> LogicTree { get { return _logicTree; } }
        //-=======================
        [Browsable(false)]
        public string RowIndexList { get; set; }
        //-=======================
        [Browsable(false)]
        public string Adapter { get; set; }
        [Browsable(false)]
        public string ConnStr { get; set; }

        /// <summary>
        /// LogicTree returns this dictionary itself, so callers fill and change it directly.
        /// </summary>
        [Browsable(false)]
        Dictionary<string, List<string>> _logicTree = new Dictionary<string, List<string>>();

        /// <summary>
        /// Returns the current dictionary itself; after SetContactModelList, a reference taken
        /// earlier still points to the old one.
        /// </summary>
        [Browsable(false)]
        public Dictionary<string, ContactModel> DicContact { get { return _dicContact; } }
        [Browsable(false)]
        Dictionary<string, ContactModel> _dicContact = new Dictionary<string, ContactModel>();

        /// <summary>
        /// Keyed by GUID; the name lookups scan the values by Address instead.
        /// </summary>
        [Browsable(false)]
        Dictionary<string, TagContactModel> _dicTagContact = new Dictionary<string, TagContactModel>();

        /// <summary>
        /// Keyed by Address, the same key the Change and Get methods match on.
        /// </summary>
        [Browsable(false)]
        Dictionary<string, BlockContactModel> _dicBlockContact = new Dictionary<string, BlockContactModel>();

        // Key : Address Type, Val : Max Addr Value
        [Browsable(false)]
        Dictionary<string, int> _dicDeviceLimitation = new Dictionary<string, int>();

        /// <summary>
        /// Private, so it is reached only through AddFilterList, SetFilterList and GetFilterList.
        /// </summary>
        [Browsable(false)]
        private string Filters { get; set; }

        public MachineModel()
        {

        }

        /// <summary>
        /// Sets identity and level only; all other settings stay as they were.
        /// </summary>
        public void EditNewInfo(string parentID, string guid, string name, string level)
        {
            ParentID = parentID;
            GUID = guid;
            Name = name;
            Level = level;
        }

        /// <summary>
        /// RowIndexList is comma-joined text written by AddContactRowIndexList. Returns null when
        /// it is null or empty, otherwise every piece between commas, so 3,,7 gives 3, an empty
        /// piece and 7.
        /// </summary>
        public string[] GetContactRowIdx()
        {
            if (!string.IsNullOrEmpty(RowIndexList) && RowIndexList.Split(',').Length > 0)
            {
                return RowIndexList.Split(',').ToArray();
            }

            return null;
        }

        /// <summary>
        /// Contains tests for a substring, so 1 passes on 11,2, but List.Remove then drops only an
        /// exact first match and the text comes back unchanged. For example, 3,7,3 with 3 becomes
        /// 7,3, and a null RowIndexList throws.
        /// </summary>
        public void RemoveContactRowIdx(string address)
        {
            if (RowIndexList.Contains(address))
            {
                var newList = RowIndexList.Split(',').ToList();
                newList.Remove(address);
                RowIndexList = string.Join(",", newList.ToArray());
            }
            
        }
        
        public void SaveBaseInfoFromUI(string name, string factory, string group, string line, string level, string logSaveCycle)
        {
            Name = name;
            FactoryName = factory;
            GroupName = group;
            LineName = line;
            Level = level;
            LogSaveCycle = logSaveCycle;
        }

        /// <summary>
        /// Joins the database pieces with semicolons and no trailing one, so Server=a and
        /// Database=b give Server=a;Database=b; an empty list throws on dbInfo[0].
        /// </summary>
        public void SaveSaveInfoFromUI(string adapterType, params string[] dbInfo)
        {
            Adapter = adapterType;

            ConnStr = dbInfo[0];
            for(int i = 1; i < dbInfo.Length; i++)
            {
                ConnStr += ";";
                ConnStr += dbInfo[i];
            }
        }

        /// <summary>
        /// Every value is stored as text without parsing or checks.
        /// </summary>
        public void SaveCommInfoFromUI(string maker, string connectType, string cpuType, string stationType, string timerRead, string timeOut, string cpuTimeout, string ip, string portNo, string staitonNo)
        {
            Maker = maker;
            ConnectType = connectType;
            CPUType = cpuType;
            StationType = stationType;
            TimerRead = timerRead;
            TimeoutMS = timeOut;
            CPUTimeout = cpuTimeout;
            IPAddress = ip;
            PortNo = portNo;
            StationNo = staitonNo;
        }

        /// <summary>
        /// Stores the caller's dictionary itself, so later changes on either side affect both.
        /// </summary>
        public void SetContactModelList(Dictionary<string, ContactModel> dicContacts)
        {
            _dicContact = dicContacts;
        }

        /// <summary>
        /// Keyed by Address; a second contact with the same address is refused with false and the
        /// first one stays.
        /// </summary>
        public bool AddContactModel(ContactModel contact)
        {
            if (!_dicContact.ContainsKey(contact.Address))
            {
                _dicContact.Add(contact.Address, contact);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Keyed by GUID, which TagContactModel draws new at construction, so two tags with the
        /// same name can both be added.
        /// </summary>
        public bool AddTagContactModel(TagContactModel tagContact)
        {
            if (!_dicTagContact.ContainsKey(tagContact.GUID))
            {
                _dicTagContact.Add(tagContact.GUID, tagContact);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Keyed by Address; a duplicate is refused with false.
        /// </summary>
        public bool AddBlockContactModel(BlockContactModel blockContact)
        {
            if (!_dicBlockContact.ContainsKey(blockContact.Address))
            {
                _dicBlockContact.Add(blockContact.Address, blockContact);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Replaces the whole list rather than appending; an empty list leaves empty text, which
        /// GetContactRowIdx reports as null.
        /// </summary>
        public void AddContactRowIndexList(List<string> lstIdx)
        {
            RowIndexList = string.Join(",", lstIdx);
        }

        // L/L 필터값 저장 함수
        public void AddFilterList(List<string> lstIdx)
        {
            // Replaces the stored filters with the comma-joined list; an empty list gives empty
            // text, which GetFilterList reports as null.
            Filters = string.Join(",", lstIdx);
        }

        public void InitContactState(CONTACT_STATE toState)
        {
            // ToList is needed for List.ForEach; each stored contact gets the same state.
            _dicContact.ToList().ForEach(x => { x.Value.State = toState; });
        }

        public void InitBlockContactState(CONTACT_STATE toState)
        {
            _dicBlockContact.ToList().ForEach(x => { x.Value.State = toState; });
        }

        public void ChangeContactState(CONTACT_STATE toState, ContactModel[] viewModels)
        {
            // Matches each stored key against the Address of every given contact and sets the
            // state on the stored objects; given addresses that are not stored are ignored.
            _dicContact.Where(x => viewModels.Any(y => y.Address.Equals(x.Key))).ToList().ForEach(x => { x.Value.State = toState; });
        }

        public void ChangeBlockContactState(CONTACT_STATE toState, BlockContactModel[] viewModels)
        {
            // Same matching as ChangeContactState, applied to the block contacts.
            _dicBlockContact.Where(x => viewModels.Any(y => y.Address.Equals(x.Key))).ToList().ForEach(x => { x.Value.State = toState; });
        }

        public Dictionary<string, ContactModel> GetContactList(CONTACT_STATE state)
        {
            // TOTAL and its aliases CHECK and BLOCK return the live dictionary. Any other state
            // returns a new dictionary holding the same contact objects, so a change to a contact
            // shows in both, but adding or removing entries does not.
            if (state.Equals(CONTACT_STATE.TOTAL))
            {
                return _dicContact;
            }

            return _dicContact.Where(x => x.Value.State.Equals(state)).ToDictionary(x => x.Key, x => x.Value);
        }

        public Dictionary<string, BlockContactModel> GetBlockContactList(CONTACT_STATE state)
        {
            // As with contacts, TOTAL returns the live block dictionary and other states return a
            // filtered copy.
            if (state.Equals(CONTACT_STATE.TOTAL))
            {
                return _dicBlockContact;
            }

            return _dicBlockContact.Where(x => x.Value.State.Equals(state)).ToDictionary(x => x.Key, x => x.Value);
        }

        public Dictionary<string, ContactModel> GetContactList(CONTACT_KIND type)
        {
            // Always returns a new filtered dictionary; Contact and DEVICE select the same
            // contacts as BASE and USER.
            return _dicContact.Where(x => x.Value.Kind.Equals(type)).ToDictionary(x => x.Key, x => x.Value);
        }

        public ContactModel GetContactModel(string address)
        {
            // Scans by Address instead of looking up the key, and returns null when none matches.
            return _dicContact.Values.FirstOrDefault(x => x.Address.Equals(address));
        }

        public Dictionary<string, ContactModel> GetRemarkContactList()
        {
            // Keeps contacts whose Remark still has non-blank text after carriage returns are
            // removed, so a remark made only of line breaks or spaces is left out.
            return _dicContact.Where(x => !string.IsNullOrEmpty(x.Value.Remark.Replace("\r", "")) && !string.IsNullOrWhiteSpace(x.Value.Remark.Replace("\r","")))
                .ToDictionary(x => x.Key, x => x.Value);
        }

        public List<string> GetContactAddressList(CONTACT_STATE state)
        {
            // TOTAL gives every key; other states give the keys of the matching contacts.
            if (state.Equals(CONTACT_STATE.TOTAL))
            {
                return _dicContact.Keys.ToList();
            }

            return _dicContact.Where(x => x.Value.State.Equals(state)).ToDictionary(x => x.Key, x => x.Value).Keys.ToList();
        }

        public List<KeyValuePair<string, ContactModel>> GetContactList(List<string> lstDeviceNames)
        {
            // Returns pairs whose Address appears in the list, in dictionary order, skipping names
            // that are not stored.
            return _dicContact.Where(x => lstDeviceNames.Any(y => y.Equals(x.Value.Address))).ToList();
        }

        public List<TagContactModel> GetTagContactList()
        {
            // Returns a new list holding the stored tag objects.
            return _dicTagContact.Values.ToList();
        }

        /// <summary>
        /// With no argument, expands the block contacts in state 수집접점; a given list is used as is.
        /// </summary>
        public List<ContactModel> Convert2ContactList(List<BlockContactModel> blockContactModels = null)
        {
            if (blockContactModels == null)
            {
                blockContactModels = GetBlockContactList(CONTACT_STATE.수집접점).Values.ToList();
            }
            var lstRet = new List<ContactModel>();
            // Picks the device prefix: one of the two-letter areas, or one of the listed letters
            // at a word start. Addresses with no such prefix are skipped.
            string regexSDeviceArea = @"\b(SB|SD|SM|ST|SW|ZR|[BCDFLMRTWXYZ])";
            // Areas numbered in hexadecimal are SB, SW, B, W, X and Y followed by hex digits.
            string regexSHexDeviceArea = @"\b(SB|SW|[BWXY])[0-9A-F]{1,}(\.[0-9A-F]){0,}\b";
            // Bit areas are SB, SM, B, F, L, M, X and Y followed by digits up to a word boundary.
            string regexBitDeviceArea = @"\b(SB|SM|[BFLMXY])[0-9A-F]{1,}\b";
            var regSD = new Regex(regexSDeviceArea);
            var regHex = new Regex(regexSHexDeviceArea);
            var regBit = new Regex(regexBitDeviceArea);

            foreach (var blockContactModel in blockContactModels)
            {
                var deviceArea = regSD.Match(blockContactModel.Address).ToString();
                if (string.IsNullOrEmpty(deviceArea))
                {
                    continue;
                }

                // What follows the prefix is the start number, read as hex or decimal according to
                // isHex.
                var addr = blockContactModel.Address.Substring(deviceArea.Length);
                var datatype = blockContactModel.DataType;
                var isHex = regHex.Match(blockContactModel.Address).Success;
                var isBitDevice = regBit.Match(blockContactModel.Address).Success;
                // Size must be integer text or int.Parse throws; a size of zero or less adds no
                // addresses.
                int size = int.Parse(blockContactModel.Size);

                // For bit areas, the start is first turned into decimal text so the step can be
                // added, then written back in hex for hex areas. For example, X1F with size 3
                // gives 31, then X1F, X20 and X21, while M100 with size 2 gives M100 and M101.
                if (isBitDevice)
                {
                    // > 16 비트디바이스에 대한 증가 어드레스 보정
                    addr = isHex ? int.Parse(addr, System.Globalization.NumberStyles.HexNumber).ToString() : int.Parse(addr).ToString();

                    for (int i = 0; i < size; i++)
                    {
                        string subAddr = isHex ? (int.Parse(addr) + i).ToString("X") : (int.Parse(addr) + i).ToString();
                        // Each new contact has empty type, scope, property and comment, state NONE
                        // and kind BASE.
                        lstRet.Add(new ContactModel("", "", deviceArea + subAddr, datatype, "", "" ));
                    }
                }
                else
                {
                    // Word areas add the step to the start read in its own base, so D100 with size
                    // 3 gives D100, D101 and D102, and W1A with size 2 gives W1A and W1B.
                    for (int i = 0; i < size; i++)
                    {
                        string subAddr = isHex ? (int.Parse(addr, System.Globalization.NumberStyles.HexNumber) + i).ToString("X") : (int.Parse(addr) + i).ToString();
                        lstRet.Add(new ContactModel("", "", deviceArea + subAddr, datatype, "", ""));
                    }
                }
            }

            // Drops addresses repeated by overlapping blocks, keeping the first in order of
            // appearance.
            lstRet = lstRet.GroupBy(x => x.Address).Select(x => x.First()).ToList();
            return lstRet;
        }

        public void SetDeviceLimitation(Dictionary<string, int> dicDeviceLimitation)
        {
            // Stores the caller's dictionary itself.
            _dicDeviceLimitation = dicDeviceLimitation;
        }

        public int GetMaxAddress(string deviceType)
        {
            // Returns 0 for a device type that has no entry.
            if (_dicDeviceLimitation.ContainsKey(deviceType))
            {
                return _dicDeviceLimitation[deviceType];
            }

            return 0;
        }

        public TagContactModel GetTagContactModelByGUID(string Guid)
        {
            // Returns null when the GUID is not stored.
            if (ExistTagContactModelByGUID(Guid))
            {
                return _dicTagContact[Guid];
            }
            return null;
        }

        public TagContactModel GetTagContactModelByName(string name)
        {
            // Compares Address exactly, so a tag stored as *Run is not found by Run;
            // ExistTagContactModelByName accepts both forms.
            return _dicTagContact.Values.FirstOrDefault(x => x.Address.Equals(name));
        }

        public BlockContactModel GetBlockContactModelByName(string name)
        {
            // Scans the values by Address and returns null when none matches.
            return _dicBlockContact.Values.FirstOrDefault(x => x.Address.Equals(name));
        }

        public bool ExistTagContactModelByGUID(string Guid)
        {
            return _dicTagContact.ContainsKey(Guid);
        }

        public bool ExistTagContactModelByName(string name)
        {
            // True when a tag's Address equals the name or the name with a leading *, so Run finds
            // *Run.
            return _dicTagContact.Values.ToList().Exists(x => x.Address.Equals(name) || x.Address.Equals("*" + name));
        }

        public bool RemoveContactModel(string address)
        {
            // Each Remove method returns false when the key is not stored.
            return _dicContact.Remove(address);
        }

        public bool RemoveTagContactModel(string guid)
        {
            return _dicTagContact.Remove(guid);
        }

        public void RemoveAllTagContactModel()
        {
            _dicTagContact.Clear();
        }

        public bool RemoveBlockContactModel(string address)
        {
            return _dicBlockContact.Remove(address);
        }

        public void RemoveAllBlockContactModel()
        {
            _dicBlockContact.Clear();
        }
        public string GetFilterList()
        {
            // An empty or null filter text is returned as null.
            if (String.IsNullOrEmpty(Filters)) return null;

            return Filters;
        }
        public void SetFilterList(string newFilter)
        {
            // Empty text is stored as null, matching what GetFilterList returns.
            if (String.IsNullOrEmpty(newFilter))
            {
                Filters = null;
                return;
            }

            Filters = newFilter;
        }

    }
}
