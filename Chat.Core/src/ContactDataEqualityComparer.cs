/*
 * Treats two ContactData objects as equal when their id values match; two nulls are equal and a
 * single null is not.
 */
using System.Collections.Generic;
using Chat.Core.Model;

namespace Chat.Core
{
	public class ContactDataEqualityComparer : IEqualityComparer<ContactData>
	{
		#region IEqualityComparer implementation

		public bool Equals(ContactData x, ContactData y)
		{
			if (x == null && y == null)
			{
				return true;
			}

			if (x == null || y == null)
			{
				return false;
			}

			return x.id == y.id;
		}

		public int GetHashCode(ContactData obj)
		{
			return obj.id.GetHashCode();
		}

		#endregion
	}
}
