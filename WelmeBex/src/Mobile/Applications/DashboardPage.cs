namespace WelmeBex.Mobile.Applications
{
    /// <summary>
    /// A dashboard page read from its file, whose gauges are built (inflated) while it is shown.
    /// </summary>
    internal class DashboardPage : DashboardPageBase
    {
        internal DashboardPage(string fileName)
            : base(fileName)
        {
            Load();
            foreach (DashboardItem item in DashboardItems)
                item.SetParent(this);
        }

        /// <summary>
        /// Builds the views of the items that have none.
        /// </summary>
        internal void Inflate(PlatformContext context)
        {
            foreach (DashboardItem item in DashboardItems)
                if (item.View == null)
                    item.Inflate(context);
        }

        internal void Deflate()
        {
            foreach (DashboardItem item in DashboardItems)
                item.Deflate();
        }
    }
}
