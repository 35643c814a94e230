using System;
using System.Collections.Generic;
using WelmeBex.Utilities;
using System.IO;
using WelmeBex.Mobile.Applications.Components;
using System.Collections;
using System.Linq;
using WelmeBex.OBD2;
using WelmeBex.Shared;

namespace WelmeBex.Mobile.Applications
{
    /// <summary>
    /// Keeps the list of dashboard pages and their XML files, all in one directory under the
    /// application data directory.
    /// </summary>
    internal class DashboardManager
    {
        #region Fields
        /// <summary>
        /// This is the application's data directory
        /// </summary>
        private string dashboardDirectory;

        /// <summary>
        /// This is a StatusDisplay reference - basically how we communcate with the user
        /// </summary>
        private IStatusLog statusDisplay;

        private List<DashboardPage> pages = new List<DashboardPage>();
        #endregion
       
        /// <summary>
        /// This is the public constructor for the DashboardManager class
        /// </summary>
        /// <param name="applicationDataDirectory">This is the application's data directory</param>
        public DashboardManager(string applicationDataDirectory, WelmeBex.Utilities.VehicleManagement.VehicleManagementBase vehicleManagement, IStatusLog statusDisplay)
        {
            // Set our internal data directory reference
            this.dashboardDirectory = applicationDataDirectory + "/" + Constants.ApplicationConstants.DashboardDirectory;

            // Store our StatusDisplay reference
            this.statusDisplay = statusDisplay;

            // Pages are loaded from disk as soon as the manager is constructed.
            CreateDashboardPages();
        }

        /// <summary>
        /// This property is the public flag that informs the client that a) there are currently no dashboards created
        /// and one or more default dasboards must be created
        /// </summary>
        internal bool IsDashboardInitializationRequired
        {
            get
            {
                // True exactly when no pages are loaded.
                if (this.pages.Count == 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        internal IList<DashboardPage> Pages
        {
            get
            {
                return pages;
            }
        }
        
        #region CreateDashboardPages
        private void CreateDashboardPages()
        {
            // First clear any existing dashboard pages
            this.RemoveAllDashboardPages();

            DirectoryInfo di = new DirectoryInfo(this.dashboardDirectory);

            if (!di.Exists)
            {
                 // Created on first run, so GetFiles below returns an empty array instead of
                 // throwing DirectoryNotFoundException.
                 di.Create();
            }

            statusDisplay.UpdateStatus("Loading...");

            // Every file in the directory is treated as a page, whatever its extension.
            foreach (FileInfo fi in di.GetFiles())
            {
                // A file that cannot become a page is skipped, so it does not stop the other pages
                // from loading.
                try
                {
                    DashboardPage page = new DashboardPage(fi.FullName);
                    pages.Add(page);
                    // The file is written again in place on a pool thread from the page object
                    // just built.
                    page.SaveAsync();
                }
                catch
                {

                }
            }
        }

        #endregion
        
        #region RemoveDashboardPage
        /// <summary>
        /// This method takes a DashboardPage, removes it from our list and deletes the file.
        /// </summary>
        internal void RemoveDashboardPage(DashboardPage page)
        {
            pages.Remove(page);
            // Clears smoothing from the view of every item on the page before its file is deleted.
            page.DashboardGaugesSmoothing = DashboardGaugeSmoothing.None;
            page.Delete();
            statusDisplay.UpdateStatus("Loading...");
        }
        #endregion

        #region RemoveAllDashboardPages
        /// <summary>
        /// This method deletes all DashboardPages, removing them from the provided directory.
        /// </summary>
        internal void RemoveAllDashboardPages()
        {
            // Iterates over a copy because RemoveDashboardPage removes from pages, and
            // List.ForEach throws InvalidOperationException if the list changes during the loop.
            new List<DashboardPage>(this.pages).ForEach(delegate(DashboardPage page)
            {            
                RemoveDashboardPage(page);
            });
        }
        #endregion

        #region DeflateAllPages
        /// <summary>
        /// This mehtod loops through the Pages list and calls deflate on each page.
        /// </summary>
        internal void DeflateAllPages()
        {
            this.pages.ForEach(delegate(DashboardPage page)
            {
                // The pages stay in the list and their files are left as they are.
                page.Deflate();
            });
        }
        #endregion 

        #region CreateDefaultDashboards
        internal void CreateDefaultDashboards()
        {
            // Override if there is already a dashboard configuration
            if (IsDashboardInitializationRequired == false)
            {
                return;
            }

            RemoveAllDashboardPages();

            statusDisplay.UpdateStatus("Initializing...");
            PlatformContext context = new PlatformContext();

            // Make the files
            string fileName = dashboardDirectory + "/" + System.Guid.NewGuid().ToString() + ".xml";

            #region Instantaneous Page
            // The default page gets a new GUID file name, so it does not clash with existing page
            // files.
            DashboardPage page = new DashboardPage(fileName);

            #region RPM
            // The four gauges split the page into quarters, each 50 by 50 percent. RPM sits
            // top-left (0,0), speed top-right (50,0), throttle bottom-left (0,50) and fuel economy
            // bottom-right (50,50).
            DigitalGaugeDashboardItem rpm = new DigitalGaugeDashboardItem(
                WelmeBex.Mobile.Applications.LoggableItems.LoggableItems.Rpm,
                new WelmeBex.Mobile.Applications.PanelLayoutLocation()
                {
                    HeightPercentage = 50,
                    IsSquare = true,
                    LeftPercentage = 0,
                    TopPercentage = 0,
                    WidthPercentage = 50
                },
                page);
            // Each gauge is inflated with the shared context before it is added to the page.
            rpm.Inflate(context);
            page.DashboardItems.Add(rpm);
            #endregion

            #region Speed
            DigitalGaugeDashboardItem speed = new DigitalGaugeDashboardItem(
                WelmeBex.Mobile.Applications.LoggableItems.LoggableItems.Speed,
                new WelmeBex.Mobile.Applications.PanelLayoutLocation()
                {
                    HeightPercentage = 50,
                    IsSquare = true,
                    LeftPercentage = 50,
                    TopPercentage = 0,
                    WidthPercentage = 50
                },
                page);
            speed.Inflate(context);
            page.DashboardItems.Add(speed);
            #endregion

            #region Throttle
            DigitalGaugeDashboardItem throttle = new DigitalGaugeDashboardItem(
                WelmeBex.Mobile.Applications.LoggableItems.LoggableItems.Throttle,
                new WelmeBex.Mobile.Applications.PanelLayoutLocation()
                {
                    HeightPercentage = 50,
                    IsSquare = true,
                    LeftPercentage = 0,
                    TopPercentage = 50,
                    WidthPercentage = 50
                },
                page);
            throttle.Inflate(context);
            page.DashboardItems.Add(throttle);
            #endregion

            #region Fuel Economy
            DigitalGaugeDashboardItem fuelEconomy = new DigitalGaugeDashboardItem(
                WelmeBex.Mobile.Applications.LoggableItems.LoggableItems.FuelEconomy,
                new WelmeBex.Mobile.Applications.PanelLayoutLocation()
                {
                    HeightPercentage = 50,
                    IsSquare = true,
                    LeftPercentage = 50,
                    TopPercentage = 50,
                    WidthPercentage = 50
                },
                page);
            fuelEconomy.Inflate(context);
            page.DashboardItems.Add(fuelEconomy);
            #endregion

            // Added to the list before saving, so the page is already in Pages while the
            // background write is pending.
            pages.Add(page);
            
            #region Save Instantaneous display
            // Removes any file with that name before the background save writes it.
            page.Delete();
            page.SaveAsync();
            #endregion
            #endregion
        }
        
        #endregion 

        void VehicleManagement_NewEnhancedDiagnosticLoaded(object sender, EventArgs e)
        {
            
        }
    }
}
