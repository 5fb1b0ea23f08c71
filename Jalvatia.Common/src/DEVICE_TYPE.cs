/*
 * Device letters as byte constants, each the ASCII code of its own name, so D is 68. They follow
 * the first thirteen LS_MEMORY_TYPE names, then add W, and have no ZR or CR.
 */
namespace Jalvatia.Common
{
    public static class DEVICE_TYPE
    {
        public const byte P = (byte)'P';
        public const byte M = (byte)'M';
        public const byte L = (byte)'L';
        public const byte K = (byte)'K';
        public const byte F = (byte)'F';
        public const byte S = (byte)'S';
        public const byte D = (byte)'D';
        public const byte U = (byte)'U';
        public const byte N = (byte)'N';
        public const byte Z = (byte)'Z';
        public const byte T = (byte)'T';
        public const byte C = (byte)'C';
        public const byte R = (byte)'R';
        public const byte W = (byte)'W';
    }
}
