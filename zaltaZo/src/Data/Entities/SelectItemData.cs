/*
 * Pairs a KeyName string with a ValueName string for one selectable item.
 */
namespace zaltaZo.Data.Entities
{
    public class SelectItemData
    {
        public string KeyName { get; set; }
        public string ValueName { get; set; }
    }
}
