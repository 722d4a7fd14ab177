/*
 * Caches reflection data per type: the public instance properties, and a tuple of those properties
 * with a name-keyed dictionary of accessors for properties without index parameters. The accessor
 * dictionary is built from the cached property list. Both caches are ConcurrentDictionary
 * instances and stay for the life of the process.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;

namespace zaltaZo.Base.Extensions
{
    /// <summary>
    /// Type の拡張メソッドです。プロパティ情報を型ごとにキャッシュします。
    /// </summary>
    public static class TypeEx
    {
        private static readonly ConcurrentDictionary<Type, PropertyInfo[]> propertiesCache =
            new ConcurrentDictionary<Type, PropertyInfo[]>();

        private static readonly ConcurrentDictionary<Type, Tuple<PropertyInfo[], Dictionary<string, IPropertyAccessorDelegate>>> accessorCache =
            new ConcurrentDictionary<Type, Tuple<PropertyInfo[], Dictionary<string, IPropertyAccessorDelegate>>>();

        /// <summary>
        /// 公開インスタンスプロパティを宣言順で返します。
        /// </summary>
        public static PropertyInfo[] GetPropertiesWithCache(this Type type)
        {
            // Under a race GetOrAdd may call GetProperties more than once, but only one array is
            // stored and returned.
            return propertiesCache.GetOrAdd(type, t => t.GetProperties(BindingFlags.Public | BindingFlags.Instance));
        }

        /// <summary>
        /// プロパティと、プロパティ名をキーとするアクセサの辞書を返します。
        /// </summary>
        public static Tuple<PropertyInfo[], Dictionary<string, IPropertyAccessorDelegate>> GetPropsAndDelegateDic(Type type)
        {
            return accessorCache.GetOrAdd(type, t =>
            {
                var props = t.GetPropertiesWithCache();
                var dic = new Dictionary<string, IPropertyAccessorDelegate>();
                foreach (var p in props)
                {
                    // Indexers are left out, so they can't be reached by name.
                    if (p.GetIndexParameters().Length == 0)
                    {
                        // Assignment rather than Add means a repeated name keeps the last property
                        // and does not throw.
                        dic[p.Name] = new PropertyAccessor(p);
                    }
                }
                return Tuple.Create(props, dic);
            });
        }

        /// <summary>
        /// Wraps a PropertyInfo and reads and writes through reflection on each call.
        /// </summary>
        private sealed class PropertyAccessor : IPropertyAccessorDelegate
        {
            private readonly PropertyInfo property;

            public PropertyAccessor(PropertyInfo property)
            {
                this.property = property;
            }

            public bool CanRead
            {
                get { return this.property.CanRead; }
            }

            public bool CanWrite
            {
                get { return this.property.CanWrite; }
            }

            public object GetValue(object target)
            {
                return this.property.GetValue(target, null);
            }

            public void SetValue(object target, object value)
            {
                this.property.SetValue(target, value, null);
            }
        }
    }
}
