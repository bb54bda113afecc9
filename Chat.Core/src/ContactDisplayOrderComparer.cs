/*
 * Sorts contacts for a list with section headers: registered users come first, then everyone else,
 * with names compared by ordinal within each group. Among contacts that are not registered users,
 * names starting with a letter (after optional leading whitespace) come before names that do not.
 * GetSectionNameFromContactName maps a name to its uppercase first letter or "#". The shared
 * instance and the regex are built once in the static constructor.
 */
using System.Collections.Generic;
using Chat.Core.Model;

namespace Chat.Core
{
	using System;
	using System.Text.RegularExpressions;

	public class ContactDisplayOrderComparer : IComparer<Contact>
	{
		static readonly ContactDisplayOrderComparer _instance;
		static readonly Regex _normalNameRegex;

		public static ContactDisplayOrderComparer Instance
		{
			get
			{
				return _instance;
			}
		}

		static ContactDisplayOrderComparer()
		{
			_instance = new ContactDisplayOrderComparer();

			_normalNameRegex = new Regex(
				@"^\s*(?<section>[a-zA-Z]{1})",
				RegexOptions.Singleline | RegexOptions.IgnoreCase);
		}

#region IComparer implementation
		public int Compare(Contact x, Contact y)
		{
			// Only contacts that are not registered users are split by whether the name starts
			// with a letter; registered users are compared by name alone.
			if (!x.IsRegisteredUser && !y.IsRegisteredUser)
			{
				bool xMatches = _normalNameRegex.Match(x.Name).Success;
				bool yMatches = _normalNameRegex.Match(y.Name).Success;

				if (!xMatches || !yMatches)
				{
					if (!yMatches && !xMatches)
					{
						return string.Compare(x.Name, y.Name, StringComparison.Ordinal);
					}
					
					if (!xMatches)
						return 1;

					if (!yMatches)
						return -1;
				}

				// Ordinal comparison puts uppercase before lowercase, so "Zoe" sorts before
				// "adam".
				return string.Compare(x.Name, y.Name, StringComparison.Ordinal);
			}
			
			if (!x.IsRegisteredUser)
				return 1;

			if (!y.IsRegisteredUser)
				return -1;

			return string.Compare(x.Name, y.Name, StringComparison.Ordinal);
		}
#endregion

		public string GetSectionNameFromContactName(string contactName)
		{
			// "  bob" gives "B"; an empty name, or one like "42 Lane", gives "#".
			var res = "#";

			if (!string.IsNullOrWhiteSpace(contactName))
			{
				var match = _normalNameRegex.Match(contactName);

				if (match.Success)
				{
					res = match.Groups["section"].Value.ToUpper();
				}
			}

			return res.ToUpper();
		}
	}

	public class SectionNameResult
	{
		public string SectionName { get; set; }
	}
}
