/*
 * A coverage entry given by a string id and a name.
 */
namespace ElveTro.Models
{
    public class Coverage
    {
        public string Id { get; set; }
        public string Name { get; set; }
    }
}
