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
        RETRY,
        // A stop asked for and not yet done; the collect loop and a new run both check it.
        REQUEST_STOP,
        RUN = RUNNING,
        READY = RETRY
    }
}
