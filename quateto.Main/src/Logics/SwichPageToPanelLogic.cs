/*
 * Declares a class that holds no state and whose constructor does nothing.
 */
namespace quateto.Main.Logics
{
    public class SwichPageToPanelLogic
    {
        public SwichPageToPanelLogic()
        {
        }
    }
}
