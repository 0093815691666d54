/*
 * Defines integer codes for six object types, with token, name and icon tables indexed by those
 * codes, plus two enums over related numbering.
 */
using System;

namespace PRILARIX.RK
{
	public static class OBJ
	{
		// Objekttypen-Konstanten
		public const int OBJTYPEANZ = 6;
		public const int RAW = 0;
		public const int WE = 1;
		public const int KNE = 2;
		public const int PE = 3;
		public const int KTO = 4;
		public const int SI = 5;
		/// <summary>
		/// MP, EL and KE reuse the values 2, 3 and 4, so they index the same table entries as KNE,
		/// PE and KTO.
		/// </summary>
		public const int MP = 2, EL = 3, KE = 4;

		/// <summary>
		/// The enum has duplicate values: CF equals Prozesseinheit (3) and Si equals SubBewertung
		/// (5), so converting 3 or 5 back to a name is ambiguous.
		/// </summary>
		public enum Type { All = 0, Wesentlichkeit = 1, Kontrolleinheit = 2, Prozesseinheit = 3, CF = 3, Konto = 4, SubBewertung = 5, Si = 5 }
		public enum Level { Engagement = 1, Kne = 2 }

		public static String[] Token = { "RAW", "WE", "KNE", "PE", "KTO", "SI" };
		public static String[] Name = { "Rohdaten", "Wirtschaftliche Einheit", "Kreditnehmereinheit", "Person", "Konto", "Sicherheit" };
		public static String[] NamePL = { "Rohdaten", "Wirtschaftliche Einheiten", "Kreditnehmereinheiten", "Personen", "Konten", "Sicherheiten" };
		public static String[] ShortName = { "RAW", "WE", "KNE", "Person", "Konto", "Sicherheit" };
		public static String[] ShortNamePL = { "RAW", "WE", "KNE", "Personen", "Konten", "Sicherheiten" };
		/// <summary>
		/// Index 0 (RAW) has an empty icon name.
		/// </summary>
		public static String[] IconName = { "", "we.ico", "kne.ico", "pe.ico", "kto.ico", "si.ico" };

		/// <summary>
		/// SO sits outside the six indexed types and has its own token and icon.
		/// </summary>
		public static String TokenSO = "SO";
		public static String IconNameSO = "so.ico";
	}
}
