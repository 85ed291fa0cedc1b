/*
 * Tests three TypeUtilities helpers with xUnit: building a list typed by its items' nearest shared
 * class, folding a set of types to that class, and turning a sequence into an IList. Each test
 * calls static methods and asserts on their results, with no shared state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using BaseControl.Unity;
using Xunit;

namespace BaseControl.Tests
{
    public class TypeUtilitiesTests
    {
        [Fact]
        public void CreateDynamicallyTypedList_TypesTheListByTheItemsCommonBaseClass()
        {
            // ArgumentNullException and ArgumentOutOfRangeException both derive from
            // ArgumentException, so that is the shared class of all three items.
            var items = new object[] { new ArgumentNullException(), new ArgumentOutOfRangeException(), new ArgumentException() };

            IEnumerable list = TypeUtilities.CreateDynamicallyTypedList(items);

            Assert.IsType<List<ArgumentException>>(list);
            Assert.Equal(items, list.Cast<object>());

            // With no items there is no type to fold, so the list falls back to List<object>.
            Assert.IsType<List<object>>(TypeUtilities.CreateDynamicallyTypedList(new object[0]));
        }

        [Fact]
        public void GetCommonBaseClass_FoldsTheTypesToTheirNearestSharedClass()
        {
            Assert.Equal(typeof(Exception), TypeUtilities.GetCommonBaseClass(new[] { typeof(ArgumentNullException), typeof(Exception) }));
            Assert.Equal(typeof(ArgumentException), TypeUtilities.GetCommonBaseClass(new[] { typeof(ArgumentNullException), typeof(ArgumentOutOfRangeException) }));
            // int and string share no class nearer than object.
            Assert.Equal(typeof(object), TypeUtilities.GetCommonBaseClass(new[] { typeof(int), typeof(string) }));
            Assert.Equal(typeof(object), TypeUtilities.GetCommonBaseClass(new Type[0]));
        }

        [Fact]
        public void TryGetList_KeepsAListCopiesOtherSequencesAndPassesNull()
        {
            var list = new List<int> { 1, 2 };
            Assert.Same(list, TypeUtilities.TryGetList(list));

            // A range is not a list, so it gets copied, typed as object rather than int.
            IList copy = TypeUtilities.TryGetList(Enumerable.Range(1, 3));
            Assert.IsType<List<object>>(copy);
            Assert.Equal(new object[] { 1, 2, 3 }, copy.Cast<object>());

            // Null input gives null back, not an exception.
            Assert.Null(TypeUtilities.TryGetList(null));
        }
    }
}
