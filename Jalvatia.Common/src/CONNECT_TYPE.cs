namespace Jalvatia.Common
{
    /// <summary>
    /// Physical link to the controller, passed to packet initialization.
    /// </summary>
    public enum CONNECT_TYPE
    {
        ETHERNET_MODULE, USB,
        Modem,
        // Other names the drivers use for the same two links.
        ETHERNET = ETHERNET_MODULE, ENTHENET = ETHERNET_MODULE, PLC_TYPE_ETHERNET = ETHERNET_MODULE, CF = ETHERNET_MODULE,
        GXDEV = USB, PLC_TYPE_USB = USB, SERIAL = USB
    }
}
