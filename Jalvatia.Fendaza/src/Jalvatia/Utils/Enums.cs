/*
 * Declares enumerations whose numeric values follow declaration order unless a value is set
 * explicitly.
 */
namespace Jalvatia.Utils
{
    /// <summary>
    /// Members take the values 0 through 8 in order, so TotalData is 8; inserting or reordering
    /// members shifts the number of each member after the change.
    /// </summary>
    public enum COLLECT_SCH_COLUMNS
    {
        MachineName,
        IPAddress,
        Start,
        Stop,
        State,
        Speed,
        Packet,
        TotalBlock,
        TotalData,
    }
    /// <summary>
    /// Values run 0 to 7 in declaration order, with BoxPlot at 6.
    /// </summary>
    public enum DOCUMENT_TYPE
    {
        프로젝트,
        설비,
        수집스케쥴,
        타이밍차트,
        멀티타이밍차트,
        히스토그램,
        BoxPlot,
        래더,
    }
    public enum TIMING_CHART_LOAD_TYPE
    {
        수집로그_기준,
        선택데이터_기준,
        분석_프로파일_기준
    }
    /// <summary>
    /// Shares member names with the enum above but not their numbers: 선택데이터_기준 is 1 there and 0
    /// here, so converting between the two by integer value picks a different member.
    /// </summary>
    public enum ANALYSIS_CHART_LOAD_TYPE
    {
        선택데이터_기준,
        분석_프로파일_기준
    }
    /// <summary>
    /// Its only member, NONE, is 0, which is also the default value.
    /// </summary>
    public enum CB_STATION_TYPE
    {
        NONE = 0
    }
    public enum CB_CPU_TYPE
    {
        /// <summary>
        /// The explicit 0 anchors the sequence, so CPU_Q2ACPU is 1, CPU_Q2AS1CPU is 2, and each
        /// later member is one more than the one above; adding members only at the end keeps
        /// existing numbers unchanged.
        /// </summary>
        NONE = 0,
        CPU_Q2ACPU,
        CPU_Q2AS1CPU,
        CPU_Q3ACPU,
        CPU_Q4ACPU,
        CPU_Q02CPU,
        CPU_Q06CPU,
        CPU_Q12CPU,
        CPU_Q25CPU,
        CPU_Q00JCPU,
        CPU_Q00CPU,
        CPU_Q01CPU,
        CPU_Q12PHCPU,
        CPU_Q25PHCPU,
        CPU_Q12PRHCPU,
        CPU_Q25PRHCPU,
        CPU_Q25SSCPU,
        CPU_Q03UDCPU,
        CPU_Q04UDHCPU,
        CPU_Q06UDHCPU,
        CPU_Q02UCPU,
        CPU_Q03UDECPU,
        CPU_Q04UDEHCPU,
        CPU_Q06UDEHCPU,
        CPU_Q13UDHCPU,
        CPU_Q13UDEHCPU,
        CPU_Q26UDHCPU,
        CPU_Q26UDEHCPU,
        CPU_Q02PHCPU,
        CPU_Q06PHCPU,
        CPU_Q00UJCPU,
        CPU_Q00UCPU,
        CPU_Q01UCPU,
        CPU_Q10UDHCPU,
        CPU_Q20UDHCPU,
        CPU_Q10UDEHCPU,
        CPU_Q20UDEHCPU,
        CPU_Q50UDEHCPU,
        CPU_Q100UDEHCPU,
        CPU_Q03UDVCPU,
        CPU_Q04UDVCPU,
        CPU_Q06UDVCPU,
        CPU_Q13UDVCPU,
        CPU_Q26UDVCPU,
        CPU_A0J2HCPU,
        CPU_A1FXCPU,
        CPU_A1SCPU,
        CPU_A1SHCPU,
        CPU_A1NCPU,
        CPU_A2CCPU,
        CPU_A2NCPU,
        CPU_A2SHCPU,
        CPU_A3NCPU,
        CPU_A2ACPU,
        CPU_A3ACPU,
        CPU_A2UCPU,
        CPU_A2USHS1CPU,
        CPU_A3UCPU,
        CPU_A4UCPU,
        CPU_Q02CPU_A,
        CPU_Q06CPU_A,
        CPU_L02CPU,
        CPU_L26CPUBT,
        CPU_L02SCPU,
        CPU_L26CPU,
        CPU_L06CPU,
        CPU_Q12DC_V,
        CPU_Q24DHC_V,
        CPU_Q24DHC_VG,
        CPU_Q26DHC_LS,
        CPU_Q172CPU,
        CPU_Q173CPU,
        CPU_Q172HCPU,
        CPU_Q173HCPU,
        CPU_Q172DCPU,
        CPU_Q173DCPU,
        CPU_Q172DSCPU,
        CPU_Q173DSCPU,
        CPU_QS001CPU,
        CPU_FX0CPU,
        CPU_FX0NCPU,
        CPU_FX1CPU,
        CPU_FX2CPU,
        CPU_FX2NCPU,
        CPU_FX1SCPU,
        CPU_FX1NCPU,
        CPU_FX3UCCPU,
        CPU_FX3GCPU,
        CPU_BOARD,
        CPU_A171SHCPU,
        CPU_A172SHCPU,
        CPU_A273UHCPU,
        CPU_A173UHCPU,
        CPU_A900GOT,
        CPU_R04CPU,
        CPU_R08CPU,
        CPU_R16CPU,
        CPU_R32CPU,
        CPU_R120CPU,
        CPU_R08PCPU,
        CPU_R16PCPU,
        CPU_R32PCPU,
        CPU_R120PCPU,
        CPU_R08SFCPU,
        CPU_R16SFCPU,
        CPU_R32SFCPU,
        CPU_R120SFCPU,
        CPU_R04ENCPU,
        CPU_R08ENCPU,
        CPU_R16ENCPU,
        CPU_R32ENCPU,
        CPU_R120ENCPU,
        CPU_R16MTCPU,
        CPU_R32MTCPU,
        CPU_R12CCPU_V,
        CPU_FX5UCPU
    }
    /// <summary>
    /// There is no NONE member, so the default value 0 is LS and an unset field reads as LS.
    /// </summary>
    public enum CB_MAKER_TYPE
    {
        LS,
        MITSUBISHI
    };
    public enum CB_TIMER_READ
    {
        NONE
    };
    public enum SEARCH_TYPE
    {
        APPEND,
        REPLACE,
        // The machine tab starts with this; its designer checks "Append" at start.
        ADDRESS = APPEND,
    };
    /// <summary>
    /// Values run from FACTORY at 0 to MACHINE at 3.
    /// </summary>
    public enum MACHINE_LEVEL
    {
        FACTORY,
        EQP_GROUP,
        LINE,
        MACHINE
    }
}
