using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace ZedGraph
{
	/// <summary>
	/// The ArrowObj class inherits properties from the <see cref= "LineObj" />
	/// class, modified to allow a user drawn arrow somewhere on the
	/// <see cref="Graph"/>. The location is managed via the <see cref="Location"/>
	/// class.  This location class can be a fixed point in screen coordinates or
	/// scaled coordinates, as determined by the <see cref="Location.CoordinateFrame"/>
	/// and <see cref="CoordType"/> properties of the <see cref="Location"/> class.
	/// The other target points for the arrow are completely width based coordinates
	/// (<see cref="Location.CoordinateFrame.ChartFraction"/> or 
	/// <see cref="Location.CoordinateFrame.PaneFraction"/>).
	/// </summary>
	[Serializable]
	public class ArrowObj : LineObj, ICloneable, ISerializable
	{
		/// <summary>
		/// Current schema value that defines the version of the serialized file
		/// </summary>
		public const int schema3 = 10;

		#region Fields

		/// <summary>
		/// Private field that stores the size for this <see cref="ArrowObj"/> symbol.
		/// This size is in floating point pixel units at a nominal scale
		/// factor of 96 dpi, and is automatically adjusted for higher
		/// resolution screens.  Use the public property <see cref="Size"/>
		/// to access this value, <see cref="Location"/> to access the
		/// location and line properties, and <see cref="LineObj.Line"/>
		/// to access the border line properties of this object.
		/// </summary>
		private float _size;

		/// <summary>
		/// Private field that stores the <see cref="IsArrowHead"/> property.
		/// If true, the arrowhead is drawn.  Otherwise, a simple line with no ends is
		/// drawn.
		/// </summary>
		private bool _isArrowHead;

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the <see cref="Size"/> of the symbol used for drawing
		/// this <see cref="ArrowObj"/>. This size is in floating point
		/// pixel units at a nominal scale factor of 96 dpi.  The symbol size will be
		/// automatically adjusted for higher resolution screens.
		/// </summary>
		public float Size
		{
			// Stored in unscaled units; Draw multiplies it by scaleFactor, so changing it has no
			// effect until the next redraw.
			get { return _size; }
			set { _size = value; }
		}

		/// <summary>
		/// Gets or sets the <see cref="IsArrowHead"/> property.
		/// If true, the arrowhead is drawn.  Otherwise, a simple line with no ends is
		/// drawn.
		/// </summary>
		public bool IsArrowHead
		{
			get { return _isArrowHead; }
			set { _isArrowHead = value; }
		}
		#endregion


		#region Defaults
		/// <summary>
		/// A simple struct that defines the 
		/// default property values for the <see cref="ArrowObj"/> class.
		/// </summary>
		public struct Default
		{
			/// <summary>
			/// The default size of the arrow
			/// (<see cref="ArrowObj.Size"/> property).  Units are in points
			/// (1/72 inch).
			/// </summary>
			public static float	Size = 12;
			/// <summary>
			/// The default indicator for creating an arrow head
			/// (<see cref="ArrowObj.IsArrowHead"/> property).
			/// </summary>
			public static bool		IsArrowHead = true;
		}
		#endregion

		#region Constructors

		/// <summary>
		/// Default Constructor
		/// </summary>
		/// <param name="color">The color to be used to draw the object</param>
		/// <param name="size">The arrowheadsize to be used to draw the object</param>
		/// <param name="x1">The x1 location (<see cref="Location.X"/>) of the line
		/// start position, in the appropriate axis scale units and alignment as
		/// specified by the <see cref="Location"/> property</param>
		/// <param name="y1">The y1 location (<see cref="Location.Y"/>) of the line
		/// start position, in the appropriate axis scale units and alignment as
		/// specified by the <see cref="Location"/> property</param>
		/// <param name="x2">The x2 location (<see cref="Location.X2"/>) of the line
		/// start position, in the appropriate axis scale units and alignment as
		/// specified by the <see cref="Location"/> property</param>
		/// <param name="y2">The y2 location (<see cref="Location.Y2"/>) of the line
		/// start position, in the appropriate axis scale units and alignment as
		/// specified by the <see cref="Location"/> property</param>
		public ArrowObj( System.Drawing.Color color, float size, double x1, double y1, double x2, double y2 ) : 
			base( color, x1, y1, x2, y2 )
		{
			// No constructor takes an arrowhead flag, so every new instance starts from
			// Default.IsArrowHead and callers must set IsArrowHead afterwards.
			_isArrowHead = Default.IsArrowHead;
			_size = size;
		}

		/// <summary>
		/// Constructor that defines the endpoints of the object
		/// </summary>
		/// <param name="x1">The x1 location (<see cref="Location.X"/>) of the line
		/// start position, in the appropriate axis scale units and alignment as
		/// specified by the <see cref="Location"/> property</param>
		/// <param name="y1">The y1 location (<see cref="Location.Y"/>) of the line
		/// start position, in the appropriate axis scale units and alignment as
		/// specified by the <see cref="Location"/> property</param>
		/// <param name="x2">The x2 location (<see cref="Location.X2"/>) of the line
		/// start position, in the appropriate axis scale units and alignment as
		/// specified by the <see cref="Location"/> property</param>
		/// <param name="y2">The y2 location (<see cref="Location.Y2"/>) of the line
		/// start position, in the appropriate axis scale units and alignment as
		/// specified by the <see cref="Location"/> property</param>
		public ArrowObj( double x1, double y1, double x2, double y2 ) : 
			this(	LineBase.Default.Color, Default.Size, x1, y1, x2, y2 )
		{
		}

		/// <summary>
		/// Default constructor that uses default color, <see cref="Default.Size"/>,
		/// and <see cref="Default.IsArrowHead"/>.  
		/// The start and and endpoints are initialized to (0,0) and (1,1)
		/// in user (scale) units.
		/// </summary>
		public ArrowObj() : this( LineBase.Default.Color,
									Default.Size,
									0, 0, 1.0, 1.0 )
		{
		}

		/// <summary>
		/// The Copy Constructor
		/// </summary>
		/// <param name="rhs">The ArrowObj object from which to copy</param>
		public ArrowObj( ArrowObj rhs ) : base( rhs )
		{
			// The base copy constructor copies location and line; any field added to this class
			// must also be copied here and in both serialization methods.
			_size = rhs.Size;
			_isArrowHead = rhs.IsArrowHead;
		}

		/// <summary>
		/// Implement the <see cref="System.ICloneable" /> interface in a typesafe manner by just
		/// calling the typed version of <see cref="Clone" />
		/// </summary>
		/// <returns>A deep copy of this object</returns>
		object ICloneable.Clone()
		{
			// Clone below is declared with new, so it hides the base method rather than overriding
			// it; a call through a LineObj reference does not reach it, while this interface path
			// does.
			return Clone();
		}

		/// <summary>
		/// Typesafe, deep-copy clone method.  The basic <see cref="Clone( )"/> method returns
		/// a generic <see cref="LineObj"/>, which requires a cast operation.  This method is
		/// identical, but returns a <see cref="ArrowObj"/>.
		/// </summary>
		/// <returns>A new, independent copy of this class</returns>
		public new ArrowObj Clone()
		{
			return new ArrowObj( this );
		}
		#endregion

		#region Serialization

		/// <summary>
		/// Constructor for deserializing objects from a stream.
		/// </summary>
		/// <param name="info">A <see cref="SerializationInfo"/> instance that defines the serialized data
		/// </param>
		/// <param name="context">A <see cref="StreamingContext"/> instance that contains the serialized data
		/// </param>
		protected ArrowObj( SerializationInfo info, StreamingContext context )
			: base( info, context )
		{
			// The schema value is just a file version parameter.  You can use it to make future versions
			// backwards compatible as new member variables are added to classes
			int sch = info.GetInt32( "schema3" );

			// Key names must match exactly those written in GetObjectData, or deserialization
			// throws for the missing entry.
			_size = info.GetSingle( "size" );
			_isArrowHead = info.GetBoolean( "isArrowHead" );
		}
		/// <summary>
		/// Populates a <see cref="SerializationInfo"/> instance with the data needed to serialize the target object
		/// </summary>
		/// <param name="info">A <see cref="SerializationInfo"/> instance that defines the serialized data
		/// </param>
		/// <param name="context">A <see cref="StreamingContext"/> instance that contains the serialized data
		/// </param>
		[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		public override void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// Base data is written first so the base deserialization constructor finds its own
			// entries in the same SerializationInfo.
			base.GetObjectData( info, context );

			// The schema value is just a file version parameter.  You can use it to make future versions
			// backwards compatible as new member variables are added to classes
			info.AddValue( "schema3", 11 );

			info.AddValue( "size", _size );
			info.AddValue( "isArrowHead", _isArrowHead );
		}

		#endregion

		#region Rendering Methods
		/// <summary>
		/// Render this <see cref="ArrowObj" /> to the specified <see cref="Graphics" /> device.
		/// </summary>
		/// <param name="g">
		/// A graphic device object to be drawn into.  This is normally e.Graphics from the
		/// PaintEventArgs argument to the Paint() method.
		/// </param>
		/// <param name="pane">
		/// A reference to the <see cref="PaneBase"/> object that is the parent or
		/// owner of this object.
		/// </param>
		/// <param name="scaleFactor"></param>
		public override void Draw( Graphics g, PaneBase pane, float scaleFactor )
		{
			// Both ends are converted to pixel coordinates of the pane before any geometry, so dx,
			// dy and length below are in pixels whatever the coordinate frame.
			PointF pt1 = Location.TransformTopLeft( pane );
			PointF pt2 = Location.TransformBottomRight( pane );

			// only render if in the plot area since we only support clipping in the x direction
			if ( pt1.X > -10000 && pt1.X < 100000 && pt1.Y > -100000 && pt1.Y < 100000 &&
				pt2.X > -10000 && pt2.X < 100000 && pt2.Y > -100000 && pt2.Y < 100000 )
			{
				// Scaling the size keeps the head proportional to the rest of the pane; for
				// example Size 12 at scaleFactor 1.5 gives an 18-pixel head.
				float arrowSize = (float)( _size * scaleFactor );

				double dy = pt2.Y - pt1.Y;
				double dx = pt2.X - pt1.X;

				// Atan2 returns radians and RotateTransform expects degrees. Screen Y grows
				// downward, so a positive angle turns clockwise. When both ends coincide, Atan2(0,
				// 0) gives 0 and length is 0, so the head points right with its tip on pt1.
				float angle = (float) System.Math.Atan2( dy, dx ) * 180.0f / (float) Math.PI;
				float length = (float) System.Math.Sqrt( dx * dx + dy * dy );

				// The transform is saved before translating and rotating so it can be put back
				// below; without that, everything drawn later on this Graphics would be shifted
				// and rotated.
				Matrix matrix = g.Transform;

				// Moving the origin to the start point and rotating along the arrow lets the shaft
				// and head be drawn on the +X axis from 0 to length.
				g.TranslateTransform( pt1.X, pt1.Y );
				g.RotateTransform( angle );

				using ( Pen pen = _line.GetPen( pane, scaleFactor ) )
				{
					// if an arrowhead is requested...
					if (_isArrowHead)
					{
						// The shaft stops one pixel inside the head's base so the stroke and the
						// filled triangle overlap and no gap shows. If arrowSize exceeds length,
						// the shaft end and the head base fall behind the start point.
						g.DrawLine( pen, 0, 0, length - arrowSize + 1, 0 );

						PointF[] pts = new PointF[4];

						// The head is a triangle arrowSize long and two thirds of arrowSize wide;
						// for arrowSize 12 the tip is at length, and the base corners are at
						// length - 12 with Y of +4 and -4.
						float width = arrowSize / 3.0f;
						pts[0].X = length;
						pts[0].Y = 0;
						pts[1].X = length - arrowSize;
						pts[1].Y = width;
						pts[2].X = length - arrowSize;
						pts[2].Y = -width;
						pts[3] = pts[0];

						using ( SolidBrush brush = new SolidBrush( _line._color ) )
							g.FillPolygon( brush, pts );
					}
					else
					{
						g.DrawLine( pen, 0, 0, length, 0 );
					}
				}

				// Restores the transform saved above.
				g.Transform = matrix;
			}
		}
		#endregion

	}
}
