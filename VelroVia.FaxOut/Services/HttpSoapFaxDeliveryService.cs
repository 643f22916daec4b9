/*
 * Delivers a fax through the SOAP faxing service in a fixed order. It validates the client and
 * user, starts a fax to get a token, uploads each page image under that token, then completes it.
 * Each step raises ProgressChanged with a percentage, so a handler must be attached before
 * delivery. On any failure the fax for the current token is cancelled, an error progress is raised
 * and an exception goes back to the caller. User details from the machine registry travel with the
 * validation call as JSON.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
using VelroVia.FaxOut.FaxingService;
using System.ServiceModel.Channels;
using System.ServiceModel;
using VelroVia.FaxOut.Constants;
using VelroVia.FaxOut.Translators;
using VelroVia.FaxOut.Entities;
using VelroVia.FaxOut.Serialization.UserSettings;
using VelroVia.FaxOut.Serialization.Json;
using System.Threading;
namespace VelroVia.FaxOut.Services
{
    public class HttpSoapFaxDeliveryService : IFaxDeliveryService
    {
        public event EventHandler<DeliveryProgressEventArgs> ProgressChanged;
        private FaxingPortTypeClient _clientDoNotCallDirectly;
        
        /// <summary>
        /// Created on first use from the default endpoint configuration, then reused for every call
        /// on this instance, including cancellation.
        /// </summary>
        protected FaxingPortTypeClient Client
        {
            get
            {
                if (_clientDoNotCallDirectly == null)
                {
                    _clientDoNotCallDirectly = new FaxingPortTypeClient();
                }

                return _clientDoNotCallDirectly;
            }
        }

        public virtual string DeliveryMethodName
        {
            get
            {
                return DeliveryServiceNames.HttpSoap;
            }
        }

        public virtual void DeliverFax(FaxDescriptor faxDescriptor, UserSettingsStub settings)
        {
            // One step each for validation, starting the fax and completion, plus one per image.
            // With two images totalSteps is 5 and progress reads 0, 20, 40, 60, 80, then 100.
            int totalSteps = 3 + faxDescriptor.Images.Count;
            int currentStep = 0;
            List<ImageFileDescriptor> sentImages = new List<ImageFileDescriptor>();
            // Stays null until initFax succeeds, so a failure during validation cancels with a
            // null token.
            string currentToken = null;
            try
            {
                ProgressChanged(this, new DeliveryProgressEventArgs(new ProgressState(CalcStep(currentStep, totalSteps), "Initialising fax...")));
                currentStep++;

                var userDetails = getUserDetailsFromRegistry();
                // The password is sent as ASCII bytes, so any non-ASCII character arrives as '?'.
                ValidateClientResponseType response = Client.validateClient(Application.ProductVersion, "Print2Fax", faxDescriptor.Username, Encoding.ASCII.GetBytes(faxDescriptor.Password), userDetails);
                // Checked in this order, so the first failing condition decides which message the
                // user sees.
                if (!response.clientCompatible)
                {
                    throw new ValidationResultException("This version of the client is oudated. Please download the new version.");
                }

                if (!response.userAuthenticated)
                {
                    throw new ValidationResultException("Your username and/or password could not be authenticated, please press back to try again.");
                }

                if (!response.userCanSend)
                {
                    throw new ValidationResultException("You are currently not allowed to send faxes. Do you have enough credits?");
                }
                
                ProgressChanged(this, new DeliveryProgressEventArgs(new ProgressState(CalcStep(currentStep, totalSteps), "Initialising fax...")));
                currentStep++;

                currentToken = Client.initFax(BusinessToService.Translate(faxDescriptor));
                foreach (ImageFileDescriptor imageFileDescriptor in faxDescriptor.Images)
                {
                    // An image equal to one already uploaded is skipped and does not advance
                    // currentStep.
                    if (!sentImages.Contains(imageFileDescriptor))
                    {
                        ProgressChanged(this, new DeliveryProgressEventArgs(new ProgressState(CalcStep(currentStep, totalSteps), "Loading page from : " + Environment.NewLine + imageFileDescriptor.Path + Environment.NewLine)));
                        byte[] imageBytes = File.ReadAllBytes(imageFileDescriptor.Path);
                        // The extension is sent with its leading dot, as Path.GetExtension returns
                        // it.
                        Client.addDocument(currentToken, imageBytes, Path.GetExtension(imageFileDescriptor.Path));
                        sentImages.Add(imageFileDescriptor);
                        currentStep++;
                    }
                }
                ProgressChanged(this, new DeliveryProgressEventArgs(new ProgressState(CalcStep(currentStep, totalSteps), "Finalising...")));
                Client.completeFax(currentToken);
                currentStep++;

                ProgressChanged(this, new DeliveryProgressEventArgs(new ProgressState(100, "Done.")));
            }
            catch (ValidationResultException ex)
            {
                NotifyErrorProgress("There was a problem in the uploading of your fax.", currentToken);
                throw ex;
            }
            catch (EndpointNotFoundException)
            {
                // The endpoint error is replaced by a plain Exception carrying the localised
                // message.
                NotifyErrorProgress(CurrentLanguage.Localised.UploadingServerCouldNotBeFound, currentToken);
                throw new Exception(CurrentLanguage.Localised.UploadingServerCouldNotBeFound);
            }
            catch (FaultException ex)
            {
                NotifyErrorProgress(CurrentLanguage.Localised.AInternalservererrorHasOccuredPleaseReportIssue, currentToken);
                throw ex;
            }
            catch (Exception e)
            {
                NotifyErrorProgress(CurrentLanguage.Localised.UnkownErrorOcurred, currentToken);
                throw e;
            }
        }

        /// <summary>
        /// Returns the six registry values as a JSON object; missing values serialize as null, and
        /// any failure yields an empty string instead of stopping validation.
        /// </summary>
        string getUserDetailsFromRegistry()
        {
            try
            {
                InstallUserDetails details = new InstallUserDetails();
                details.Address = ReadRegistry("InstallUserAddresss");
                details.Company = ReadRegistry("InstallUserCompany");
                details.LastName = ReadRegistry("InstallUserLastname");
                details.Mobile = ReadRegistry("InstallUserMobile");
                details.Name = ReadRegistry("InstallUserFirstname");
                details.Email = ReadRegistry("InstallUserEmail");

                return Newtonsoft.Json.JsonConvert.SerializeObject(details);

            }
            catch (Exception)
            {
            }
            return "";
        }

        string ReadRegistry(string KeyName)
        {
            Microsoft.Win32.RegistryKey HKLM = Microsoft.Win32.Registry.LocalMachine;
            // The key is opened afresh for each value; a missing key gives null for every field.
            Microsoft.Win32.RegistryKey RK = HKLM.OpenSubKey("SOFTWARE\\FX Fax Printer");
            if (RK == null)
            {
                return null;
            }

            try
            {
                // Value names are looked up upper-cased; a value that is not a string fails the
                // cast and returns null.
                return (String)RK.GetValue(KeyName.ToUpper());
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                RK.Close();
            }
        }

        protected void NotifyErrorProgress(string message, string currentToken)
        {
            // CalcStep(1, 1) is 100, so an error is reported as a full bar at Error level.
            ProgressChanged(this, new DeliveryProgressEventArgs(new ProgressState(CalcStep(1, 1), message, Util.LogLevelEnum.Error)));
            try
            {
                // The token may be null when the failure came before initFax; any cancel error is
                // swallowed so the original exception still reaches the caller.
                Client.cancelFax(currentToken);
            }
            catch
            { }

            // Blocks the calling thread for one second before the caller rethrows.
            Thread.Sleep(1000);
        }

        private int CalcStep(int current, int total)
        {
            // Float division then truncation: step 1 of 3 gives 33, not 34.
            return (int)(((float)current / total) * 100);
        }

        public void CancelDelivery()
        {
            
        }
    }
}
