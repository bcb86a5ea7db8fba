/*
 * Plain data holders for a grid-style view. UZVRow and UZVCol hold a line's position, size, text
 * and image offsets and collapse state. UZVCell holds a cell's two texts, colors, fonts and
 * optional bitmap. All three keep content-type flags in a 16-bit BitArray indexed by
 * UZVContentType cast to int. CellContentChangedEventArgs pairs an old and a new DorleTix.UZV for
 * a change notification.
 */
using System;
using System.Drawing;
using System.Drawing.Design;


namespace NorviRio
{
	/// <summary>
	/// Position can only be changed through SetPos, since YPos has no setter.
	/// </summary>
	public class UZVRow
	{
		#region Felder

		private float pYPos;
		private float pHeight;
		private float pYOffsetText;
		private float pYOffsetImg;
		private int pFolgezeilen;
		private eKlappzustand mKlappzustand;
		/// <summary>
		/// Holds 16 flags, one per UZVContentType value. Casting a value of 16 or more to int makes
		/// BitArray.Set or Get throw ArgumentOutOfRangeException.
		/// </summary>
		private System.Collections.BitArray pType;

		#endregion

		#region Eigenschaften

		public System.Collections.BitArray Type
		{
			get { return pType; }
			// Assigns the caller's array by reference, so later changes to that array show up in
			// this row.
			set { pType = value; }
		}

		public int Height
		{
			// Convert.ToInt32 rounds a float to the nearest integer, with ties to even (2.5 gives
			// 2, 3.5 gives 4). The setter only stores whole numbers, so values set here come back
			// unchanged.
			get { return Convert.ToInt32(pHeight); }
			set { pHeight = (float) value; }
		}

		public float YPos
		{
			get { return pYPos; }
		}

		public float YOffsetText
		{
			get { return pYOffsetText; }
			set { pYOffsetText = value; }
		}

		public float YOffsetImg
		{
			get { return pYOffsetImg; }
		}

		public int Folgezeilen
		{
			get { return pFolgezeilen; }
			set { pFolgezeilen = value; }
		}

		public eKlappzustand Klappzustand
		{
			get { return mKlappzustand; }
			set { mKlappzustand = value; }
		}

		#endregion

		#region Konstruktoren & Init

		public UZVRow()
		{
			pYOffsetText = 3;
			pYOffsetImg = 1;
			// Every flag starts false, so IsType returns false until SetType is called.
			pType = new System.Collections.BitArray(16, false);
			pFolgezeilen = 0;
			mKlappzustand = eKlappzustand.Open;
		}

		#endregion

		public void SetPos(float pos)
		{
			pYPos = pos;
		}

		/// <summary>
		/// Only sets the flag to true. Earlier flags stay set, and the only way to clear them is to
		/// replace Type.
		/// </summary>
		public void SetType(UZVContentType typ)
		{
			pType.Set((int) typ, true);
		}

		public bool IsType(UZVContentType typ)
		{
			return pType.Get((int) typ);
		}
	}

	/// <summary>
	/// Mirrors UZVRow along the x axis. Unlike the row, its text offset has no setter and stays at
	/// the constructor value.
	/// </summary>
	public class UZVCol
	{
		#region Felder

		private float pXPos;
		private float pWidth;
		private float pXOffsetText;
		private float pXOffsetImg;
		private eKlappzustand mKlappzustand;
		private System.Collections.BitArray pType;

		#endregion

		#region Eigenschaften

		public System.Collections.BitArray Type
		{
			get { return pType; }
			set { pType = value; }
		}

		public int Width
		{
			get { return Convert.ToInt32(pWidth); }
			set { pWidth = (float) value; }
		}

		public float XPos
		{
			get { return pXPos; }
		}

		public float XOffsetText
		{
			get { return pXOffsetText; }
		}

		public float XOffsetImg
		{
			get { return pXOffsetImg; }
		}

		public eKlappzustand Klappzustand
		{
			get { return mKlappzustand; }
			set { mKlappzustand = value; }
		}

		#endregion

		#region Konstruktoren & Init

		public UZVCol()
		{
			// A fixed 5 for text and 1 for images. The row uses 3 and 1 for its offsets.
			pXOffsetText = 5;
			pXOffsetImg = 1;
			mKlappzustand = eKlappzustand.Open;
			pType = new System.Collections.BitArray(16, false);
		}

		#endregion

		public void SetPos(float pos)
		{
			pXPos = pos;
		}

		public void SetType(UZVContentType typ)
		{
			pType.Set((int) typ, true);
		}

		public bool IsType(UZVContentType typ)
		{
			return pType.Get((int) typ);
		}
	}

	public class UZVCell
	{
		#region Felder

		// Felder des Cell-Objekts
		private string mText1;
		private string mText2;
		private string mFach;
		private string mKlasse;
		private System.Collections.BitArray pType;
		private Color mBackColor1;
		private Color mBackColor2;
		private Color mText1Color;
		private Color mText2Color;
		private Font mFont1;
		private Font mFont2;
		private Bitmap mBitmap;

		// Defaultfelder
		public static Font FontRegular = new Font("Arial", 8f, FontStyle.Regular);
		/// <summary>
		/// Both default fonts are static, so every new cell refers to the same two Font objects
		/// until Font1 or Font2 is replaced.
		/// </summary>
		public static Font FontBold = new Font("Arial", 8f, FontStyle.Bold);

		#endregion

		#region Eigenschaften

		public string Text1
		{
			get { return mText1; }
			set { mText1 = value; }
		}

		public string Text2
		{
			get { return mText2; }
			set { mText2 = value; }
		}

		public string Fach
		{
			get { return mFach; }
			set { mFach = value; }
		}

		public string Klasse
		{
			get { return mKlasse; }
			set { mKlasse = value; }
		}

		public Color BackColor1
		{
			get { return mBackColor1; }
			set { mBackColor1 = value; }
		}

		public Color BackColor2
		{
			get { return mBackColor2; }
			set { mBackColor2 = value; }
		}

		public Color Text1Color
		{
			get { return mText1Color; }
			set { mText1Color = value; }
		}

		public Color Text2Color
		{
			get { return mText2Color; }
			set { mText2Color = value; }
		}

		public Font Font1
		{
			get { return mFont1; }
			set { mFont1 = value; }
		}

		public Font Font2
		{
			get { return mFont2; }
			set { mFont2 = value; }
		}

		public Bitmap Bitmap
		{
			get { return mBitmap; }
			set { mBitmap = value; }
		}

		#endregion

		#region Konstruktoren & Init

		public UZVCell()
		{
			mText1 = "";
			mText2 = "";
			mFach = "";
			mKlasse = "";
			pType = new System.Collections.BitArray(16, false);
			// BackColor2 is not assigned, so it keeps default(Color), which is Color.Empty.
			mBackColor1 = Color.White;
			mText1Color = Color.Black;
			mText2Color = Color.Black;
			mFont1 = FontRegular;
			mFont2 = FontBold;
			// Cells start without an image until the Bitmap property is set.
			mBitmap = null;
		}

		#endregion

		public void SetType(UZVContentType typ)
		{
			pType.Set((int) typ, true);
		}

		public bool IsType(UZVContentType typ)
		{
			return pType.Get((int) typ);
		}
	}

	/// <summary>
	/// Carries the data before and after a cell content change.
	/// </summary>
	public class CellContentChangedEventArgs : EventArgs
	{
		#region Felder

		private DorleTix.UZV mOldData;
		private DorleTix.UZV mNewData;

		#endregion

		#region Konstruktoren & Init

		/// <summary>
		/// The private constructor means instances can only be built with both values, and only
		/// from within this assembly through the internal constructor.
		/// </summary>
		private CellContentChangedEventArgs()
		{
		}

		internal CellContentChangedEventArgs(DorleTix.UZV oldData, DorleTix.UZV newData)
		{
			mOldData = oldData;
			mNewData = newData;
		}

		#endregion

		#region Eigenschaften

		public DorleTix.UZV OldData
		{
			get { return mOldData; }
		}

		public DorleTix.UZV NewData
		{
			get { return mNewData; }
		}

		#endregion
	}
}
