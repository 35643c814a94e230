/*
 * Event arguments that carry a single GraphView, set in the constructor and read-only afterwards.
 */
using System;

namespace WelmeBex.Mobile.Applications.Logs
{
    internal class GraphViewEventArgs : EventArgs
    {
        #region Constructors

        public GraphViewEventArgs(GraphView graphView)
        {
            GraphView = graphView;
        }

        #endregion

        #region Properties

        public GraphView GraphView { get; private set; }

        #endregion
    }
}
