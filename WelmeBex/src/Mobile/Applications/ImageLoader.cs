/*
 * Maps names used by the app's screens to image files in the app bundle, grouped by area in nested
 * static classes: main page icons for each device family, tab bar icons, shared General images and
 * images for single views. No state is kept and no call order is needed, so any getter can be read
 * at any time and on its own. Callers reach an image by its full nested path, for example
 * ImageLoader.Main.iPad.Contents or ImageLoader.Views.DiagnosticReport.InProgress. Some properties
 * load the same file, so replacing or renaming a file can change more than one name.
 */
using UIKit;

namespace WelmeBex.Mobile.Applications
{
	/// <summary>
	/// Every property calls UIImage.FromBundle on each access; paths are relative to the app bundle
	/// and must match the resource folder layout exactly.
	/// </summary>
	public static class ImageLoader
	{
		/// <summary>
		/// Icons for the main page list, split by device family because each family has its own
		/// asset folder.
		/// </summary>
		public static class Main
		{
			/// <summary>
			/// Asset paths under the iPhone/MainView folder.
			/// </summary>
			public static class iPhone
			{
                /// <summary>
                /// Settings icon for the iPhone main list; iPad Settings uses the same file name
                /// under iPad/MainView, so new art has to go into both folders.
                /// </summary>
                public static UIImage Settings
                {
                    get
                    {
                        // UIImage.FromBundle returns null when no bundle file matches this path,
                        // so a wrong name shows up as a missing icon, not as an exception.
                        return UIImage.FromBundle("iPhone/MainView/40-gear.png");
                    }
                }

                /// <summary>
                /// Diagnostics entry; it has the same file name as its iPad twin, and only the
                /// folder differs.
                /// </summary>
                public static UIImage Diagnostics
                {
                    get
                    {
                        // Bundle lookup on a device is case-sensitive, so letter case here must
                        // match the file on disk exactly.
                        return UIImage.FromBundle("iPhone/MainView/46-medkit.png");
                    }
                }

                /// <summary>
                /// Dashboard entry, loaded from the iPhone/MainView folder like the rest of this
                /// set.
                /// </summary>
                public static UIImage Dashboard
                {
                    get
                    {
                        return UIImage.FromBundle("iPhone/MainView/18-tachometer.png");
                    }
                }

                /// <summary>
                /// Maps entry; the number before the file name is part of the name and must be
                /// kept.
                /// </summary>
                public static UIImage Maps
                {
                    get
                    {
                        return UIImage.FromBundle("iPhone/MainView/54-map-marker.png");
                    }
                }

                /// <summary>
                /// Monitors entry on the main list, separate from the Monitors tab icons under
                /// Tabs.
                /// </summary>
                public static UIImage Monitors
                {
                    get
                    {
                        return UIImage.FromBundle("iPhone/MainView/77-signal.png");
                    }
                }

                /// <summary>
                /// Logs entry on the main list; the Logs tab icons live in their own folder under
                /// Tabs.
                /// </summary>
                public static UIImage Logs
                {
                    get
                    {
                        return UIImage.FromBundle("iPhone/MainView/78-microphone2.png");
                    }
                }

                /// <summary>
                /// Last of the seven iPhone icons; this set has no Contents property, so code
                /// shared by both families cannot ask for one.
                /// </summary>
                public static UIImage Performance
                {
                    get
                    {
                        return UIImage.FromBundle("iPhone/MainView/126-engine.png");
                    }
                }
			}

			/// <summary>
			/// Same names as the iPhone set, plus Contents, but loaded from the iPad/MainView
			/// folder.
			/// </summary>
			public static class iPad
			{
                /// <summary>
                /// iPad Settings icon; same file name as the iPhone one, read from iPad/MainView.
                /// </summary>
                public static UIImage Settings
                {
                    get
                    {
                        return UIImage.FromBundle("iPad/MainView/40-gear.png");
                    }
                }

                /// <summary>
                /// iPad Diagnostics icon, paired by name with the iPhone property.
                /// </summary>
                public static UIImage Diagnostics
                {
                    get
                    {
                        return UIImage.FromBundle("iPad/MainView/46-medkit.png");
                    }
                }

                /// <summary>
                /// iPad Dashboard icon; the iPad folder must hold its own copy of this file.
                /// </summary>
                public static UIImage Dashboard
                {
                    get
                    {
                        return UIImage.FromBundle("iPad/MainView/18-tachometer.png");
                    }
                }

                /// <summary>
                /// iPad Maps icon, loaded from the iPad folder.
                /// </summary>
                public static UIImage Maps
                {
                    get
                    {
                        return UIImage.FromBundle("iPad/MainView/54-map-marker.png");
                    }
                }

                /// <summary>
                /// iPad Monitors icon; mirrors the iPhone entry of the same name.
                /// </summary>
                public static UIImage Monitors
                {
                    get
                    {
                        return UIImage.FromBundle("iPad/MainView/77-signal.png");
                    }
                }

                /// <summary>
                /// iPad Logs icon; mirrors the iPhone entry of the same name.
                /// </summary>
                public static UIImage Logs
                {
                    get
                    {
                        return UIImage.FromBundle("iPad/MainView/78-microphone2.png");
                    }
                }

                /// <summary>
                /// Only the iPad set has a Contents icon.
                /// </summary>
                public static UIImage Contents
                {
                    get
                    {
                        // The only main page file without a number before its name.
                        return UIImage.FromBundle("iPad/MainView/list.png");
                    }
                }

                /// <summary>
                /// iPad Performance icon, the eighth entry of this set.
                /// </summary>
                public static UIImage Performance
                {
                    get
                    {
                        return UIImage.FromBundle("iPad/MainView/126-engine.png");
                    }
                }
			}
		}
        
        /// <summary>
        /// Tab bar icons; each tab has a plain image and a "-selected" variant, and both files must
        /// exist.
        /// </summary>
        public static class Tabs
        {
            /// <summary>
            /// All tab images come from iPhone folders, even when running on iPad.
            /// </summary>
            public static class Monitors
            {
                /// <summary>
                /// Plain monitor tests tab image; its selected partner is this file name with
                /// -selected before .png.
                /// </summary>
                public static UIImage MonitorTests
                {
                    get
                    {
                        // Tab images are read from iPhone/Main, not from iPhone/MainView, which
                        // holds the main list icons.
                        return UIImage.FromBundle("iPhone/Main/Monitors/162-kitchen-scale.png");
                    }
                }

                /// <summary>
                /// Selected state of the monitor tests tab; both files of a pair must exist for the
                /// tab to draw in each state.
                /// </summary>
                public static UIImage MonitorTestsSelected
                {
                    get
                    {
                        return UIImage.FromBundle("iPhone/Main/Monitors/162-kitchen-scale-selected.png");
                    }
                }

                /// <summary>
                /// Plain oxygen sensors tab image.
                /// </summary>
                public static UIImage OxygenSensors
                {
                    get
                    {
                        return UIImage.FromBundle("iPhone/Main/Monitors/17-droplet.png");
                    }
                }

                /// <summary>
                /// Selected oxygen sensors tab image; same base name with the -selected suffix.
                /// </summary>
                public static UIImage OxygenSensorsSelected
                {
                    get
                    {
                        return UIImage.FromBundle("iPhone/Main/Monitors/17-droplet-selected.png");
                    }
                }

                /// <summary>
                /// Plain on-board tests tab image.
                /// </summary>
                public static UIImage OnBoardTests
                {
                    get
                    {
                        return UIImage.FromBundle("iPhone/Main/Monitors/69-flask.png");
                    }
                }

                /// <summary>
                /// Selected on-board tests tab image; the pair follows the same suffix rule as the
                /// others here.
                /// </summary>
                public static UIImage OnBoardTestsSelected
                {
                    get
                    {
                        return UIImage.FromBundle("iPhone/Main/Monitors/69-flask-selected.png");
                    }
                }

                /// <summary>
                /// Plain vehicle information tab image.
                /// </summary>
                public static UIImage VehicleInformation
                {
                    get
                    {
                        return UIImage.FromBundle("iPhone/Main/Monitors/292-car-alternative.png");
                    }
                }

                /// <summary>
                /// Selected vehicle information tab image; the last of four plain and selected
                /// pairs in this class.
                /// </summary>
                public static UIImage VehicleInformationSelected
                {
                    get
                    {
                        return UIImage.FromBundle("iPhone/Main/Monitors/292-car-alternative-selected.png");
                    }
                }

            }

            /// <summary>
            /// Tab icons for the diagnostics pages.
            /// </summary>
            public static class Diagnostics
            {
                /// <summary>
                /// Plain trouble codes tab image, read from the Diagnostics tab folder.
                /// </summary>
                public static UIImage TroubleCodes
                {
                    get
                    {
                        return UIImage.FromBundle("iPhone/Main/Diagnostics/65-radiation.png");
                    }
                }

                /// <summary>
                /// Selected trouble codes tab image, paired by the -selected suffix.
                /// </summary>
                public static UIImage TroubleCodesSelected
                {
                    get
                    {
                        return UIImage.FromBundle("iPhone/Main/Diagnostics/65-radiation-selected.png");
                    }
                }

                /// <summary>
                /// Plain freeze frame tab image.
                /// </summary>
                public static UIImage FreezeFrame
                {
                    get
                    {
                        return UIImage.FromBundle("iPhone/Main/Diagnostics/103-e-sign.png");
                    }
                }

                /// <summary>
                /// Selected freeze frame tab image.
                /// </summary>
                public static UIImage FreezeFrameSelected
                {
                    get
                    {
                        return UIImage.FromBundle("iPhone/Main/Diagnostics/103-e-sign-selected.png");
                    }
                }

                /// <summary>
                /// Plain PID grid tab image.
                /// </summary>
                public static UIImage PIDGrid
                {
                    get
                    {
                        return UIImage.FromBundle("iPhone/Main/Diagnostics/72-list2.png");
                    }
                }

                /// <summary>
                /// Selected PID grid tab image; for example 72-list2.png becomes
                /// 72-list2-selected.png.
                /// </summary>
                public static UIImage PIDGridSelected
                {
                    get
                    {
                        return UIImage.FromBundle("iPhone/Main/Diagnostics/72-list2-selected.png");
                    }
                }

                /// <summary>
                /// Plain diagnostic report tab image.
                /// </summary>
                public static UIImage DiagnosticReport
                {
                    get
                    {
                        return UIImage.FromBundle("iPhone/Main/Diagnostics/55-clipboard.png");
                    }
                }

                /// <summary>
                /// Selected diagnostic report tab image, the last of four pairs in this class.
                /// </summary>
                public static UIImage DiagnosticReportSelected
                {
                    get
                    {
                        return UIImage.FromBundle("iPhone/Main/Diagnostics/55-clipboard-selected.png");
                    }
                }

            }

            /// <summary>
            /// Tab icons for the log pages.
            /// </summary>
            public static class Logs
            {
                /// <summary>
                /// Plain files tab image, read from the Logs tab folder.
                /// </summary>
                public static UIImage Files
                {
                    get
                    {
                        return UIImage.FromBundle("iPhone/Main/Logs/74-download.png");
                    }
                }

                /// <summary>
                /// Selected files tab image.
                /// </summary>
                public static UIImage FilesSelected
                {
                    get
                    {
                        return UIImage.FromBundle("iPhone/Main/Logs/74-download-selected.png");
                    }
                }

                /// <summary>
                /// Plain messages tab image.
                /// </summary>
                public static UIImage Messages
                {
                    get
                    {
                        return UIImage.FromBundle("iPhone/Main/Logs/82-bookmarks.png");
                    }
                }

                /// <summary>
                /// Selected messages tab image.
                /// </summary>
                public static UIImage MessagesSelected
                {
                    get
                    {
                        return UIImage.FromBundle("iPhone/Main/Logs/82-bookmarks-selected.png");
                    }
                }

                /// <summary>
                /// Plain trips tab image.
                /// </summary>
                public static UIImage Trips
                {
                    get
                    {
                        return UIImage.FromBundle("iPhone/Main/Logs/304-pie-chart2.png");
                    }
                }

                /// <summary>
                /// Selected trips tab image.
                /// </summary>
                public static UIImage TripsSelected
                {
                    get
                    {
                        return UIImage.FromBundle("iPhone/Main/Logs/304-pie-chart2-selected.png");
                    }
                }

                /// <summary>
                /// Plain graphing tab image.
                /// </summary>
                public static UIImage Graphing
                {
                    get
                    {
                        return UIImage.FromBundle("iPhone/Main/Logs/7-line-graph.png");
                    }
                }

                /// <summary>
                /// Selected graphing tab image, the last of four pairs in this class.
                /// </summary>
                public static UIImage GraphingSelected
                {
                    get
                    {
                        return UIImage.FromBundle("iPhone/Main/Logs/7-line-graph-selected.png");
                    }
                }
            }
        }

		/// <summary>
		/// Shared images under the General folder, used across views.
		/// </summary>
		public static class General
		{
			/// <summary>
			/// Checked and WhiteChecked share one base name, and the white one adds _white before
			/// .png.
			/// </summary>
			public static UIImage Checked
			{
				get
				{	
					return UIImage.FromBundle("General/accept.png");
				}
			}
			
            /// <summary>
            /// White variant of the checked mark; replacing accept.png does not change this image.
            /// </summary>
            public static UIImage WhiteChecked
            {
                get
                {	
                    return UIImage.FromBundle("General/accept_white.png");
                }
            }
			
			/// <summary>
			/// A third checked mark taken from a different file, so it can differ in shape as well
			/// as colour from the two above.
			/// </summary>
			public static UIImage BlueChecked
			{
				get
				{	
					return UIImage.FromBundle("General/163-checkmark.png");
				}
			}

			/// <summary>
			/// NotChecked, Blank and WhiteClose all load the same blank.png, so changing that file
			/// changes all three.
			/// </summary>
			public static UIImage NotChecked
			{
				get
				{	
					return UIImage.FromBundle("General/blank.png");
				}
			}

			/// <summary>
			/// Help image, read from General.
			/// </summary>
			public static UIImage Help
			{
				get
				{	
					return UIImage.FromBundle("General/170-question.png");
				}
			}

            /// <summary>
            /// Vehicle editor image, read from General.
            /// </summary>
            public static UIImage VehicleEditor
            {
                get
                {
                    return UIImage.FromBundle("General/140-wrench.png");
                }
            }


            /// <summary>
            /// Connected and the three Connecting frames form the connection status indicator.
            /// </summary>
            public static UIImage Connected
            {
                get
                {
                    // Connected uses connected1.png, while the Connecting frames use other files.
                    return UIImage.FromBundle("General/connected1.png");
                }
            }

            /// <summary>
            /// The first connecting frame is the disconnect image.
            /// </summary>
            public static UIImage Connecting1
            {
                get
                {
                    return UIImage.FromBundle("General/disconnect0.png");
                }
            }

            /// <summary>
            /// Connecting2 loads connecting1.png and Connecting3 loads connecting2.png, so each
            /// file number is one below the property number.
            /// </summary>
            public static UIImage Connecting2
            {
                get
                {
                    return UIImage.FromBundle("General/connecting1.png");
                }
            }

            public static UIImage Connecting3
            {
                get
                {
                    return UIImage.FromBundle("General/connecting2.png");
                }
            }

            /// <summary>
            /// Same file as NotChecked and WhiteClose.
            /// </summary>
            public static UIImage Blank
            {
                get
                {
                    return UIImage.FromBundle("General/blank.png");
                }
            }

            /// <summary>
            /// Loads dropbox.png from General.
            /// </summary>
            public static UIImage Dropbox
            {
                get
                {
                    return UIImage.FromBundle("General/dropbox.png");
                }
            }

            /// <summary>
            /// Download control button images.
            /// </summary>
            public static UIImage DownloadStart
            {
                // Each download control has its own file without a number before its name.
                get
                {
                    return UIImage.FromBundle("General/start.png");
                }
            }

            /// <summary>
            /// Pause button image.
            /// </summary>
            public static UIImage DownloadPause
            {
                get
                {
                    return UIImage.FromBundle("General/pause.png");
                }
            }

            /// <summary>
            /// Restart button image.
            /// </summary>
            public static UIImage DownloadRestart
            {
                get
                {
                    return UIImage.FromBundle("General/restart.png");
                }
            }

            /// <summary>
            /// Stop button image.
            /// </summary>
            public static UIImage DownloadStop
            {
                get
                {
                    return UIImage.FromBundle("General/stop.png");
                }
            }

            /// <summary>
            /// File name equals the property name, so the asset is easy to find in the bundle.
            /// </summary>
            public static UIImage CarbonFiberMoreDefined
            {
                get
                {
                    return UIImage.FromBundle("General/CarbonFiberMoreDefined.png");
                }
            }

            /// <summary>
            /// Loads blank.png, not a close image, so this button shows no visible glyph.
            /// </summary>
            public static UIImage WhiteClose
            {
                get
                {
                    return UIImage.FromBundle("General/blank.png");
                }
            }

		}

        /// <summary>
        /// Images for individual views.
        /// </summary>
        public static class Views
        {
            /// <summary>
            /// Status lights for report items; each colour maps to one item state.
            /// </summary>
            public static class DiagnosticReport
            {
                /// <summary>
                /// Green light; the property names match DiagnosticItemState members, so Completed,
                /// being equal to Available, goes with this image.
                /// </summary>
                public static UIImage Available
                {
                    get
                    {
                        return UIImage.FromBundle("General/green.png");
                    }
                }

                /// <summary>
                /// Grey light; Pending equals Unknown in DiagnosticItemState, so a pending item
                /// goes with this image.
                /// </summary>
                public static UIImage Unknown
                {
                    get
                    {
                        return UIImage.FromBundle("General/grey.png");
                    }
                }

                /// <summary>
                /// Red light; Error equals NotAvailable, so an item in error goes with this image.
                /// </summary>
                public static UIImage NotAvailable
                {
                    get
                    {
                        return UIImage.FromBundle("General/red.png");
                    }
                }

                /// <summary>
                /// Blue light; Checking equals InProgress. NotSupported and InfoRequested have no
                /// image of their own here.
                /// </summary>
                public static UIImage InProgress
                {
                    get
                    {
                        return UIImage.FromBundle("General/blue.png");
                    }
                }
            }

            /// <summary>
            /// Ready and not-ready readiness images for monitor tests.
            /// </summary>
            public static class MonitorTests
            {
                /// <summary>
                /// Ready image for a monitor test, read from General.
                /// </summary>
                public static UIImage ReadinessIsReady
                {
                    get
                    {
                        return UIImage.FromBundle("General/276-circle-check.png");
                    }
                }

                /// <summary>
                /// Not-ready image, the counterpart of ReadinessIsReady.
                /// </summary>
                public static UIImage ReadinessIsNotReady
                {
                    get
                    {
                        return UIImage.FromBundle("General/275-circle-remove.png");
                    }
                }
            
            }

            /// <summary>
            /// One image for each trouble code category.
            /// </summary>
            public static class TroubleCodes
            {
                /// <summary>
                /// Image for stored codes; each of the four categories has a different file.
                /// </summary>
                public static UIImage StoredDTC
                {
                    get
                    {
                        return UIImage.FromBundle("General/49-thumbtack.png");
                    }
                }

                /// <summary>
                /// Image for pending codes.
                /// </summary>
                public static UIImage PendingDTC
                {
                    get
                    {
                        return UIImage.FromBundle("General/135-plug-connected.png");
                    }
                }

                /// <summary>
                /// Image for permanent codes.
                /// </summary>
                public static UIImage PermanentDTC
                {
                    get
                    {
                        return UIImage.FromBundle("General/269-locked-2.png");
                    }
                }

                /// <summary>
                /// Image for historical codes.
                /// </summary>
                public static UIImage HistoricalDTC
                {
                    get
                    {
                        return UIImage.FromBundle("General/90-clock-2.png");
                    }
                }
            }

            /// <summary>
            /// Stop loads the add image and Start loads the play image.
            /// </summary>
            public static class Graphing
            {
                /// <summary>
                /// Graphing images are read from General; there is no Graphing folder.
                /// </summary>
                public static UIImage Stop
                {
                    get
                    {
                        return UIImage.FromBundle("General/243-add.png");
                    }
                }

                /// <summary>
                /// Start uses play.png, which has no number before its name, unlike Stop.
                /// </summary>
                public static UIImage Start
                {
                    get
                    {
                        return UIImage.FromBundle("General/play.png");
                    }
                }
            }
        }
	}
}
