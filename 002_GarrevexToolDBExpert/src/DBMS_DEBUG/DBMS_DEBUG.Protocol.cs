/*
 * Declares the enums and structs that carry values for a DBMS_DEBUG debugging session, including
 * breakpoint and break flags, error and reason codes, unit and namespace kinds, timeout options,
 * and the ProgramInfo and RuntimeInfo records. Callers compare or combine these numbers and fill
 * the structs field by field. Several enums give one number two names, so those names compare
 * equal.
 */
using System;
using System.Runtime.InteropServices;

namespace Garrevex.Tool.DBExpert.DBMS_DEBUG
{
    #region Breakpoint

    /// <summary>
    /// Members are single bits except AnyCall, which is 12 (4 | 8). Without [Flags], ToString of a
    /// combined value such as Exception | Return (18) prints the number.
    /// </summary>
    public enum BreakFlag
    {
        Exception = 2,
        AnyCall = 12,
        Return = 16,
        NextLine = 32,
        AnyReturn = 512,
        Handler = 2048,
        AbortExecution = 8192
    }
    public struct BreakpointInfo
    {
        public string Name;
        public string Owner;
        public string Dblink;
        public int Line;
        public LibunitType UnitType;
        public BreakpointStatus Status;
        public int PointNumber;
    }
    /// <summary>
    /// Disabled and remote share the value 4, so a status of 4 matches both names.
    /// </summary>
    public enum BreakpointStatus
    {
        Unused = 0,
        Active = 1,
        Active2 = 2,
        Disabled = 4,
        remote = 4,
    }

    #endregion

    #region Cursor

    /// <summary>
    /// The values are distinct hex bits, so several states can be OR-ed into one int, e.g. open |
    /// found = 0x3.
    /// </summary>
    public enum CurrsorFlag
    {
        open = 0x00000001,
        found = 0x00000002,
        notfound = 0x00000004,
        uninitialized = 0x00000020,
        recursive = 0x00000080,
        refcur_bind = 0x00000400,
        dynamic_sql = 0x00000800,
        first_iter = 0x00001000,
        dynamic_open = 0x00004000,
    }

    #endregion

    #region ErrorCode

    /// <summary>
    /// Members are grouped, not sorted: success is 0 and every error is a positive code, e.g.
    /// error_nullvalue is 32 while error_illegal_value is 5.
    /// </summary>
    public enum ErrorCode
    {
        success = 0,

        error_bogus_frame = 1,
        error_no_debug_info = 2,
        error_no_such_object = 3,
        error_unknown_type = 4,

        error_indexed_table = 18,
        error_illegal_index = 19,

        error_nullcollection = 40,
        error_nullvalue = 32,

        error_illegal_value = 5,
        error_illegal_null = 6,
        error_value_malformed = 7,
        error_other = 8,

        error_name_incomplete = 11,
        error_illegal_line = 12,
        error_no_such_breakpoint = 13,
        error_idle_breakpoint = 14,
        error_stale_breakpt = 15,
        error_bad_handle = 16,
        error_unimplemented = 17,

        error_deferred = 27,
        error_exception = 28,
        error_communication = 29,
        error_timeout = 31,
        error_pbrun_mismatch = 9,
        error_no_rph = 10,

        error_probe_invalid = 20,
        error_upierr = 21,
        error_noasync = 22,
        error_nologon = 23,
        error_reinit = 24,
        error_unrecognized = 25,
        error_synch = 26,
        error_incompatible = 30
    }
    #endregion

    #region Information

    /// <summary>
    /// [Flags] lets requests be combined, e.g. GetStackDepth | GetLineinfo is 0x000A.
    /// </summary>
    [Flags]
    public enum InformationFlag
    {
        GetStackDepth = 0x0002,
        GetBreakpoint = 0x0004,
        GetLineinfo = 0x0008,
        GetOerInfo = 0x0020
    }

    #endregion

    #region LibunitType

    /// <summary>
    /// Unknown is -1, below every other member, and default(LibunitType) is Cursor (0), not
    /// Unknown.
    /// </summary>
    public enum LibunitType
    {
        Cursor = 0,
        Procedure = 7,
        Function = 8,
        Package = 9,
        PackageBody = 11,
        Trigger = 12,
        Unknown = -1
    }

    #endregion

    #region NameSpace

    /// <summary>
    /// None is 127, apart from the kinds numbered 0 to 3, and default(NameSpace) is Cursor.
    /// </summary>
    public enum NameSpace
    {
        Cursor = 0,
        Pkgspec_Or_Toplevel = 1,
        Pkg_Body = 2,
        Trigger = 3,
        None = 127
    }
    #endregion

    #region ProgramInfo

    public struct ProgramInfo
    {
        public NameSpace Namespace;
        public string Name;
        public string Owner;
        public string Dblink;
        public int Line;
        public LibunitType UnitType;
        public string EntrypointName;
    }
    #endregion

    #region Reason

    /// <summary>
    /// InterpreterStarting and Bootstrapping are both 1, so converting 1 back to a name yields only
    /// one of them.
    /// </summary>
    public enum ReasonFlag
    {
        None = 0,
        InterpreterStarting = 1,
        Bootstrapping        		= 1,
        Unused                    = 5,
        Breakpoint = 3,
        SQL = 4,
        Enter = 6,
        Return = 7,
        Finish = 8,
        Line = 9,
        Interrupt = 10,
        Exit = 15,
        Handler = 16,
        TimeOut = 17,
        ICDCall   = 12,
        ICDReurn  = 13,
        Watch = 14,
        instantiate = 20,

        Abort = 21,
        rpc = 18,
        unhandled = 19,
        KernlExit            = 25,
        OerBreakpoint        = 26
    }

    #endregion

    #region RuntimeInfo

    /// <summary>
    /// Sequential layout keeps the fields in declared order when marshaled, and Program is embedded
    /// by value.
    /// </summary>
    [StructLayoutAttribute(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct RuntimeInfo
    {
        public int Line;
        public int Terminated;
        public int Breakpoint;
        public int StackDepth;
        public int InterpreterDepth;
        public ReasonFlag Reason;
        public ProgramInfo Program;
        public int Oer;
    }

    #endregion

    #region Timeout
    public enum TimeoutOption
    {
        retry_on_timeout = 0,
        continue_on_timeout = 1,
        nodebug_on_timeout = 2,
        abort_on_timeout = 3
    }
    #endregion
}
