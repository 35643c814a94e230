// The loggable-item pickers' sections keep the helper that built them under these names.
global using LoggableItemSubviewTableHelper = WelmeBex.Mobile.Applications.LoggableItemTableHelper;
global using MultipleLoggableItemSubviewTableHelper = WelmeBex.Mobile.Applications.MultipleLoggableItemTableHelper;
