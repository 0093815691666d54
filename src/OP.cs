/*
 * Defines eleven operator codes, 0 to 10, with long and short label tables in the same order.
 */
using System;

namespace PRILARIX.RK
{
	public static class OP
	{
		// Operator-Konstanten
		public const int EQUALS = 0;
		public const int GT = 1;
		public const int LT = 2;
		public const int GTEQ = 3;
		public const int LTEQ = 4;
		public const int RANGE = 5;
		public const int LIST = 6;
		public const int START = 7;
		public const int END = 8;
		public const int SUBSTR = 9;
		public const int REGEX = 10;

		public static String[] OPLONG = { "= (gleich)", "> (größer)", "< (kleiner)", ">= (größer oder gleich)", "<= (kleiner oder gleich)",
										  "von..bis", "enthalten in der Liste", "beginnt mit", "endet mit", "enthält", "erfüllt Regulären Ausdruck"};
		/// <summary>
		/// Only the five comparison operators have shorter labels here. From RANGE on, both tables
		/// carry the same text.
		/// </summary>
		public static String[] OPSHORT = { "=", ">", "<", ">=", "<=", "von..bis", "enthalten in der Liste", "beginnt mit", "endet mit", "enthält", "erfüllt Regulären Ausdruck"};
	}
}
