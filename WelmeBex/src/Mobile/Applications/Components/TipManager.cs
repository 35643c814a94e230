namespace WelmeBex.Mobile.Applications.Components
{
	/// <summary>
	/// Shows each group of tips (dashboard, map, monitor tests, graphing) through ShowTip, keeping
	/// a separate flag per group.
	/// </summary>
	internal class TipManager
	{
		/// <summary>
		/// Indictes whether dashboard tips have been shown.
		/// </summary>
		private bool dashboardTipsShown;

		/// <summary>
		/// Indictes whether location tips have been shown.
		/// </summary>
		private bool mapTipsShown;

		/// <summary>
		/// Indictes whether monitor tips have been shown.
		/// </summary>
		private bool monitorTestsTipsShown;

		/// <summary>
		/// Indictes whether graphing tips have been shown.
		/// </summary>
		private bool graphingTipsShown;

		/// <summary>
		/// Reference to the preferences instance.
		/// </summary>
		private Preferences preferences;

		/// <summary>
		/// Initializes a new instance of the <see cref="TipManager"/> class.
		/// </summary>
		/// <param name="preferences">Preferences.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TipManager(Preferences preferences)
		{
		}

		/// <summary>
		/// Sets whether help/tips should be shown.
		/// </summary>
		/// <value><c>true</c> if tips enabled; otherwise, <c>false</c>.</value>
		private bool TipsEnabled
		{
			// Write-only; the value is stored through the preferences instance passed to the
			// constructor.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		/// <summary>
		/// Shows the dashboard tips.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal void ShowDashboardTips()
		{
		}

		/// <summary>
		/// Shows the map tips.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal void ShowMapTips()
		{
		}

		/// <summary>
		/// Shows the monitor tips.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal void ShowMonitorTestsTips()
		{
		}

		/// <summary>
		/// Shows the graphing tips.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal void ShowGraphingTips()
		{
		}

		/// <summary>
		/// Displays the tip message.
		/// </summary>
		/// <param name="tipMessage">Message.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ShowTip(string tipMessage)
		{
		}
	}
}
