/*
 * PLC makers and tool variants. The upper-case names at the end are aliases of Mitsubishi and
 * None.
 */
namespace Jalvatia.Common
{
    public enum EMPLCMaker
    {
        Mitsubishi_Developer,
        Mitsubishi_Works2,
        Mitsubishi_Works3,
        Mitsubishi,
        Rockwell,
        Siemens,
        TiaPortal,
        LS,
        Fuji,
        Fuji_Standard,
        Mitsubishi_Works2_Label_Used_X, None, Ohter, ALL,
        PLC_JX, Dnp,
        MITSUBISHI = Mitsubishi, NONE = None
    }
}
