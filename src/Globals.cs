namespace MelroVo {
    /// <summary>
    /// The running add-in, set by ThisAddIn.Initialize().
    /// </summary>
    internal sealed class Globals {
        /// <summary>
        /// Static, so only the last add-in set here is held.
        /// </summary>
        internal static ThisAddIn ThisAddIn;
    }
}
