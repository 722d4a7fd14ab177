/*
 * Extension methods for null and DBNull checks, string and int conversion, property access by
 * name, property copying and deep copying. GetPropertyValue and SetPropertyValue use TypeEx's
 * cached accessor dictionary, and CopyFromObject uses its cached property list. DeepCopy walks an
 * object graph through fields and array elements and keeps a reference-keyed map of originals to
 * copies, so shared objects stay shared and cycles end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace zaltaZo.Base.Extensions
{
    /// <summary>
    /// object の拡張メソッドです。
    /// </summary>
    public static class ObjectExtensions
    {
        /// <summary>
        /// MemberwiseClone is protected, so it is fetched once by reflection to let DeepCopyObject
        /// make a shallow clone of any object.
        /// </summary>
        private static readonly MethodInfo memberwiseClone =
            typeof(object).GetMethod("MemberwiseClone", BindingFlags.NonPublic | BindingFlags.Instance);

        /// <summary>
        /// null または DBNull なら true を返します。
        /// </summary>
        public static bool IsNullValue(this object value)
        {
            return value == null || value is DBNull;
        }

        /// <summary>
        /// 文字列にします。null または DBNull は null、isTrim のときは空文字にし、前後の空白を除きます。
        /// </summary>
        public static string ToNullOrString(this object value, bool isTrim = false)
        {
            // Extension methods may be called on null, so this holds for a null value.
            if (value.IsNullValue())
            {
                // With isTrim, null and DBNull become "" rather than null.
                return isTrim ? string.Empty : null;
            }
            return isTrim ? value.ToString().Trim() : value.ToString();
        }

        /// <summary>
        /// 整数に変換します。変換できなければ defaultValue を返します。
        /// </summary>
        public static int ParseInt(this string value, int defaultValue)
        {
            int result;
            // Failed parses, null included, give defaultValue; "12" gives 12, "1.5" gives
            // defaultValue.
            return int.TryParse(value, out result) ? result : defaultValue;
        }

        /// <summary>
        /// 0 より大きければ true を返します。
        /// </summary>
        public static bool Positive(this int value)
        {
            return value > 0;
        }

        /// <summary>
        /// 名前で指定したプロパティの値を返します。プロパティがなければ null を返します。
        /// </summary>
        public static object GetPropertyValue(this object target, string propertyName)
        {
            IPropertyAccessorDelegate accessor;
            // Names match case-sensitively, and indexers are not in the dictionary; a missing or
            // write-only property gives null. A null target throws at GetType.
            if (TypeEx.GetPropsAndDelegateDic(target.GetType()).Item2.TryGetValue(propertyName, out accessor) && accessor.CanRead)
            {
                return accessor.GetValue(target);
            }
            return null;
        }

        /// <summary>
        /// 名前で指定したプロパティに値を設定します。プロパティがなければ何もしません。
        /// </summary>
        public static void SetPropertyValue(this object target, string propertyName, object value)
        {
            IPropertyAccessorDelegate accessor;
            // A missing, indexed or read-only property is skipped without an error.
            if (TypeEx.GetPropsAndDelegateDic(target.GetType()).Item2.TryGetValue(propertyName, out accessor) && accessor.CanWrite)
            {
                accessor.SetValue(target, value);
            }
        }

        /// <summary>
        /// source の公開プロパティのうち、target に同じ名前で書き込めるものを、excludeNames に挙げた名前を除いて写します。
        /// </summary>
        public static void CopyFromObject(this object target, object source, string[] excludeNames)
        {
            var targetProps = target.GetType().GetPropertiesWithCache();
            foreach (var sourceProp in source.GetType().GetPropertiesWithCache())
            {
                // Excluded names, properties without a public getter and indexers are skipped.
                if ((excludeNames != null && excludeNames.Contains(sourceProp.Name)) ||
                    sourceProp.GetGetMethod() == null || sourceProp.GetIndexParameters().Length > 0)
                {
                    continue;
                }
                // The target needs a public setter, no index and a type that accepts the source's;
                // an int source may go into an object property, but an object source never goes
                // into an int.
                var targetProp = targetProps.FirstOrDefault(p => p.Name == sourceProp.Name && p.GetSetMethod() != null &&
                                                                 p.GetIndexParameters().Length == 0 &&
                                                                 p.PropertyType.IsAssignableFrom(sourceProp.PropertyType));
                if (targetProp != null)
                {
                    targetProp.SetValue(target, sourceProp.GetValue(source, null), null);
                }
            }
        }

        /// <summary>
        /// 参照先まで複製した新しいオブジェクトを返します。
        /// </summary>
        public static T DeepCopy<T>(this T source)
        {
            // Keys are compared by reference, so two equal but distinct objects get separate
            // copies.
            return (T)DeepCopyObject(source, new Dictionary<object, object>(ReferenceComparer.Instance));
        }

        private static object DeepCopyObject(object source, Dictionary<object, object> copied)
        {
            if (source == null)
            {
                return null;
            }
            var type = source.GetType();
            // These values are returned as they are; delegates are shared between the original and
            // the copy.
            if (type.IsPrimitive || type.IsEnum || source is string || source is decimal || source is DateTime || source is Delegate)
            {
                return source;
            }
            object copy;
            if (copied.TryGetValue(source, out copy))
            {
                return copy;
            }
            var array = source as Array;
            if (array != null)
            {
                // Clone gives a shallow array, which is registered before its elements are copied
                // so that a cycle back to it finds the copy.
                var arrayCopy = (Array)array.Clone();
                copied.Add(source, arrayCopy);
                // Arrays of primitives are done by Clone alone.
                if (!type.GetElementType().IsPrimitive)
                {
                    var index = new int[array.Rank];
                    CopyArrayElements(array, arrayCopy, 0, index, copied);
                }
                return arrayCopy;
            }
            // The copy is registered before its fields are copied, so a field that points back to
            // source gets copy.
            copy = memberwiseClone.Invoke(source, null);
            copied.Add(source, copy);
            // DeclaredOnly lists only each type's own fields, so the loop walks the base types to
            // reach their private fields.
            for (var t = type; t != null; t = t.BaseType)
            {
                foreach (var field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Primitive fields were already copied by MemberwiseClone.
                    if (!field.FieldType.IsPrimitive)
                    {
                        field.SetValue(copy, DeepCopyObject(field.GetValue(source), copied));
                    }
                }
            }
            return copy;
        }

        private static void CopyArrayElements(Array source, Array copy, int dimension, int[] index, Dictionary<object, object> copied)
        {
            // Bounds come from the array, so arrays whose lower bound is not zero work. For a 2 by
            // 3 array, dimension 0 sets index[0] and recurses; dimension 1 sets index[1] and
            // writes, six writes in all.
            for (int i = source.GetLowerBound(dimension); i <= source.GetUpperBound(dimension); i++)
            {
                index[dimension] = i;
                if (dimension + 1 < source.Rank)
                {
                    CopyArrayElements(source, copy, dimension + 1, index, copied);
                }
                else
                {
                    // index is shared across the recursion and holds the full position only at the
                    // last dimension.
                    copy.SetValue(DeepCopyObject(source.GetValue(index), copied), index);
                }
            }
        }

        private sealed class ReferenceComparer : IEqualityComparer<object>
        {
            public static readonly ReferenceComparer Instance = new ReferenceComparer();

            public new bool Equals(object x, object y)
            {
                return ReferenceEquals(x, y);
            }

            public int GetHashCode(object obj)
            {
                // RuntimeHelpers.GetHashCode skips any overridden GetHashCode, which matches the
                // reference test in Equals.
                return RuntimeHelpers.GetHashCode(obj);
            }
        }
    }
}
