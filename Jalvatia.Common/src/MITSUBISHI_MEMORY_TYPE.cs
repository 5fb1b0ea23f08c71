/*
 * Mitsubishi memory area letters, numbered from zero in declared order.
 */
namespace Jalvatia.Common
{
    public enum MITSUBISHI_MEMORY_TYPE
    {
        X, Y, M, L, S, B, F, T, C, D, W, R, A, Z, V, N, P, I
    }
}
