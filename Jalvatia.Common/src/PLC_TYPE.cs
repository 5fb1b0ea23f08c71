/*
 * PLC family choice. Mitsubishi is an alias of MITSUBISHI, with value 1.
 */
namespace Jalvatia.Common
{
    public enum PLC_TYPE
    {
        LS, MITSUBISHI,
        Mitsubishi = MITSUBISHI
    }
}
