using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using DorleTix;



namespace NorviRio.Controls
{
	/// <summary>
	/// Base control for class details. Derived controls override UpdateInfo to show the selected
	/// class and call OnItemChanged when one of its attributes is edited.
	/// </summary>
	public class Cntrl_KlasseStandard : System.Windows.Forms.UserControl
	{
		// Declare an event delegate
		private EventHandler mItemChanged;

		protected Klasse mSelItem;

		/// <summary> 
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Cntrl_KlasseStandard()
		{
			// Dieser Aufruf ist für den Windows Form-Designer erforderlich.
			InitializeComponent();
		}

		/// <summary> 
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		[System.ComponentModel.Category("Data")]
		[System.ComponentModel.Description("Tritt auf, wenn sich eines der Attribute des Items ändert.")]
		public event EventHandler 
			ItemChanged 
		{ 
			// Synchronized accessors lock on the instance, so adding and removing handlers from
			// different threads does not lose subscriptions.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add 
			{ 
				//value hält die neu angemeldete Methode 
				mItemChanged += value; 
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove 
			{ 
				//value hält die abzumeldende Methode 
				mItemChanged -= value;
			} 
		}


		#region Komponenten-Designer generierter Code

		/// <summary> 
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// Cntrl_KlasseStandard
			// 
			this.Name = "Cntrl_KlasseStandard";
			this.Size = new System.Drawing.Size(296, 64);

		}
		#endregion

		#region Public Methods
		
		/// <summary>
		/// Overrides should call this base method so mSelItem holds the class shown.
		/// </summary>
		public virtual void UpdateInfo(Klasse selitem)
		{
			mSelItem = selitem;
		}									

		/// <summary>
		/// The null check avoids an exception when there are no subscribers. The sender is passed
		/// through unchanged.
		/// </summary>
		protected void OnItemChanged(object sender, EventArgs e)
		{
			if (mItemChanged != null)
				mItemChanged(sender, e);
		}
		#endregion

	}
}
