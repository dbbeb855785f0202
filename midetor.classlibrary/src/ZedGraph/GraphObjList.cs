using System;
using System.Collections.Generic;
using System.Drawing;

namespace ZedGraph
{
    /// <summary>
    /// A collection class containing a list of <see cref="GraphObj"/> objects.
    /// </summary>
    [Serializable]
    public class GraphObjList : List<GraphObj>, ICloneable
    {
        /// <summary>
        /// Default constructor that defines a <see cref="GraphObjList" />
        /// </summary>
        public GraphObjList() { }
        /// <summary>
        /// The Copy Constructor
        /// </summary>
        /// <param name="rhs">The GraphObjList object from which to copy</param>
        public GraphObjList( GraphObjList rhs )
        {
            // Each object is cloned through ICloneable, so the copy shares no GraphObj instance
            // with rhs.
            foreach ( GraphObj graphObj in rhs )
                this.Add( (GraphObj) ( (ICloneable) graphObj ).Clone() );
        }
        object ICloneable.Clone() { return this.Clone(); }

        /// <summary>
        /// Implement the <see cref="ICloneable" /> interface in a typesafe manner by just
        /// calling the typed version of <see cref="GraphObj.Clone" />.
        /// </summary>
        /// <returns>A deep copy of this object</returns>
        public GraphObjList Clone() { return new GraphObjList( this ); }

        /// <summary>
        /// Indexer to access the specifed <see cref="GraphObj"/> object by its assigned <see cref="GraphObj.Tag"/>.
        /// </summary>
        /// <param name="tag">The tag (string) value of the desired object.  This is a string value that must
        /// match exactly.</param>
        /// <returns>The <see cref="GraphObj"/> item corresponding to the <see cref="GraphObj.Tag"/> value.  Null
        /// if the <see cref="GraphObj.Tag"/> is not found.</returns>
        public GraphObj this[ string tag ]
        {
            get
            {
                int index = this.IndexOfTag( tag );

                if ( index >= 0 )
                    return this[ index ];
                else
                    return null;
            }
        }
        /// <summary>
        /// Gets the index number of the <see cref="GraphObj"/> item that has the specified
        /// <see cref="GraphObj.Tag"/> value.
        /// </summary>
        /// <param name="tag">The tag (string) value of the desired object.  This is a string value that must
        /// match exactly.</param>
        /// <returns>The index number of the matching item, or -1 if none is found</returns>
        public int IndexOfTag( string tag )
        {
            int index = 0;
            foreach ( GraphObj graphObj in this )
            {
                // Matching ignores case. Objects whose Tag is not a string are skipped, and the
                // first hit wins.
                if ( graphObj.Tag is string && String.Compare( (string) graphObj.Tag, tag, true ) == 0 )
                    return index;
                index++;
            }

            return -1;
        }

        /// <summary>
        /// Move an item in the list by the specified amount.
        /// </summary>
        /// <remarks>Moving an item in the z-order list causes it to be drawn on top
        /// of the existing items (or behind the existing items if moved in the decrement
        /// direction).</remarks>
        /// <param name="index">The index of the item to be moved</param>
        /// <param name="relativePos">The amount that the item is to be moved in the list.  A
        /// positive increment moves the item higher (on top) in the list.  A negative
        /// increment moves the item lower (behind) in the list.</param>
        /// <returns>The index in the list of the item after the move</returns>
        public int Move( int index, int relativePos )
        {
            // An out-of-range index returns -1 and leaves the list unchanged.
            if ( index < 0 || index >= this.Count )
                return -1;

            GraphObj item = this[ index ];
            // The item is removed before clamping, so the upper bound is the shortened Count.
            // Example: with 3 items, Move(0, 5) leaves 2 items, clamps 5 to 2, inserts at the end
            // and returns 2.
            this.RemoveAt( index );

            // relativePos may overshoot in either direction; both ends are clamped below.
            index += relativePos;

            // Make sure the index isn't too low
            if ( index < 0 )
                index = 0;

            // make sure the index isn't too high
            if ( index > this.Count )
                index = this.Count;

            this.Insert( index, item );

            return index;
        }

        /// <summary>
        /// Draw all the objects in this list.
        /// </summary>
        /// <param name="g">The graphics device object to be drawn into.
        ///             This is normally e.Graphics from the <see cref="Control.Paint" />
        ///             event handler.</param>
        /// <param name="pane">A reference to the <see cref="PaneBase" /> object that is the parent or
        ///             owner of this object.</param>
        /// <param name="scaleFactor">The scaling factor to be used for rendering objects.  This is calculated and
        /// passed down by the parent <see cref="GraphPane" /> object using
        /// the <see cref="PaneBase.CalcScaleFactor" /> method, and is used to proportionally adjust
        /// font sizes, etc. according to the actual size of the graph.</param>
        /// <param name="zOrder">
        /// ZOrder of GraphObj to draw</param>
        public void Draw( Graphics g, PaneBase pane, float scaleFactor, ZOrder zOrder )
        {
            // Draw the GraphObjs from last to first in list, to
            // make the first items in list on top.
            for ( int i = this.Count - 1; i >= 0; i-- )
            {
                GraphObj gObj = this[ i ];

                // Objects of any other ZOrder, and hidden ones, are skipped in this pass.
                if ( gObj.ZOrder != zOrder )
                    continue;

                if ( !gObj.IsVisible )
                    continue;

                Region region = null;
                // The clip is narrowed to the chart rectangle only for GraphPane owners. The saved
                // region is restored after drawing so later objects are not clipped.
                if ( gObj.IsClippedToChartRect && pane is GraphPane )
                {
                    // save the pre-clipped region
                    region = g.Clip.Clone();
                    // Clip to the chart rect
                    g.SetClip( ( (GraphPane) pane ).Chart._rect );
                }

                gObj.Draw( g, pane, scaleFactor );

                // Restore the pre-clipped region
                if ( gObj.IsClippedToChartRect && pane is GraphPane )
                    g.Clip = region;
            }
            
        }

        /// <summary>
        /// Find an item in the list at the specified screen point.
        /// </summary>
        /// <param name="mousePt">The test point in screen coordinates</param>
        /// <param name="pane">A reference to the <see cref="PaneBase" /> object that is the parent or
        ///             owner of this object.</param>
        /// <param name="g">
        /// </param>
        /// <param name="scaleFactor">The scaling factor used for rendering objects.  This is calculated and
        /// passed down by the parent <see cref="GraphPane" /> object using
        /// the <see cref="GraphPane.CalcScaleFactor" /> method, and is used to proportionally adjust
        /// font sizes, etc. accordingly.</param>
        /// <param name="index">The index of the desired item in the list</param>
        /// <returns>True if it found the specified point, false if it didn't</returns>
        public bool FindPoint( PointF mousePt, PaneBase pane, Graphics g, float scaleFactor, out int index )
        {
            // index stays -1 and false is returned when no object contains the point.
            index = -1;
            // Scans from last to first. Among the hits, one with a greater ZOrder value replaces
            // the current pick. On equal ZOrder the higher index, found first, is kept.
            for ( int i = this.Count - 1; i >= 0; i-- )
            {
                if ( this[ i ].PointInBox( mousePt, pane, g, scaleFactor ) )
                {
                    if ( ( index >= 0 && (int) this[ i ].ZOrder > (int) this[ index ].ZOrder ) || index < 0 )
                        index = i;
                }
            }

            if ( index >= 0 )
                return true;
            else
                return false;
        }
    }
}
