/*
 * Holds one pay type row with a name, a manual flag and a person role. The role is stored as an
 * integer key, and PersonRole exposes that key as an enum.
 */
using System;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Runtime.InteropServices;
using IxtaVik;

namespace DradaVel
{
	[ComVisible(true)]
	[Guid("34864B1C-1491-42e1-B75E-A3D568890F6F")]
	[ClassInterface(ClassInterfaceType.None)]
	public class PayType : TzDataRow, IPayType
	{
		public int ID
		{
			get	{ return PKey.IntValue; }
			set { PKey.Value=value; }
		}

		public int PersonRoleFID
		{
			get {return this[TzPayTypeFilter.personRoleFID].IntValue;}
			set{this[TzPayTypeFilter.personRoleFID].Value=value;}
		}

		/// <summary>
		/// Casts in both directions with no check. Any integer key comes back as a TzPersonRole,
		/// even one the enum does not name.
		/// </summary>
		public TzPersonRole PersonRole
		{
			get {return (TzPersonRole)PersonRoleFID;}
			set{PersonRoleFID = (int)value;}
		}

		public string Name
		{
			get {return this[TzPayTypeFilter.name].StringValue;}
			set{this[TzPayTypeFilter.name].Value=value;}
		}

		public bool IsManual
		{
			get {return this[TzPayTypeFilter.isManual].BooleanValue;}
			set{this[TzPayTypeFilter.isManual].Value=value;}
		}

		public PayType():base(TzTable.PayType)
		{
			
		}

		/// <summary>
		/// Returns Name unchanged.
		/// </summary>
		public override string ToString()
		{
			return Name;
		}
	}
}
