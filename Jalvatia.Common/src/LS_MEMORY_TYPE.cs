/*
 * LS memory areas, including the two-letter ZR and CR that DEVICE_TYPE lacks.
 */
namespace Jalvatia.Common
{
    public enum LS_MEMORY_TYPE
    {
        P,M,L,K,F,S,D,U,N,Z,T,C,R,ZR,CR
    }
}
