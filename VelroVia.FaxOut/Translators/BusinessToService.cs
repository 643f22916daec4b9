/*
 * Builds the web-service fax request from a fax descriptor, filling the cover-sheet fields only
 * when a cover sheet is used.
 */
using System;
using System.Text;
using VelroVia.FaxOut.Entities;
using VelroVia.FaxOut.FaxingService;
using VelroVia.FaxOut.Serialization.UserSettings;
using VelroVia.FaxOut.Services;
using VelroVia.Util;
using VelroVia.FaxOut.Serialization.Json;

namespace VelroVia.FaxOut.Translators
{
    internal class BusinessToService
    {
        static public FaxDescriptorType Translate(FaxDescriptor from)
        {
            FaxDescriptorType to = new FaxDescriptorType();

            to.useCoverSheet = from.UseCoverSheet;
            
            if (from.UseCoverSheet) 
            {
                to.subject = from.Subject;
                to.coverMemo = from.Memo;
                to.senderCompany = from.FromCompany;
                to.toCompany = from.ToCompany;
            }
            else
            {
                to.coverMemo = null;
                to.toCompany = null;
                to.senderCompany = null;    
            }

            StringBuilder sb = new StringBuilder();
            foreach (Contact con in from.GetParsedRecipients())
            {
                sb.Append(con.ToString() + ";");
            }
            // Recipients are joined with semicolons and the trailing one is removed, so contacts A
            // and B give "A;B", and no contacts give an empty string.
            to.dial = sb.ToString().TrimEnd(';');

            to.from = from.FromEmail;
            to.password = from.Password;
            to.username = from.Username;

            // Unlike the JSON path, this request carries the password as typed, and the flag says
            // so.
            to.passwordHashed = false;

            // The universal sortable pattern is applied to local time, and removing its Z leaves
            // yyyy-MM-dd HH:mm:ss with no zone marker.
            to.date = DateTime.Now.ToString("u").Replace("Z", "");

            return to;
        }
    }
}
