/*
 * Searches WPF element trees for the nearest ancestor or the first descendant of a given type, and
 * returns null when none is found. FindChildOrSelf walks the visual tree depth first and matches
 * the exact type only, never testing the starting object. FindVisualAncestorOrSelf climbs visual
 * parents from the parent upwards and accepts derived types. FindAncestorOrSelf climbs the logical
 * parents of content elements by exact type; the first parent that is not a content element is
 * returned when it is a T, and otherwise hands over to that visual climb.
 */
using System.Windows;
using System.Windows.Media;

namespace Welberex.ElroLio.Library.Extensions
{
    public static class DependencyObjectExtensions
    {
        public static T FindAncestorOrSelf<T>(this FrameworkContentElement dependencyObject)
            where T : DependencyObject
        {
            FrameworkContentElement parent = dependencyObject.Parent as FrameworkContentElement;

            if (parent == null && dependencyObject.Parent != null)
                return dependencyObject.Parent as T ?? FindVisualAncestorOrSelf<T>(dependencyObject.Parent);

            if (parent != null && !(parent.GetType() == typeof(T)))
                return FindAncestorOrSelf<T>(parent);

            return parent as T;
        }

        public static T FindChildOrSelf<T>(this DependencyObject dependencyObject)
           where T : DependencyObject
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(dependencyObject); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(dependencyObject, i);
                if (child.GetType() == typeof(T))
                    return child as T;

                var childOfChild = FindChildOrSelf<T>(child);

                if (childOfChild != null)
                    return childOfChild;
            }

            return null;
        }

        public static T FindVisualAncestorOrSelf<T>(this DependencyObject dependencyObject)
           where T : DependencyObject
        {
            var parent = VisualTreeHelper.GetParent(dependencyObject);

            if (parent != null && !(parent is T))
                return FindVisualAncestorOrSelf<T>(parent);

            return parent as T;
        }
    }
}
