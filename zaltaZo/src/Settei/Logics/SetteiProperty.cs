/*
 * Carries a single CaptionName string and nothing else.
 */
namespace zaltaZo.Settei.Logics
{
    public class SetteiProperty
    {
        public string CaptionName { get; set; }
    }
}
