/*
 * Holds one logged reading as text: when it was taken, its key and value, and the packet and cycle
 * indexes it belongs to.
 */
namespace Jalvatia.PLC.DataModel
{
    public class LogSaveModel
    {
        public string Time { get; set; }
        public string Key { get; set; }
        public string Value { get; set; }
        public string PacketIndex { get; set; }
        public string CycleIndex { get; set; }

        public LogSaveModel(string time, string key, string value, string packetIdx, string cycleIdx)
        {
            Time = time;
            Key = key;
            Value = value;
            PacketIndex = packetIdx;
            CycleIndex = cycleIdx;
        }
    }
}
