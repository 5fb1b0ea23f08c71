/*
 * Three platform kinds, numbered in order: WINDOWS 0, WEB 1, MOBILE 2.
 */
namespace Jalvatia.Common
{
    public enum API_ADAPTER_TYPE
    {
        WINDOWS,
        WEB,
        MOBILE
    }
}
