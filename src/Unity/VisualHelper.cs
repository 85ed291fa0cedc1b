using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using BaseControl.Extentions;

namespace BaseControl.Unity
{
    /// <summary>
    /// Visual tree search helpers. Ancestor searches that go through FindVisualTreeRoot never
    /// return the starting node itself.
    /// </summary>
    public static class VisualHelper
    {
        /// <summary>
        /// 查找<paramref name="obj" />节点的指定父节点类型
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static T FindVisualParent<T>(DependencyObject obj) where T : class
        {
            // Tests obj itself first, so obj is returned when it is already a T. A null obj gives
            // null.
            while (obj != null)
            {
                if (obj is T)
                {
                    return obj as T;
                }
                obj = VisualTreeHelper.GetParent(obj);
            }
            return null;
        }

        /// <summary>
        /// 获取<paramref name="obj"/>节点的最高父节点[Generic类型或无Generic类型]
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static DependencyObject FindVisualTop(DependencyObject obj)
        {
            // Returns the node that has no visual parent. A null obj gives null.
            while (obj != null)
            {
                if (VisualTreeHelper.GetParent(obj) == null)
                {
                    return obj;
                }
                obj = VisualTreeHelper.GetParent(obj);
            }
            return null;
        }

        /// <summary>
        /// 检查<paramref name="obj"/>节点的最高父节点是否为Popup
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static bool IsPopup(DependencyObject obj)
        {
            var topParent = FindVisualTop(obj);
            FrameworkElement frameworkElement = topParent as FrameworkElement;
            // The top node's logical Parent is tested, because a Popup is not part of the visual
            // tree it hosts.
            if (frameworkElement.Parent is Popup)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Finds a Child of a given item in the visual tree. 
        /// </summary>
        /// <param name="parent">A direct parent of the queried item.</param>
        /// <typeparam name="T">The type of the queried item.</typeparam>
        /// <returns>The first child item that matches the submitted type parameter. 
        /// If not matching item can be found, 
        /// null is being returned.</returns>
        public static T GetVisualChild<T>(Visual parent) where T : Visual
        {
            // Depth first in child order. Each child's subtree is searched in full before its next
            // sibling, and the parent itself is never tested.
            T child = default(T);

            int numVisuals = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < numVisuals; i++)
            {
                Visual v = (Visual)VisualTreeHelper.GetChild(parent, i);
                child = v as T;
                if (child == null)
                {
                    child = GetVisualChild<T>(v);
                }
                if (child != null)
                {
                    break;
                }
            }
            return child;
        }

        /// <summary>
        /// If the given element is a valid drop target, or has one or more drop targets as ancestors,
        /// returns the nearest ancestor drop target element.  If the given element is not a drop target
        /// and does not have an drop target ancestor, or is null, returns null.
        /// </summary>
        /// <param name="element">
        /// The element to test.
        /// </param>
        /// <returns>
        /// Returns the first ancestor of <paramref name="element"/> that is a drop target, else null.
        /// </returns>
        public static UIElement TryGetNextAncestorDropTargetElement(this UIElement element)
        {
            if (element == null)
                return null;

            // The search starts at the element's visual parent, so the element itself is never
            // tested.
            for (var ret = VisualHelper.GetVisualAncestor<UIElement>(element); ret != null; ret =
                VisualHelper.GetVisualAncestor<UIElement>(ret))
            {
                if (ret.IsDropTarget())
                {
                    return ret;
                }
            }
            return null;
        }

        /// <summary>
        /// 查找节点的visual tree root.
        /// </summary>
        internal static DependencyObject FindVisualTreeRoot(this DependencyObject d)
        {
            DependencyObject current = d;
            // Result starts as d, so a null d gives null and a Visual or Visual3D d is returned
            // unchanged.
            DependencyObject result = d;

            while (current != null)
            {
                result = current;

                // The limit to searching up the parent chain is that of the visual tree.
                if (current is Visual || current is Visual3D)
                {
                    break;
                }

                // Walk up the logical tree until we find a Visual/Visual3D.
                // If the element is not part of a Visual/Visual3D tree (e.g., Popup),
                // returns the root of the logical tree.
                current = LogicalTreeHelper.GetParent(current);
            }

            return result;
        }

        /// <summary>
        /// 查找指定节点的父节点
        /// </summary>
        public static T GetVisualAncestor<T>(this DependencyObject d)
            where T : class
        {
            // A non-visual element, such as content inside text, is first mapped to its nearest
            // visual. The search then begins at that visual's parent.
            DependencyObject current = VisualTreeHelper.GetParent(d.FindVisualTreeRoot());

            while (current != null)
            {
                T ret = current as T;
                if (ret != null)
                {
                    return ret;
                }

                current = VisualTreeHelper.GetParent(current);
            }

            return null;
        }

        public static DependencyObject GetVisualAncestor(this DependencyObject d, Type itemSearchType, ItemsControl itemsControl, Type itemContainerSearchType)
        {
            if (itemsControl == null)
            {
                throw new ArgumentNullException("itemsControl");
            }
            if (itemContainerSearchType == null)
            {
                throw new ArgumentNullException("itemContainerSearchType");
            }

            // Starts above the element. A null itemSearchType returns null at once.
            DependencyObject obj = VisualTreeHelper.GetParent(d.FindVisualTreeRoot());
            while ((obj != null) && (itemSearchType != null))
            {
                Type objType = obj.GetType();
                // Matches the exact type or any subclass of it.
                if ((objType == itemSearchType) || objType.IsSubclassOf(itemSearchType))
                {
                    // A match counts only if it is a TreeViewItem or a container that itemsControl
                    // generated.
                    if ((obj is TreeViewItem) || (itemsControl.ItemContainerGenerator.IndexFromContainer(obj) != -1))
                    {
                        return obj;
                    }
                }
                // Reaching a container of itemContainerSearchType ends the search. This check
                // comes after the match test, so a node that is both a match and a generated
                // container is still returned.
                if (itemContainerSearchType.IsAssignableFrom(objType))
                {
                    return null;
                }
                obj = VisualTreeHelper.GetParent(obj);
            }
            return null;
        }

        public static DependencyObject GetVisualAncestor(this DependencyObject d, Type itemSearchType, ItemsControl itemsControl)
        {
            if (itemsControl == null)
            {
                throw new ArgumentNullException("itemsControl");
            }

            DependencyObject obj = VisualTreeHelper.GetParent(d.FindVisualTreeRoot());
            DependencyObject result = null;
            // Unlike the overload above, this one keeps climbing after a match. It ends with the
            // outermost generated container below itemsControl.
            while ((obj != null) && (itemSearchType != null))
            {
                if (obj == itemsControl)
                {
                    // Stops at itemsControl, so containers of outer items controls are never
                    // taken.
                    return result;
                }

                Type objType = obj.GetType();
                if ((objType == itemSearchType) || objType.IsSubclassOf(itemSearchType))
                {
                    if (itemsControl.ItemContainerGenerator.IndexFromContainer(obj) != -1)
                    {
                        result = obj;
                    }
                }
                // then continue up the VisualTree chain
                obj = VisualTreeHelper.GetParent(obj);
            }
            // Reached when itemsControl is not an ancestor. It holds the last container found, or
            // null.
            return result;
        }

        /// <summary>
        /// Gets the first descendent of the requested type.
        /// </summary>
        /// <typeparam name="T">The type of the descendent to search for.</typeparam>
        public static T GetVisualDescendent<T>(this DependencyObject d)
            where T : DependencyObject
        {
            // The enumeration is lazy, so it stops at the first match without walking the rest of
            // the tree.
            return d.GetVisualDescendents<T>().FirstOrDefault();
        }

        /// <summary>
        /// Gets the descendents of the requested type.
        /// </summary>
        /// <typeparam name="T">The type of the descendents to search for.</typeparam>
        public static IEnumerable<T> GetVisualDescendents<T>(this DependencyObject d)
            where T : DependencyObject
        {
            // Pre-order: each child is yielded before its own descendants, and d itself is never
            // yielded.
            int descendentCount = VisualTreeHelper.GetChildrenCount(d);
            for (int i = 0; i < descendentCount; i++)
            {
                var childAsVisual = VisualTreeHelper.GetChild(d, i);
                if (childAsVisual is T)
                {
                    yield return (T)childAsVisual;
                }

                foreach (T element in childAsVisual.GetVisualDescendents<T>())
                {
                    yield return element;
                }
            }
        }

        /// <summary>
        /// Finds the root <see cref="UIElement"/> of the current application.
        /// </summary>
        /// <param name="visual">A reference object visual</param>
        /// <returns>The <see cref="UIElement"/> that is considered the app root.</returns>
        public static UIElement FindRoot(DependencyObject visual)
        {
            // Tries the content of the element's window first, then the main window's content,
            // then the nearest Page and finally the nearest UserControl.
            UIElement result = Window.GetWindow(visual)?.Content as UIElement;
            if (result == null)
            {
                if (Application.Current != null && Application.Current.MainWindow != null)
                {
                    result = Application.Current.MainWindow.Content as UIElement;
                }
                if (result == null)
                {
                    result = GetVisualAncestor<Page>(visual) ?? GetVisualAncestor<UserControl>(visual) as UIElement;
                }
            }
            return result;
        }
    }
}
