/*
 * Defines integer codes for three conductor types, with string tables that line up with those
 * codes by position.
 */
using System;

namespace PRILARIX.RK
{
	public static class COND
	{
		// Conductortypen-Konstanten
		public const int BASE = 0;
		public const int UND = 1;
		public const int ODER = 2;

		public static String[] ICONS = { "cond_base.ico", "cond_and.ico", "cond_or.ico" };
		public static String[] ICONS_INACTIVE = { "cond_base_inactive.ico", "cond_and_inactive.ico", "cond_or_inactive.ico" };
		/// <summary>
		/// Index 0 (BASE) has an empty prefix, while UND and ODER carry their own names.
		/// </summary>
		public static String[] PREFIX = { "", "UND", "ODER" };

	}
}
