using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;

namespace ZedGraph
{
	/// <summary> List of ScaleState objects. </summary>
    public class ScaleStateList : List<ScaleState>, ICloneable
    {
	    #region Constructors

	    /// <summary> Constructor taking a YAxisList or Y2AxisList. </summary>
        public ScaleStateList(YAxisList list)
        {
            // One state per axis in list order; index i must stay paired with axis i for IsChanged
            // and ApplyScale.
            foreach (Axis ax in list)
            {
                Add(new ScaleState(ax));
            }
        }
        public ScaleStateList(Y2AxisList list)
        {
            foreach (Axis ax in list)
            {
                Add(new ScaleState(ax));
            }
        }

	    /// <summary> The copy constructor. </summary>
	    /// <param name="rhs"> Another instance. </param>
        public ScaleStateList(ScaleStateList rhs)
        {
            foreach (ScaleState ss in rhs)
            {
                // Each entry is cloned, not shared, so the copy holds its own states.
                Add(ss.Clone());
            }
        }

	    /// <summary> Required for ICloneable. </summary>
        object ICloneable.Clone()
        {
            return this.Clone();
        }

	    /// <summary> Typesafe version of clone. </summary>
	    /// <returns> Clone of instance. </returns>
        public ScaleStateList Clone()
        {
            return new ScaleStateList(this);
        }

        #endregion

	    /// <summary>
	    /// Determines whether the scale of <paramref name="list"/> is changed.
	    /// </summary>
	    /// <param name="list"> The list. </param>
	    /// <returns> True if any of the entries both lists have in common <see cref="ScaleState.IsChanged"/>. </returns>
        public bool IsChanged(YAxisList list)
        {
            // Only the positions both lists have are compared; extra axes on either side are
            // ignored, and an empty list yields false.
            int count = Math.Min(list.Count, this.Count);
            for (int i = 0; i < count; i++)
            {
                if (this[i].IsChanged(list[i]))
                    return true;
            }
            return false;
        }

	    /// <summary> Determines whether the scale of <paramref name="list"/> is changed. </summary>
	    /// <param name="list"> The list. </param>
	    /// <returns> True if any of the entries both lists have in common <see cref="ScaleState.IsChanged"/>. </returns>
        public bool IsChanged(Y2AxisList list)
        {
            // Same prefix-only comparison as the YAxisList overload.
            int count = Math.Min(list.Count, this.Count);
            for (int i = 0; i < count; i++)
            {
                if (this[i].IsChanged(list[i]))
                    return true;
            }
            return false;
        }

	    /// <summary> Apply the stored scale to the specified list. </summary>
	    /// <remarks>
	    /// The operation is performed on the entries both lists have in common.
	    /// </remarks>
	    /// <param name="list"> The list. </param>
        public void ApplyScale( YAxisList list )
        {
            // States are applied by position, so a list with 3 axes and 2 stored states changes
            // only the first two.
            int count = Math.Min( list.Count, this.Count );
            for ( int i = 0; i < count; i++ )
                this[i].ApplyScale( list[i] );
        }

	    /// <summary> Apply the stored scale to the specified list. </summary>
	    /// <remarks>
	    /// The operation is performed on the entries both lists have in common.
	    /// </remarks>
	    /// <param name="list"> The list. </param>
        public void ApplyScale( Y2AxisList list )
        {
            // Same positional pairing; surplus axes or states are left untouched.
            int count = Math.Min( list.Count, this.Count );
            for ( int i = 0; i < count; i++ )
                this[i].ApplyScale( list[i] );
        }
    }
}
