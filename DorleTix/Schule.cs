/*
 * Holds the header data of a school or project as plain strings, plus two serializable older
 * layouts of the same data. Schule starts every field as an empty string, and Reset returns it to
 * that state. DeepCopy builds a separate instance with the same values, so edits to the copy do
 * not reach the original. Schule_200 and Schule_300 expose public fields only, and Schule_300 adds
 * TypWinLD and IDKultmin.
 */
using System;

namespace DorleTix
{
	/// <summary>
	/// Die Klasse: DorleTix.Schule enthählt alle wichtigen Daten zu den Eigenschaften
	/// einer Schule bzw. eines Projektes.<br/>
	/// Klasse: DorleTix.Schule.
	/// </summary>
	public class Schule
	{
		private string pName;			//Schule
		private string pTyp;			//UZV
		private string pTypWinLD;		//UZV-WinLD
		private string pIDKultmin;
		private string pBearbeiterName;
		private string pBLand;			//Bundesland
		private string pLandName;
		private string pLandKuerzel;
		
		///-------------------------------------------------------------
		/// Construktor ()
		///-------------------------------------------------------------
		public Schule()
		{
			// Every field starts as an empty string, so getters return "" rather than null until a
			// setter stores something else.
			this.pName			= "";
			this.pTyp			= "";
			this.pTypWinLD		= "";
			this.pIDKultmin		= "";
			this.pBearbeiterName= "";
			this.pBLand			= "";
			this.pLandName		= "";
			this.pLandKuerzel	= "";
		}
		
		///-------------------------------------------------------------
		/// Reset (löscht alle Member in dieser Instanz)
		///-------------------------------------------------------------
		public void Reset()
		{
			// This must list the same fields as the constructor; a field left out here would keep
			// its value across a reset.
			this.pName			= "";
			this.pTyp			= "";
			this.pTypWinLD		= "";
			this.pIDKultmin		= "";
			this.pBearbeiterName= "";
			this.pBLand			= "";
			this.pLandName		= "";
			this.pLandKuerzel	= "";
		}

		///-------------------------------------------------------------
		/// DeepCopy (Kopie dieses Icstanz)
		///-------------------------------------------------------------
		/// <summary>
		/// Erzeugt eine echte Kopie dieser Instanz.
		/// </summary>
		/// <returns>Eine Bearbeitbare Kopie dieser Instanz.</returns>
		public DorleTix.Schule DeepCopy(bool referenz)
		{
			// Strings are immutable, so assigning them shares nothing that an edit could change
			// through the other instance.
			DorleTix.Schule copy = new DorleTix.Schule();
			copy.Name			= this.Name;	
			copy.Bearbeiter		= this.Bearbeiter;
			copy.Typ			= this.Typ;
			// These two fields are assigned directly, which has the same effect as the TypWinLD
			// and IDKultmin setters, since those only store the value.
			copy.pTypWinLD		= this.pTypWinLD;
			copy.pIDKultmin		= this.pIDKultmin;
			copy.Bundesland		= this.Bundesland;
			copy.LandName		= this.LandName;
			copy.LandKuerzel	= this.LandKuerzel;
			return copy;
		}
		///-------------------------------------------------------------
		/// Property: Name
		///-------------------------------------------------------------
		public string Name
		{
			set{
				// Setters store the value as given, including null; only the constructor and Reset
				// guarantee empty strings.
				this.pName = value;
			}
			get{
				return this.pName;
			}
		}
		///-------------------------------------------------------------
		/// Property: Typ
		///-------------------------------------------------------------
		public string Typ
		{
			set{
				this.pTyp = value;
			}
			get{
				return this.pTyp;
			}
		}
		public string TypWinLD
		{
			set{
				this.pTypWinLD = value;
			}
			get{
				return this.pTypWinLD;
			}
		}
		public string IDKultmin
		{
			set{
				this.pIDKultmin = value;
			}
			get{
				return this.pIDKultmin;
			}
		}
		///-------------------------------------------------------------
		/// Property: Bearbeiter
		///-------------------------------------------------------------
		public string Bearbeiter
		{
			set{
				this.pBearbeiterName = value;
			}
			get{
				return this.pBearbeiterName;
			}
		}
		///-------------------------------------------------------------
		/// Property: Bundesland
		///-------------------------------------------------------------
		public string Bundesland
		{
			set{
				this.pBLand = value;
			}
			get{
				return this.pBLand;
			}
		}
		///-------------------------------------------------------------
		/// Property: LandName
		///-------------------------------------------------------------
		public string LandName
		{
			set{
				this.pLandName = value;
			}
			get{
				return this.pLandName;
			}
		}
		///-------------------------------------------------------------
		/// Property: LandKuerzel
		///-------------------------------------------------------------
		public string LandKuerzel
		{
			set{
				this.pLandKuerzel = value;
			}
			get{
				return this.pLandKuerzel;
			}
		}
	}
	/// <summary>
	/// </summary>
	/// <remarks>Veraltet</remarks>
	[Serializable()]
	public class Schule_200	
	{	public string pName;				
		public string pTyp;											//Typ
		public string pBearbeiterName;									//Bearbeiter
		public string pBLand;								//Land-Id
		public string pLandName;										//Land-Name
		public string pLandKuerzel;									//Land-Kuerzel

		/// <summary>
		/// Empty strings keep every field non-null when an instance is built without arguments.
		/// </summary>
		public Schule_200()
		{
			this.pName = "";
			this.pTyp = "";
			this.pBearbeiterName = "";
			this.pBLand = "";
			this.pLandName = "";
			this.pLandKuerzel = "";
		}
		/// <summary>
		/// Chains to the parameterless constructor first, so each field is "" briefly and then
		/// overwritten; a null argument therefore ends up as null.
		/// </summary>
		public Schule_200( string name, string typ, string bearbeiter, string bundesland, string landname, string landkuerzel ):this()
		{
			this.pName = name;
			this.pTyp = typ;
			this.pBearbeiterName = bearbeiter;
			this.pBLand = bundesland;
			this.pLandName = landname;
			this.pLandKuerzel = landkuerzel;
		}
	}
	/// <summary>
	/// </summary>
	/// <remarks>Veraltet</remarks>
	[Serializable()]
	public class Schule_300	
	{	public string pName;				
		public string pTyp;											//Typ
		public string pTypWinLD;										//Typ
		public string pIDKultmin;										//Typ
		public string pBearbeiterName;									//Bearbeiter
		public string pBLand;								//Land-Id
		public string pLandName;										//Land-Name
		public string pLandKuerzel;									//Land-Kuerzel

		/// <summary>
		/// Same defaults as Schule_200, with TypWinLD and IDKultmin also set to empty strings.
		/// </summary>
		public Schule_300()
		{
			this.pName = "";
			this.pTyp = "";
			this.pTypWinLD = "";
			this.pIDKultmin = "";
			this.pBearbeiterName = "";
			this.pBLand = "";
			this.pLandName = "";
			this.pLandKuerzel = "";
		}
		/// <summary>
		/// Arguments map one to one onto the fields in the order written, and this() runs first as
		/// in Schule_200.
		/// </summary>
		public Schule_300( string name, string typ, string typwinld, string idkultmin, string bearbeiter, string bundesland, string landname, string landkuerzel ):this()
		{
			this.pName = name;
			this.pTyp = typ;
			this.pTypWinLD = typwinld;
			this.pIDKultmin = idkultmin;
			this.pBearbeiterName = bearbeiter;
			this.pBLand = bundesland;
			this.pLandName = landname;
			this.pLandKuerzel = landkuerzel;
		}
	}
}
