using System;
using System.Collections.Generic;

namespace ZedGraph
{
    /// <list type="bullet">
    /// <item>
    /// <description>
    /// Class representing a list of data points in the Radar plot.
    /// </description>
    /// </item>
    /// <item>
    /// <description>
    /// This class is an inherited class of <see cref="List{PointPair}" />
    /// </description>
    /// </item>
    /// <item>
    /// <description>
    /// There x-values generally represent the Theta.
    /// </description>
    /// </item>
    /// <item>
    /// <description>
    /// The y-values represent the R-axis (ranging from 0 to 1).
    /// </description>
    /// </item>
    /// </list>
    [Serializable]
    public class RadarPointList : List<PointPair>, IPointListEdit, ICloneable
    {
        #region Private fields

        /// <summary>
        /// Default orientation: counter-clockwise angles are negated, and the first point starts at
        /// 90 degrees, the top of the chart.
        /// </summary>
        private bool _clockwise = true;
        private double _rotation = 90.0;

        #endregion

        #region IndexerForReadOnlyData

        /// <summary>
        /// read only indexer; x,y values are calculated here.
        /// </summary>
        /// <remarks>One can not set items within this class; however,
        /// one can manipulate the Y Values of its based class with its
        /// methods and properties.
        /// </remarks>
        /// <value>x and y values are calculated based on orientation properties.</value>
        public PointPair this[int index]
        {
            get
            {
                // Count includes one closing point, so with 4 stored values count is 5 and index 4
                // maps back to stored value 0, closing the curve.
                int count = Count;
                if (index == count - 1) // last one must be equal to the first one to form a closed curve
                    index = 0;

                if (index < 0 || index >= base.Count)
                    return null;

                PointPair basedPair = base[index];

                // Angle of the point is Rotation in degrees plus index/(count-1) of a full turn,
                // subtracted when Clockwise. With 4 stored values and Rotation 90, index 0 sits at
                // the top and index 1 at 0 radians, on the positive x-axis.
                double theta0 = _rotation*Math.PI/180;
                double theta = theta0
                    + (this._clockwise ? -1 : 1)*((double) index/(count - 1))*2.0*Math.PI;
                // The stored Y is the radius; the stored X is never read here.
                double x = basedPair.Y*Math.Cos(theta);
                double y = basedPair.Y*Math.Sin(theta);
	            // Tag must be a string or null, otherwise the cast throws.
	            return new PointPair(x, y, basedPair.Z, (string) basedPair.Tag);
            }
            set
            {
                int count = Count;
                if (index == count - 1) // last one must be equal to the first one to form a closed curve
                    index = 0;

                if (index < 0 || index >= count)
                    return;

                PointPair basedPair = base[index];
                // Only the radius is kept, as the distance of the given x,y from the origin: (3,
                // 4) stores 5. The angle always comes from the index, so a point cannot be moved
                // around the circle here.
                basedPair.Y = Math.Sqrt(value.X*value.X + value.Y*value.Y);
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// default constructor
        /// </summary>
        public RadarPointList()
        {
        }

        /// <summary>
        /// copy constructor 
        /// </summary>
        /// <param name="rhs">the object to copy</param>
        public RadarPointList(RadarPointList rhs)
        {
            // rhs.Count - 1 is the number of stored pairs; the closing point is not stored, so it
            // is skipped. GetAt returns the raw pairs rather than the projected x,y.
            for (int i = 0; i < rhs.Count - 1; i++)
                this.Add(rhs.GetAt(i));
        }

        #endregion

        #region ICloneable Members

        object ICloneable.Clone()
        {
	        return this.Clone();
        }

        /// <summary>
        /// Create a copy of this object
        /// </summary>
        /// <returns>RadarPointList object</returns>
        public RadarPointList Clone()
        {
            return new RadarPointList(this);
        }

        #endregion

        ///<summary>
        /// additional functions
        ///</summary>
        private PointPair GetAt(int index)
        {
            return base[index];
        }

        /// <summary>
        /// Overridden method that works best for this class
        /// </summary>
        /// <param name="r">y-value</param>
        /// <param name="z">z-value</param>
        /// <returns></returns>
        new public void Add(double r, double z)
        {
            // X is filled with double.MaxValue; the indexer derives x and y from the position and
            // r instead.
            Add(new PointPair(double.MaxValue, r, z));
        }

        public int Count
        {
            // One more than stored: the extra slot repeats the first point so the polygon closes.
            get { return base.Count + 1; }
        }

        /// <summary>
        /// More additional properties
        /// </summary>
        public bool Clockwise
        {
            get { return _clockwise; }
            set { _clockwise = value; }
        }

        /// <summary>
        /// Angle in degrees of the first point, measured from the positive x-axis; 90 puts it at
        /// the top.
        /// </summary>
        public double Rotation
        {
            get { return _rotation; }
            set { _rotation = value; }
        }
    }
}
