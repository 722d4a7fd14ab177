/*
 * Declares an empty class with no fields, properties or methods.
 */
namespace zaltaZo.Shien.Logics
{
    public class ShienProperty
    {
    }
}
