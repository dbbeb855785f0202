using System;
using System.Collections.Generic;

namespace ZedGraph
{
	// ==========================================================================
	/// <summary>
	/// This simple class is used to store a set of <see cref="ScrollRange"/> items.  This is 
	/// simply a <see cref="List{ScrollRange}"/> with the addition of an ICloneable interface
	/// and custom indexer
	/// </summary>
	public class ScrollRangeList : List<ScrollRange>, ICloneable
	{
		#region Constructors

		/// <summary>
		/// Default constructor
		/// </summary>
		public ScrollRangeList()
			: base()
		{
		}

		/// <summary>
		/// The Copy Constructor
		/// </summary>
		/// <remarks> This will make a deep copy of the
		/// list.</remarks>
		/// <param name="rhs">The ScrollRangeList object from which to copy</param>
		public ScrollRangeList( ScrollRangeList rhs )
		{
			// Each item goes through the ScrollRange copy constructor rather than being added as
			// is; a null rhs throws.
			foreach ( ScrollRange ydata in rhs )
				this.Add( new ScrollRange( ydata ) );
		}
		/// <summary>
		/// Implement the <see cref="ICloneable" /> interface in a typesafe manner by just
		/// calling the typed version of <see cref="Clone" />
		/// </summary>
		/// <returns>A deep copy of this object</returns>
		object ICloneable.Clone() { return this.Clone(); }

		/// <summary>
		/// Typesafe, deep-copy clone method.
		/// </summary>
		/// <returns>A new, independent copy of this class</returns>
		public ScrollRangeList Clone()
		{
			return new ScrollRangeList( this );
		}

		#endregion

		#region Properties

		/// <summary>
		/// Indexer to access the specified <see cref="ScrollRange"/> object by it's ordinal position
		/// in the list.
		/// </summary>
		/// <param name="index">The ordinal position (zero-based) of the desired object</param>
		/// <value>A <see cref="ScrollRange"/> object.</value>
		/// <returns>The desired <see cref="ScrollRange"/> object, or an inactive
		/// <see cref="ScrollRange"/> if <paramref name="index"/> is out of range.</returns>
		new public ScrollRange this[int index]
		{
			get
			{
				// Reading past either end gives an inactive range instead of throwing. The setter
				// has no such guard, and reads through a List<ScrollRange> reference bypass this
				// indexer.
				if (index < 0 || index >= this.Count)
					return new ScrollRange( false );
				return base[index];
			}
			set { base[index] = value; }
		}
		#endregion
	}
}
