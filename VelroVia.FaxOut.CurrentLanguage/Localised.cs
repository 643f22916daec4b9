/*
 * Exposes a fixed set of user-facing strings as static read-only properties, and each property
 * forwards to a member of CurrentLanguage. The class has no fields, so every read goes back to
 * CurrentLanguage and returns whatever that member yields at the moment of the call.
 */
namespace VelroVia.FaxOut.CurrentLanguage
{
    /// <summary>
    /// Callers use these property names, not the CurrentLanguage names, and several of the pairs
    /// differ, so renaming either side must keep each pairing intact.
    /// </summary>
    public class Localised
    {
        public static string OutboundMailSettings { get { return CurrentLanguage.OutboundMailSettings; } }   
        public static string DocumentSuccessFullyUploaded { get { return CurrentLanguage.DocumentSuccessfullyUploaded; } }     
        public static string UploadError { get { return CurrentLanguage.UploadError; } }
        /// <summary>
        /// The source member here is ProbingNetworkForAutomaticConfiguration, so search by that
        /// name when tracing where the text comes from.
        /// </summary>
        public static string ProbeNetworkForConfig { get { return CurrentLanguage.ProbingNetworkForAutomaticConfiguration; } }
        public static string WizardCouldNotDetectDeliveryMethod { get { return CurrentLanguage.WizardCouldNotDetectADeliveryMethod; } }
        public static string AInternalservererrorHasOccuredPleaseReportIssue { get { return CurrentLanguage.AInternalServerHasOccuredPleaseReportThisIssue; } }
        public static string UploadingServerCouldNotBeFound { get { return CurrentLanguage.TheUploadingServerCouldNotBeFoundPleaseMakeSureThat; } }
        public static string UnkownErrorOcurred { get { return CurrentLanguage.AUnkownErrorHasOccuredPleaseReportThisBug; } }
        public static string FaxDetails_PageTitle { get { return CurrentLanguage.FaxDetails_PageTitle; } }
        public static string NumberNotValid { get { return CurrentLanguage.NumberSNotValid; } }
        public static string ToEditButton { get { return CurrentLanguage.ToEditButton; } }
        /// <summary>
        /// The four Required properties from here down each map onto a CurrentLanguage member with
        /// the same name.
        /// </summary>
        public static string HostRequired { get { return CurrentLanguage.HostRequired; } }
        public static string ProxyPortRequired { get { return CurrentLanguage.ProxyPortRequired; } }
        public static string UsernameRequired { get { return CurrentLanguage.UsernameRequired; } }
        public static string PasswordRequired { get { return CurrentLanguage.PasswordRequired; } }
    }
}
