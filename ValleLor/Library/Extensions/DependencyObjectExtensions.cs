/*
 * Tree-walking helpers. Two of them search upward for the nearest ancestor of a type, and one
 * searches descendants depth first; all return null when nothing matches.
 */
using System.Windows;
using System.Windows.Markup;
using System.Windows.Media;

namespace ValleLor.Library.Extensions
{
    public static class DependencyObjectExtensions
    {
        /// <summary>
        /// The search starts at the element's logical Parent, so the element itself is never
        /// returned, and matching is by exact type. A parent that is not a FrameworkContentElement
        /// is returned when it is a T, and otherwise hands the search to the visual tree, which
        /// begins at that parent's own parent.
        /// </summary>
        public static T FindAncestorOrSelf<T>(this FrameworkContentElement dependencyObject) where T : DependencyObject
        {
            var parent = dependencyObject.Parent as FrameworkContentElement;

            if (parent == null && dependencyObject.Parent != null)
            {
                return dependencyObject.Parent as T ?? FindVisualAncestorOrSelf<T>(dependencyObject.Parent);
            }

            if (parent != null && parent.GetType() != typeof(T))
            {
                return parent.FindAncestorOrSelf<T>();
            }

            return parent as T;
        }

        public static T FindChildOrSelf<T>(this DependencyObject dependencyObject) where T : DependencyObject
        {
            // The search is depth first: each child is tested by exact type, then its whole
            // subtree, before the next sibling.
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(dependencyObject); i++)
            {
                var child = VisualTreeHelper.GetChild(dependencyObject, i);

                if (child.GetType() == typeof(T))
                {
                    return child as T;
                }

                var result = FindChildOrSelf<T>(child);

                if (result != null)
                {
                    return result;
                }
            }

            return null;
        }

        public static T FindVisualAncestorOrSelf<T>(this DependencyObject dependencyObject) where T : DependencyObject
        {
            var parent = VisualTreeHelper.GetParent(dependencyObject);

            // This check uses is T, so derived types match here; the walk ends with null at the
            // visual root.
            if (parent != null && !(parent is T))
            {
                return FindVisualAncestorOrSelf<T>(parent);
            }

            return parent as T;
        }
    }
}
