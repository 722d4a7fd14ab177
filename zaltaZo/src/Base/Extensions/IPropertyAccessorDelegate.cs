/*
 * Declares untyped get and set of a value on any target object, plus CanRead and CanWrite flags.
 */
namespace zaltaZo.Base.Extensions
{
    public interface IPropertyAccessorDelegate
    {
        bool CanRead { get; }
        bool CanWrite { get; }

        object GetValue(object target);
        void SetValue(object target, object value);
    }
}
