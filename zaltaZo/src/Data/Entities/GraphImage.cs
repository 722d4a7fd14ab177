/*
 * Holds one System.Drawing Image that stores a graph.
 */
using System.Drawing;

namespace zaltaZo.Data.Entities
{
    public class GraphImage
    {
        public Image Graph { get; set; }
    }
}
