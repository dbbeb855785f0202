using System;
using System.Collections;

namespace ZedGraph
{
	#region Classes
	/// <summary>
	/// This is a simple list of <see cref="Sample"/> data points, stored in a
	/// <see cref="System.Collections.ArrayList" />, that implements the <see cref="IPointList"/>
	/// interface for use by a <see cref="CurveItem"/>.
	/// </summary>
	[Serializable]
	public class SamplePointList : IPointList, ICloneable
	{
		#region Constructors
		/// <summary>
		/// Default constructor
		/// </summary>
		public SamplePointList() : base()
		{
			// A new list plots time against position until XType or YType is changed.
			this.XType = SampleType.Time;
			this.YType = SampleType.Position;
			list = new ArrayList();
		}

		/// <summary>
		/// A Copy Constructor
		/// </summary>
		/// <remarks> The new object shares the underlying
		/// list of samples.</remarks>
		/// <param name="rhs">The SampleList object from which to copy</param>
		public SamplePointList( SamplePointList rhs )
		{
			this.XType = rhs.XType;
			this.YType = rhs.YType;
			// The sample list is shared, not copied: a sample added through either object shows in
			// both, and only the two type selectors are independent. Clone inherits this.
			list = rhs.list;
		}

		/// <summary>
		/// Create a clone of this object.
		/// </summary>
		/// <returns>A copy of the object</returns>
		public SamplePointList Clone()
		{
			return new SamplePointList( this );
		}
		object ICloneable.Clone() { return this.Clone(); }
		#endregion

		#region Type Definitions
		/// <summary>
		/// Some <see cref="CurveItem"/> data properties that are used for retrieving
		/// summary data from the set of <see cref="Sample"/> collections.
		/// </summary>
		public enum SampleType
		{
			/// <summary>
			/// The value of a <see cref="Sample"/> data
			/// point is simply that of the <see cref="Sample.Position"/> property.
			/// </summary>
			Position,
			/// <summary>
			/// The value of a <see cref="Sample"/> data point is that of
			/// the calculated instantaneous velocity as determined by the
			/// <see cref="Sample.Velocity"/> property.
			/// </summary>
			VelocityInst,
			/// <summary>
			/// The value of a <see cref="Sample"/> data point is that of
			/// the calculated average velocity based on the <see cref="Sample.Time"/>
			/// and <see cref="Sample.Position"/> properties.
			/// </summary>
			VelocityAvg,
			/// <summary>
			/// The value of a <see cref="Sample"/> data point is that of
			/// the <see cref="Sample.Time"/> property as valued with the
			/// <see cref="DateTime.ToOADate"/> method, which creates a number
			/// compliant with the <see cref="XDate"/> type.
			/// </summary>
			Time,
			/// <summary>
			/// The value of a <see cref="Sample"/> data point is that of
			/// the <see cref="Sample.Time"/> property based on the time
			/// relative to the first <see cref="Sample"/> in the list.
			/// It is valued with the <see cref="DateTime.ToOADate"/> method,
			/// which creates a number compliant with the <see cref="XDate"/> type.
			/// </summary>
			TimeDiff
		};
		#endregion

		#region Fields
		/// <summary>
		/// The value type for the first ("x") coordinate of the data points from the list.
		/// </summary>
		public SampleType XType;
		/// <summary>
		/// The value type for the second ("y") coordinate of the data points from the list.
		/// </summary>
		public SampleType YType;

		ArrayList list;
		#endregion

		#region Properties
		/// <summary>
		/// Gets the <see cref="PointPair"/> value of the <see cref="Sample"/> at the specified
		/// index.  This indexer is zero-based.
		/// </summary>
		public PointPair this[int index]
		{
			get
			{
				PointPair pt = new PointPair();
				// An index outside the list throws; no check is made here.
				Sample smp = (Sample)list[index];
				pt.X = GetValue( smp, XType );
				pt.Y = GetValue( smp, YType );
				return pt;
			}
		}
		/// <summary>
		/// The number of data points in the list.
		/// </summary>
		public int Count
		{
			get { return list.Count; }
		}

		/// <summary>
		/// Get a double value from the <see cref="Sample"/> based on the
		/// specified <see cref="SampleType"/> selector.
		/// </summary>
		/// <param name="sample">The <see cref="Sample"/> object from which the
		/// returned value is to be determined.</param>
		/// <param name="type">A <see cref="SampleType"/> enum value that selects
		/// the property of the <see cref="Sample"/> from which the value will
		/// be determined.</param>
		public double GetValue( Sample sample, SampleType type )
		{
			switch ( type )
			{
				case SampleType.Position:
					return sample.Position;
				case SampleType.Time:
					return sample.Time.ToOADate();
				case SampleType.TimeDiff:
					// Time in days since the first sample: the first gives 0, and one taken six
					// hours later gives 0.25.
					return sample.Time.ToOADate() - ((Sample)this.list[0]).Time.ToOADate();
				case SampleType.VelocityAvg:
				{
					// Average velocity is position change per day since the first sample: position
					// 0, then 30 six hours later, gives 30 / 0.25 = 120. A td of zero or less,
					// including the first sample itself, yields Missing instead of dividing by
					// zero.
					double td = sample.Time.ToOADate() - ((Sample)this.list[0]).Time.ToOADate();
					if ( td <= 0.0 )
						return PointPair.Missing;
					else
						return ( sample.Position - ((Sample)this.list[0]).Position) / td;
				}
				case SampleType.VelocityInst:
					return sample.Velocity;
				default:
					// Only reached for a value outside the enum, such as a cast integer.
					return PointPair.Missing;
			}
		}
		#endregion

		#region Methods
		/// <summary>
		/// Add a new <see cref="Sample"/> entry into the list.
		/// </summary>
		/// <param name="sample">A reference to the <see cref="Sample"/>
		/// object that is to be added.</param>
		/// <returns>The ordinal position of <paramref name="sample"/>.</returns>
		public int Add( Sample sample )
		{
			// Returns the new item's index from ArrayList.Add; a null is stored as is and fails
			// later when a point is read.
			return this.list.Add( sample );
		}
		#endregion
	}
	#endregion
}
