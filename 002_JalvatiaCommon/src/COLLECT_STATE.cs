namespace Jalvatia.Common
{
    /// <summary>
    /// Collection state of a machine; RETRY covers reconnecting after a disconnect.
    /// </summary>
    public enum COLLECT_STATE
    {
        RUNNING,
        STOP,
        DISCONNECT,
        RETRY
    }
}
