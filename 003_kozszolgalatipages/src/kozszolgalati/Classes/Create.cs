using AjaxControlToolkit;

namespace kozszolgalati.Classes
{
    /// <summary>
    /// Builds controls in code for panels that are opened as pop-ups (ExcelFunctions.popupOpen).
    /// </summary>
    public static class Create
    {
        /// <summary>
        /// An AlwaysVisibleControlExtender with the given ID that keeps the control of
        /// targetControlID in view while the page scrolls.
        /// </summary>
        public static AlwaysVisibleControlExtender createAdvancedAlwaysVisibleControlExtender(string id, string targetControlID)
        {
            AlwaysVisibleControlExtender extender = new AlwaysVisibleControlExtender();
            extender.ID = id;
            extender.TargetControlID = targetControlID;
            return extender;
        }
    }
}
