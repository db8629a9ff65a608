/*
 * Lets hashed collections compare HashableItem values by handing equality and hashing to the
 * item's own methods.
 */
using System.Collections.Generic;

namespace App.Naming
{
	internal class ItemEqualityComparer : IEqualityComparer<HashableItem>
	{
		public bool Equals(HashableItem x, HashableItem y)
		{
			return HashableItem.AreEqual(x, y);
		}

		public int GetHashCode(HashableItem obj)
		{
			// A null item hashes to zero instead of throwing.
			if (obj == null)
			{
				return 0;
			}
			return obj.ComputeHashCode();
		}
	}
}
