/*
 * Treats contacts as equal when their DbId values match; casting to object makes the null checks
 * compare references and skip any overloaded == on Contact.
 */
using System.Collections.Generic;
using Chat.Core.Model;

namespace Chat.Core
{
	public class ContactEqualityComparer : IEqualityComparer<Contact>
	{
		#region IEqualityComparer implementation

		public bool Equals (Contact x, Contact y)
		{
			if ((object)x == null && (object)y == null)
			{
				return true;
			}

			if ((object)x == null || (object)y == null)
			{
				return false;
			}

			return x.DbId == y.DbId;
		}

		public int GetHashCode (Contact obj)
		{
			return obj.DbId.GetHashCode();
		}

		#endregion
	}
}
