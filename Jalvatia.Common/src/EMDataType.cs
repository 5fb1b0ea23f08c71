/*
 * Data types a tag can carry, from bits and words through timers, dates and strings to
 * user-defined types and structures, numbered in declared order from None as 0.
 */
using System;
using System.Text;

namespace Jalvatia.Common
{
    public enum EMDataType
    {
        None,
        Bool,
        Byte,
        Word,
        DWord,
        Block,
        Any,
        Int,
        DInt,
        Real,
        Timer,
        Time,
        Counter,
        Char,
        String,
        S5Time,
        Date,
        Time_Of_Day,
        L_Time_Of_Day,
        Date_And_Time,
        Date_And_LTime,
        Dtl,
        UserDefDataType,
        SInt,
        Control,
        Message,
        USInt,
        UInt,
        UDInt,
        ULInt,
        LInt,
        LReal,
        LWord,
        Ascii,
        Bcd,
        Custom,
        Long,

        Struct,

        /// <summary>
        /// Each alias shares its target's value, so BIT, Bit and Bool compare equal.
        /// </summary>
        BIT = Bool, Bit = Bool, WORD = Word,
    }
}
