namespace WelmeBex.Mobile.Applications.Logs
{
    /// <summary>
    /// The positions of a Y axis.
    /// </summary>
    enum YAxisPosition
    {
        /// <summary>
        /// How several Y axes are laid out on a graph.
        /// </summary>
        Offset,
        Stacked
    }
}
