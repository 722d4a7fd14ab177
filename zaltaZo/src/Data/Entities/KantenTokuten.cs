/*
 * Pairs a KantenName with a tokuten value, both kept as plain strings.
 */
namespace zaltaZo.Data.Entities
{
    public class KantenTokuten
    {
        public string KantenName { get; set; }
        public string tokuten { get; set; }
    }
}
