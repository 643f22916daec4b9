/*
 * Declares saving and loading the whole set of Contact entities as an array.
 */
using System.Runtime.Serialization.Json;
using VelroVia.FaxOut.Entities;

namespace VelroVia.FaxOut.Services
{
	public interface IContactRepositoryService
	{
		void SaveContacts(Contact[] contacts);
		Contact[] LoadContacts();
	}
}
