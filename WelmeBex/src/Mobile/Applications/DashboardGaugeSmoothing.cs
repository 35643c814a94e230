/*
 * Orders gauge smoothing levels from None (0) to High (3). Each member takes its display text from
 * a string resource key through GeneralResourcefulDescription.
 */
using WelmeBex.Resources.General;

namespace WelmeBex.Mobile.Applications
{
    /// <summary>
    /// The dashboard gauge smoothing options.
    /// </summary>
    enum DashboardGaugeSmoothing
    {
        [GeneralResourcefulDescription(StringsKeys.SA_ID_274_None)]
        None = 0,
        [GeneralResourcefulDescription(StringsKeys.SA_ID_263_Low)]
        Low = 1,
        [GeneralResourcefulDescription(StringsKeys.SA_ID_267_Medium)]
        Medium = 2,
        [GeneralResourcefulDescription(StringsKeys.SA_ID_255_High)]
        High = 3
    }
}
