/*
 * Event-argument classes whose values are set once in the constructor and are read-only
 * afterwards. They carry a boolean change with its old and new values, a new connection mode, or a
 * new interface communication type.
 */
using System;

using WelmeBex.OBD2;

namespace WelmeBex.Mobile.Applications
{
    internal class BoolChangedEventArgs : EventArgs
    {
        #region Constructors

        /// <summary>
        /// oldValue defaults to false, so a caller that passes only the new value reports a change
        /// from false. For example, new BoolChangedEventArgs(true) reports false to true.
        /// </summary>
        internal BoolChangedEventArgs(Boolean newValue, Boolean oldValue = false)
        {
            NewValue = newValue;
            OldValue = oldValue;
        }

        #endregion

        #region Properties

        internal Boolean NewValue { get; private set; }

        internal Boolean OldValue { get; private set; }

        #endregion
    }

    internal class ConnectionModeEventArgs : EventArgs
    {
        #region Constructors

        internal ConnectionModeEventArgs(ConnectionMode connectionMode)
        {
            NewConnectionMode = connectionMode;
        }

        #endregion

        #region Properties

        internal ConnectionMode NewConnectionMode { get; private set; }

        #endregion
    }

    internal class InterfaceCommunicationTypeEventArgs : EventArgs
    {
        #region Constructors

        internal InterfaceCommunicationTypeEventArgs(InterfaceCommunicationType communicationType)
        {
            NewInterfaceCommunicationType = communicationType;
        }

        #endregion

        #region Properties

        internal InterfaceCommunicationType NewInterfaceCommunicationType { get; private set; }

        #endregion
    }
}
