/*
 * Transport choice. CF follows the aliases, so its value is 2.
 */
namespace Jalvatia.Common
{
    public enum ETHERNET_TYPE
    {
        TCP, UDP,
        Tcp = TCP, Udp = UDP,
        CF
    }
}
