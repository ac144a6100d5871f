using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace RenroMex.Wpf.Infrastructure.Ui.Extensions
{
	/// <summary>
	/// Walks the visual tree, and the logical tree where an element is not a visual.
	/// </summary>
	public static class VisualTreeExtensions
	{
		/// <summary>
		/// Children of the element: its visual children, or its logical children when it has none.
		/// </summary>
		private static IEnumerable<DependencyObject> Children(DependencyObject parent)
		{
			if (parent is Visual || parent is Visual3D)
			{
				var count = VisualTreeHelper.GetChildrenCount(parent);
				if (count > 0)
				{
					for (var i = 0; i < count; i++)
					{
						yield return VisualTreeHelper.GetChild(parent, i);
					}
					yield break;
				}
			}

			foreach (var child in LogicalTreeHelper.GetChildren(parent).OfType<DependencyObject>())
			{
				yield return child;
			}
		}

		private static DependencyObject Parent(DependencyObject child)
		{
			DependencyObject parent = null;
			if (child is Visual || child is Visual3D)
			{
				parent = VisualTreeHelper.GetParent(child);
			}
			return parent ?? LogicalTreeHelper.GetParent(child);
		}

		/// <summary>
		/// Every descendant of the given type, breadth first, down to depth levels below root (the
		/// root itself is not included).
		/// </summary>
		public static IEnumerable<T> Descendants<T>(this DependencyObject root, int depth = 100) where T : DependencyObject
		{
			if (root == null)
			{
				yield break;
			}

			var level = new List<DependencyObject> { root };
			for (var i = 0; i < depth && level.Count > 0; i++)
			{
				var next = level.SelectMany(Children).ToList();
				foreach (var item in next.OfType<T>())
				{
					yield return item;
				}
				level = next;
			}
		}

		/// <summary>
		/// Every ancestor, nearest first (the element itself is not included).
		/// </summary>
		public static IEnumerable<DependencyObject> Ancestors(this DependencyObject element)
		{
			for (var parent = element == null ? null : Parent(element); parent != null; parent = Parent(parent))
			{
				yield return parent;
			}
		}

		public static IEnumerable<T> Ancestors<T>(this DependencyObject element) where T : DependencyObject
		{
			return element.Ancestors().OfType<T>();
		}
	}
}
