/*
 * Turns List<T> into a first-in, first-out queue: Enqueue appends at the end, Dequeue removes and
 * returns index 0, and Peek reads index 0 without removing it. The Add, Insert, Reverse and Sort
 * overloads throw NotSupportedException. They are hidden with new rather than overridden, so calls
 * made through a List<T> or interface reference still reach the List<T> versions.
 */
using System;
using System.Collections.Generic;

namespace Chat.Core.Helpers
{
	/// <summary>
	/// A list that only allows queue style insertion by disabling the base insertion and ordering methods
	/// </summary>
	public class ListQueue<T> : List<T>
	{
		new public void Add(T item)
		{
			throw new NotSupportedException ();
		}

		new public void AddRange(IEnumerable<T> collection)
		{
			throw new NotSupportedException ();
		}

		new public void Insert(int index, T item)
		{
			throw new NotSupportedException ();
		}

		new public void InsertRange(int index, IEnumerable<T> collection)
		{
			throw new NotSupportedException ();
		}

		new public void Reverse()
		{
			throw new NotSupportedException ();
		}

		new public void Reverse(int index, int count)
		{
			throw new NotSupportedException ();
		}

		new public void Sort()
		{
			throw new NotSupportedException ();
		}

		new public void Sort(Comparison<T> comparison)
		{
			throw new NotSupportedException ();
		}

		new public void Sort(IComparer<T> comparer)
		{
			throw new NotSupportedException ();
		}

		new public void Sort(int index, int count, IComparer<T> comparer)
		{
			throw new NotSupportedException ();
		}

		public void Enqueue(T item)
		{
			base.Add (item);
		}

		/// <summary>
		/// On an empty queue, Dequeue and Peek both return default(T) instead of throwing, so for
		/// reference types a null result may mean an empty queue or a stored null.
		/// </summary>
		public T Dequeue()
		{
			if (base.Count > 0)
			{
				T item = base [0];
				base.RemoveAt (0);
				return item;
			}

			return default (T);
		}

		public T Peek()
		{
			if (base.Count == 0)
			{
				return default (T);
			}

			return base [0];
		}
	}
}
