using System;
using System.Collections.Generic;
using System.Threading;
using System.Xml;
using System.IO;
using System.Globalization;
using WelmeBex.OBD2;
using WelmeBex.Utilities;
using WelmeBex.Utilities.Sensors;
using System.Linq;
using WelmeBex.Mobile.Applications.Components;

namespace WelmeBex.Mobile.Applications
{
    /// <summary>
    /// This class is used to create a dashboard.
    /// </summary>
    internal abstract class DashboardPageBase
    {
        #region Protected Fields
        /// <summary>
        /// Set only by Load. It is false while loading and when no file was read, and true once a
        /// file has been read.
        /// </summary>
        protected bool isLoaded;

        /// <summary>
        /// Serialises Save calls, because several SaveAsync calls can write the same file at the
        /// same time.
        /// </summary>
        private object saveLock = new object();

        private UIKit.UIColor backgroundColor;
        #endregion

        #region Public Fields
        /// <summary>
        /// The reference is readonly but the contents change. Code that walks or edits the list
        /// should hold DashboardItemsSyncLock, as toXml does.
        /// </summary>
        public readonly List<DashboardItem> DashboardItems = new List<DashboardItem>();

        /// <summary>
        /// This is a "sync lock" object used to synchronize access to the DashboardItems list.
        /// </summary>
        public readonly object DashboardItemsSyncLock = new object();
        #endregion

        #region Internal Fields
        object loadingSyncLock = new object();
        /// <summary>
        /// Written into the FileVersion attribute of the root element of every saved file.
        /// </summary>
        private const int FileVersion = 1;
        #endregion

        #region Private Fields
        string fileName;
        #endregion

        #region Public Interface

        #region Constructor
        internal DashboardPageBase(string fileName)
        {
            this.fileName = fileName;
        }
        #endregion

        #region Properties
        /// <summary>
        /// This is a read-only property that returns the FileName of the DashboardPage
        /// </summary>
        internal string FileName
        {
            get { return fileName; }
        }

        /// <summary>
        /// Returns or sets the display's background color
        /// </summary>
        public virtual UIKit.UIColor BackgroundColor
        {
            get
            {
                return backgroundColor;
            }
            set
            {
               backgroundColor = value;
            }
        }


        /// <summary>
        /// This property returns all the PIDs that are required for all DashboardItems attached to this Page
        /// </summary>
        internal PID[] RequiredPIDs
        {
            get
            {
                // Store a list of all required PIDs
                Dictionary<PID, PID> pids = new Dictionary<PID, PID>();

                // Each item's PIDs are all it needs (Fuel Economy: air flow and speed), and the
                // dictionary keeps each PID only once; two RPM gauges, for example, give one RPM entry.
                DashboardItems.SelectMany(item => item.LoggableItem.RequiredPIDs)
                              .ToList()
                              .ForEach(pid =>
                              {
                                  // Add the PID
                                  if (!pids.ContainsKey(pid))
                                      pids.Add(pid, pid);
                              });

                // Convert the PIDs to an array
                PID[] requiredPIDs = new PID[pids.Count];
                pids.Values.CopyTo(requiredPIDs, 0);

                // Return the result
                return requiredPIDs;
            }
        }

        /// <summary>
        /// This property returns all the unique Sensors that are currently used in the DashboardPage
        /// </summary>
        internal SensorType[] RequiredSensors
        {
            get
            {
                // Store a list of all required sensors
                Dictionary<SensorType, SensorLoggableItem> requiredSensors = new Dictionary<SensorType, SensorLoggableItem>();

                // Only items whose LoggableItem is a SensorLoggableItem count. The first item
                // found for each measuring device is kept, and only the device keys are returned.
                DashboardItems.Where(item => item.LoggableItem as SensorLoggableItem != null).
                               Select(item => item.LoggableItem as SensorLoggableItem).
                               ToList().ForEach(
                                   sensor=>
                                   {
                                       // Add the sensor
                                       if (requiredSensors.ContainsKey(sensor.SensorMeasuringDevice) == false)
                                           requiredSensors.Add(sensor.SensorMeasuringDevice, sensor);
                                   });

                // Convert the List<> at hand to an array
                SensorType[] sensors = new SensorType[requiredSensors.Count];
                requiredSensors.Keys.CopyTo(sensors, 0);
                return sensors;
            }
        }

        internal DashboardGaugeSmoothing DashboardGaugesSmoothing
        {
            set
            {
                // Applies to every item on the page, so each item's View has to exist when this is
                // set.
                foreach (DashboardItem item in this.DashboardItems)
                    item.View.DashboardGaugeSmoothing = value;
            }
        }

        #endregion

        #region Delete
        internal void Delete()
        {
            // A missing file is not treated as an error.
            if (File.Exists(FileName))
                File.Delete(FileName);
        }
        #endregion

        #region Save
        /// <summary>
        /// Runs on the caller's thread. SaveAsync does the same work on a pool thread.
        /// </summary>
        internal void Save()
        {
            // Save synchronously with the client's thread
            Save(FileName);
        }

        /// <summary>
        /// This method is a helper method to perform the heavy lifting when it's time to save the page to the given file.
        /// </summary>
        private void Save(string fileName)
        {
            lock (saveLock)
            {
                // Create an XML writer to save our InfoDisplay
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;

                // Ensure the provided directory exists
                FileInfo file = new FileInfo(fileName);

                // Creates the directory so that XmlWriter.Create does not fail with
                // DirectoryNotFoundException on a new path.
                if (!file.Directory.Exists)
                {
                    file.Directory.Create();
                }

                // The file is rewritten from scratch on every save.
                using (XmlWriter writer = XmlWriter.Create(fileName, settings))
                {
                    // Save the info display to XML
                    toXml(writer, CultureInfo.CurrentCulture);
                }

                
            }
        }
        #endregion

        #region Load
        /// <summary>
        /// This method loads the dashboard items from the page's file.
        /// </summary>
        protected void Load()
        {
            Load(FileName);
        }

        private void Load(string fileName)
        {
            lock (loadingSyncLock)
            {
                // Reset first, so a missing file leaves isLoaded false. Loading is also skipped
                // when items are already present, so a second Load does not add duplicates.
                isLoaded = false;

                // Ensure we receive a valid location
                if (File.Exists(fileName) && DashboardItems.Count == 0)
                {
                    // Create an XML reader to read in our info display settings
                    XmlDocument doc = new XmlDocument();
                    using (XmlReader reader = XmlReader.Create(fileName))
                    {
                        // Load our XML document
                        doc.Load(reader);
                    }
                    
                    //Check to see if the file is the valid file
                    if (doc.DocumentElement != null && doc.DocumentElement.Name == "DashboardItems")
                        fromXml(doc.DocumentElement, CultureInfo.CurrentCulture);

                    // Set even when the root element is not DashboardItems and nothing was read.
                    isLoaded = true;
                }
                else
                {
                    // Reached both when the file is missing and when the page already has items.
                    Console.WriteLine("Display Page does not exist.");
                }
            }
        }
        #endregion

        #region ToXml
        /// <summary>
        /// This method is used to write the contents of this page to XML.
        /// </summary>
        /// <param name="writer">The XML writer that receives the page</param>
        /// <param name="cultureInfo">The culture information of the current thread.  This is useful so that StringUtil.ToString() calls return strings encoded appropriately for the XML document</param>
        private void toXml(XmlWriter writer, CultureInfo cultureInfo)
        {
            // Create our DashboardItems element
            writer.WriteStartElement("DashboardItems");

            // Write dashboard file version
            writer.WriteStartAttribute("FileVersion");
            // Written as an attribute of the root DashboardItems element, with the value 1.
            writer.WriteValue(FileVersion);
            writer.WriteEndAttribute();

            // Loop through all the children
            lock (DashboardItemsSyncLock)
            {
                foreach (DashboardItem item in this.DashboardItems)
                {
                    // Items are written under DashboardItemsSyncLock so the list cannot change
                    // partway through the file.
                    item.ToXml(writer, cultureInfo);
                }
            }

            // Close our element
            writer.WriteEndElement();
        }
        #endregion

        #region FromXml
        /// <summary>
        /// This method is used to fully populate the dashboard items of this page based on the contents of an XmlNode.
        /// </summary>
        /// <param name="xmlNode">The XML element that contains all the dashboard items</param>
        /// <param name="cultureInfo">The culture information of the current thread.  This is useful so that StringUtil.ToString() calls return strings encoded appropriately for the XML document</param>
        private void fromXml(XmlNode xmlNode, CultureInfo cultureInfo)
        {
            try
            {
                // Iterate through all the child nodes of the files, searching for DashboardItems.
                foreach (XmlNode child in xmlNode.ChildNodes)
                {
                    // Do not create this DashboardDisplayPage if it fails to create.
                    DashboardItem gauge = DashboardItem.FromXml(child, cultureInfo);

                    // If it is null, go to the next child
                    if (gauge == null)
                        continue;

                    // Entries that come back null are skipped. An exception stops the loop and
                    // the page.
                    this.DashboardItems.Add(gauge);
                }
            }
            catch(Exception ex)
            {
                // The exception is logged and thrown on, so Load does not mark the page as loaded
                // and the page is not made from a part of its file.
                ex.Log();
                throw;
            }
        }
        #endregion
        #endregion

        internal void SaveAsync()
        {
            // Returns at once. The write runs on a pool thread, and the caller is not told when it
            // finishes or whether it failed; a failed write is logged.
            ThreadPool.QueueUserWorkItem(new WaitCallback((o) =>
            {
                try
                {
                    Save();
                }
                catch (Exception ex)
                {
                    ex.Log();
                }
            }));
        }
    }
}
