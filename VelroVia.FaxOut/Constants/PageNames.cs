/*
 * String keys naming the wizard pages; OldSystemWorkflow matches them against the Name of a page's
 * first control to choose routing, and uses them to look up wizard pages, page objects and
 * controllers.
 */
namespace VelroVia.FaxOut.Constants
{
	public static class PageNames
	{
		public const string FirstBlankPage = "FirstBlankPage";
		public const string AutoDetectPage = "AutoDetectPage";
		public const string DeliveryMethodSpecifyPage = "DeliveryMethodSpecifyPage";
		public const string FaxPage = "FaxPage";
		public const string FaxPreviewPage = "FaxPreviewPage";
		public const string SenderInformationPage = "SenderInformationPage";
		public const string UploadingPage = "UploadingPage";
		public const string SetupProxyPage = "SetupProxyPage";
		public const string SetupSmtpPage = "SetupSmtpPage";
		public const string SuccessPage = "SuccessPage";
		public const string UploadErrorPage = "UploadErrorPage";
		public const string MinimalFaxPage = "MinimalFaxPage";
	}
}
