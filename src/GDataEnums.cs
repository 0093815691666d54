using StringComparer = System.StringComparer;

namespace PRILARIX.RK
{
	/// <summary>
	/// Constants for the match level, ordered from NONE (0) to DIRECT (2).
	/// </summary>
	public static class CONDMATCH
	{
		public const int NONE = 0;
		public const int INDIRECT = 1;
		public const int DIRECT = 2; 
	}
}

namespace PRILARIX.RK.Data
{
    public enum WorkMode { Auto, Import, Audit }   // rkData.CurrentWorkMode
    public enum ColCType      // Column Creation Type
    {
        Data,
        Saldo,
        Calc,
        Extra
    }
    public enum SaldoCalcType
    {
        SUM,
        MAX,
        MIN,
        AVG,
        AVGX,
        ANZ,
        SET,
        SUMP,
        SUMN,
        EXIST
    }
    public enum ColDType    // Column Data Type
    {
        /// <summary>
        /// The code letters of N, W, S, T, D and F match the strings read by the GDataCol
        /// constructors.
        /// </summary>
        N,  /// numeric, natural numbers 
        W,  /// numeric, work value  (currency)
        S,  /// alphabetic, from Enumeration
        T,  /// alphabetic, free text
        D,  /// Date
        CB,  /// Checkbox (don't use DataColumnList)
        F   /// Formel TermItem
    }
    public enum FormelOperandType
    {
        None,
        Literal,
        Column,
        Term,
        Variable
    }
    public enum TermOperator
    {
        none,
        plus,
        minus,
        mult,
        div,
        max,
        min,
        abs,
        equal,
        gt,
        lt,
        not,
        iif,    // builtin function  syntax "TermOp(TO_IIF,paramlist)"!!
        substr,
        padleft,
        padright,
        subst,
        /// <summary>
        /// auto must stay the last member, because it marks the last element for the calculation
        /// procedure.
        /// </summary>
        auto   // für Rechenverfahren: letztes Element
    }
}
