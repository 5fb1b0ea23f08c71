/*
 * Data-kind codes stored as bytes: 'B' for whole bytes, 'X' for bits.
 */
namespace Jalvatia.Common
{
    public static class DATA_TYPE
    {
        public const byte Bytes = (byte)'B';
        public const byte Bits = (byte)'X';
    }
}
