namespace Jalvatia.Common
{
    /// <summary>
    /// Physical link to the controller, passed to packet initialization.
    /// </summary>
    public enum CONNECT_TYPE
    {
        ETHERNET_MODULE, USB
    }
}
