using System.Data.OleDb;

namespace IxtaVik
{
#if false // older copies of TzAccessMethod, TzAccessArea, TzGroupAccessArea, TzSarKind: one copy of each is built (TzAccessMethod.cs, TzAccessArea.cs, Enums.cs, TzSarKind.cs)
	/// <summary>
	/// These are bit flags. The combined members are the OR of R=1, W=2, D=4 and C=8, for example
	/// RWC = 1|2|8 = 11. OW is 0xFF, which sets every bit.
	/// </summary>
	public enum TzAccessMethod : byte { OW = 0xFF, R = 1, W = 2, D = 4, C = 8, RW = 3, RD = 5, RC = 9, RWD = 7, RWC = 11, RWDC = 15 };
	public enum TzAccessArea : int { C = 1, M = 2 };
   public enum TzGroupAccessArea : int { C = 1, M = 2, CM = 3 }
   /// <summary>
   /// All is 255, so the following members continue at 256, 257, 258 and 259.
   /// </summary>
   public enum TzSarKind : int { All = 255, Bar, BarAutomatic, Piece, PieceAutomatic };
#endif

   [TzCustomConfigClass]
	public class TzAccessInfo
	{
      /// <summary>
      /// Raw int fields are the persisted form. The typed properties below only cast to and from
      /// them.
      /// </summary>
      [TzConfigItem]
		public int groupAreaValue = 0;
      [TzConfigItem]
		public int areaValue = 0;
      [TzConfigItem]
		public int methodValue = 0;
      [TzConfigItem]
      public int sarKindValue = 0;
      public TzGroupAccessArea groupArea
      {
         get { return (TzGroupAccessArea)groupAreaValue; }
         set { groupAreaValue = (int)value; }
      }

      public TzAccessArea area
      {
         get { return (TzAccessArea)areaValue; }
         set { areaValue = (int)value; }
      }

      public TzAccessMethod method
      {
         // Casting through byte keeps only the low 8 bits of methodValue, for example 0x1FF reads
         // as 0xFF (OW).
         get { return (TzAccessMethod)(byte)methodValue; }
         set { methodValue = (byte)value; }
      }

      public TzSarKind sarKind
      {
         get { return (TzSarKind)sarKindValue; }
         set { sarKindValue = (int)value; }
      }

	}
}
