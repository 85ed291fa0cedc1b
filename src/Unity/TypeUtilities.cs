/*
 * Builds typed generic lists from untyped sequences and turns any enumerable into an IList.
 * CreateDynamicallyTypedList asks GetCommonBaseClass for the most derived class shared by the
 * items' runtime types. It then builds a List<T> of that type by reflection and adds each item to
 * it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace BaseControl.Unity
{
    public static class TypeUtilities
    {
        public static IEnumerable CreateDynamicallyTypedList(IEnumerable source)
        {
            // The list's element type is the nearest class that every item derives from, so an
            // empty source, or one holding a null item, gives a List<object>.
            Type itemType = GetCommonBaseClass(source);
            Type listType = typeof(List<>).MakeGenericType(itemType);
            // List<T> has a single public Add overload, so looking it up by name is unambiguous.
            MethodInfo addMethod = listType.GetMethod("Add");
            object newList = listType.GetConstructor(Type.EmptyTypes).Invoke(null);
            foreach (object item in source)
            {
                addMethod.Invoke(newList, new object[] { item });
            }

            return (IEnumerable)newList;
        }

        public static Type GetCommonBaseClass(IEnumerable e)
        {
            // A null item maps to object, which pulls the shared class all the way down to object.
            return GetCommonBaseClass(e.Cast<object>().Select(o => o == null ? typeof(object) : o.GetType()).ToArray());
        }

        public static Type GetCommonBaseClass(Type[] types)
        {
            if (types.Length == 0)
                return typeof(object);
            Type baseType = types[0];
            for (int i = 1; i < types.Length; i++)
            {
                // If the next type is an ancestor of the current result, it becomes the result.
                // For example, string followed by object gives object.
                if (types[i].IsAssignableFrom(baseType))
                {
                    baseType = types[i];
                    continue;
                }
                // Otherwise the result climbs its base chain until the next type fits. For
                // example, ArgumentException then InvalidOperationException climbs to
                // SystemException.
                while (!baseType.IsAssignableFrom(types[i]))
                {
                    baseType = baseType.BaseType;
                }
            }
            return baseType;
        }

        public static IList TryGetList(this IEnumerable enumerable)
        {
            if (enumerable is ICollectionView)
            {
                return ((ICollectionView)enumerable).SourceCollection as IList;
            }
            else
            {
                // A sequence that is not an IList is copied into a new List<object>, so edits to
                // that list do not reach the source. Null input gives null.
                return (enumerable as IList) ?? ((enumerable == null) ? null : enumerable.OfType<object>().ToList());
            }
        }
    }
}
