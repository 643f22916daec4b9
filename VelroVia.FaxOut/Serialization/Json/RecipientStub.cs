/*
 * One fax recipient in the JSON job description: name and number.
 */
namespace VelroVia.FaxOut.Serialization.Json
{
    public class RecipientStub
    {
        public string Name { get; set; }
        public string Number { get; set; }
    }
}
