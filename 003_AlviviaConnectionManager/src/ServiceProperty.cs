/*
 * Key and value pair, filled from TXT record entries by ResolveData.
 */
namespace Alvivia.ConnectionManager
{
    public class ServiceProperty
    {
        public string Key { get; set; }
        public object Value { get; set; }
    }
}
