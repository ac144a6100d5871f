/*
 * Declares a delegate that picks a GroupDescription for a CollectionViewGroup at a given int
 * level.
 */
using System.ComponentModel;

namespace System.Windows.Data
{
	public delegate GroupDescription GroupDescriptionSelectorCallback(CollectionViewGroup group, int level);
}
