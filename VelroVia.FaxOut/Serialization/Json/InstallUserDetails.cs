/*
 * Installer user fields, filled from the registry and sent as JSON.
 */
namespace VelroVia.FaxOut.Serialization.Json
{
   public class InstallUserDetails
    {
       public string Name;
        public string LastName;
        public string Mobile;
        public string Email;
        public string Company;
        public string Address;
    }
}
