/*
 * Names three MC frame kinds, each given a fixed byte value.
 */
namespace Jalvatia.PLC.Library
{
    public enum McFrame
    {
        MC1E = 0x04,
        MC3E = 0x0B,
        MC4E = 0x0F
    }
}
