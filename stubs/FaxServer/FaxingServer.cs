// Stand-in for the faxing web service (FaxingPortTypeClient's endpoint), which can't be had here: a
// small SOAP server (basicHttpBinding, the program's own FaxingPortType contract) on 127.0.0.1.
// validateClient checks the client version against a minimum and the user against a users file (one
// user a line: name;password;yes|no, the last saying whether the user may send); initFax hands out a
// token, addDocument keeps each page, completeFax writes the fax into the outbox (a cover sheet alone is a fax;
// neither cover sheet nor pages is refused), cancelFax drops it.
using System;
using System.Collections.Generic;
using System.IO;
using System.ServiceModel;
using System.Text;
using VelroVia.FaxOut.FaxingService;

namespace FaxServer
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single)]
    public class FaxingServer : FaxingPortType
    {
        private class User
        {
            public string Password;
            public bool CanSend;
        }

        private class Fax
        {
            public FaxDescriptorType Descriptor;
            public List<KeyValuePair<string, byte[]>> Pages = new List<KeyValuePair<string, byte[]>>();
        }

        private readonly string _outbox;
        private readonly Version _minimumClientVersion;
        private readonly Dictionary<string, User> _users = new Dictionary<string, User>();
        private readonly Dictionary<string, Fax> _faxes = new Dictionary<string, Fax>();

        public FaxingServer(string outbox, string usersFile, string minimumClientVersion)
        {
            _outbox = outbox;
            _minimumClientVersion = new Version(minimumClientVersion);
            foreach (string line in File.ReadAllLines(usersFile))
            {
                string[] fields = line.Split(';');
                if (fields.Length == 3)
                    _users[fields[0].Trim()] = new User { Password = fields[1].Trim(), CanSend = fields[2].Trim().ToLower() == "yes" };
            }
        }

        /// <summary>
        /// Serves on http://127.0.0.1:port/faxing until the host is closed.
        /// </summary>
        public static ServiceHost Start(int port, string outbox, string usersFile, string minimumClientVersion)
        {
            ServiceHost host = new ServiceHost(new FaxingServer(outbox, usersFile, minimumClientVersion), new Uri("http://127.0.0.1:" + port + "/faxing"));
            BasicHttpBinding binding = new BasicHttpBinding { MaxReceivedMessageSize = 64 << 20 };
            binding.ReaderQuotas.MaxArrayLength = 64 << 20;
            host.AddServiceEndpoint(typeof(FaxingPortType), binding, "");
            host.Open();
            return host;
        }

        private static int Main(string[] args)
        {
            if (args.Length != 4)
            {
                Console.Error.WriteLine("usage: FaxServer.exe <port> <outbox folder> <users file> <minimum client version>");
                return 2;
            }
            using (ServiceHost host = Start(int.Parse(args[0]), args[1], args[2], args[3]))
            {
                Console.WriteLine("Faxing service on http://127.0.0.1:" + args[0] + "/faxing until stopped.");
                System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            }
            return 0;
        }

        private User Authenticate(string userName, string password)
        {
            User user;
            if (userName != null && _users.TryGetValue(userName, out user) && user.Password == password)
                return user;
            return null;
        }

        public ValidateClientResponseType validateClient(string clientVersion, string clientDescription, string userName, byte[] password, string userDetails)
        {
            Version version;
            User user = Authenticate(userName, password == null ? null : Encoding.ASCII.GetString(password));
            return new ValidateClientResponseType
            {
                clientCompatible = clientVersion != null && Version.TryParse(clientVersion.Split('+', '-')[0], out version) && version >= _minimumClientVersion,
                userAuthenticated = user != null,
                userCanSend = user != null && user.CanSend
            };
        }

        public string initFax(FaxDescriptorType FaxDescriptor)
        {
            User user = Authenticate(FaxDescriptor.username, FaxDescriptor.password);
            if (user == null || !user.CanSend)
                throw new FaultException("The user may not send faxes.");
            if (string.IsNullOrEmpty(FaxDescriptor.dial))
                throw new FaultException("No number to dial.");
            string token = Guid.NewGuid().ToString("N");
            _faxes[token] = new Fax { Descriptor = FaxDescriptor };
            return token;
        }

        private Fax Get(string faxingToken)
        {
            Fax fax;
            if (faxingToken == null || !_faxes.TryGetValue(faxingToken, out fax))
                throw new FaultException("Unknown faxing token.");
            return fax;
        }

        public int addDocument(string faxingToken, byte[] pageBytes, string extension)
        {
            Fax fax = Get(faxingToken);
            fax.Pages.Add(new KeyValuePair<string, byte[]>(extension, pageBytes));
            return fax.Pages.Count;
        }

        public string completeFax(string faxingToken)
        {
            Fax fax = Get(faxingToken);
            if (fax.Pages.Count == 0 && !fax.Descriptor.useCoverSheet)
                throw new FaultException("A fax needs a cover sheet or at least one page.");
            string folder = Path.Combine(_outbox, faxingToken);
            Directory.CreateDirectory(folder);
            FaxDescriptorType d = fax.Descriptor;
            File.WriteAllText(Path.Combine(folder, "fax.txt"),
                "dial=" + d.dial + "\nsubject=" + d.subject + "\nuseCoverSheet=" + d.useCoverSheet + "\ncoverMemo=" + d.coverMemo +
                "\ntoCompany=" + d.toCompany + "\nsenderCompany=" + d.senderCompany + "\nfrom=" + d.from + "\nusername=" + d.username +
                "\ndate=" + d.date + "\npages=" + fax.Pages.Count + "\n");
            for (int i = 0; i < fax.Pages.Count; i++)
                File.WriteAllBytes(Path.Combine(folder, "page" + (i + 1) + fax.Pages[i].Key), fax.Pages[i].Value);
            _faxes.Remove(faxingToken);
            return faxingToken;
        }

        public string cancelFax(string faxingToken)
        {
            return faxingToken != null && _faxes.Remove(faxingToken) ? "cancelled" : "unknown";
        }
    }
}
