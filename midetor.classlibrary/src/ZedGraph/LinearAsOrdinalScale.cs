using System;
using System.Drawing;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace ZedGraph
{
    #region Class 横向柱状图变量类定义
    /// <summary>
    /// Serialized through ISerializable, so any new field must be written in GetObjectData and read
    /// back in the protected constructor.
    /// </summary>
    [Serializable]
    internal class LinearAsOrdinalScale : Scale, ISerializable
    {
        /// <summary>
        /// The current schema value that is persisted with the state.
        /// </summary>
        public const int schema2 = 10;

        #region 构造函数
		/// <summary>
		/// Constructor that creates a scale assigned to a specific <see cref="Axis" />.
		/// </summary>
		/// <param name="owner">The <see cref="Axis" /> instance that will
		/// "own" this <see cref="LinearAsOrdinalScale" />.</param>
		public LinearAsOrdinalScale( Axis owner ) : base( owner )
		{			
		}

		/// <summary>
		/// The Copy Constructor
		/// </summary>
		/// <param name="rhs">The <see cref="Scale"/> object from which to copy</param>
		/// <param name="owner">The new <see cref="Axis" /> instance that will
		/// "own" this <see cref="Scale" />.</param>
		public LinearAsOrdinalScale( Scale rhs, Axis owner ) : base( rhs, owner )
		{
		}
		/// <summary>
		/// Implement the ICloneable interface in a typesafe manner by just
		/// calling the typed version of Clone.
		/// </summary>
		/// <returns>A deep copy of this object.</returns>
		/// <param name="owner">The <see cref="Axis" /> instance that will
		/// be the owner of the copy.</param>
		public override Scale Clone( Axis owner )
		{
			// No fields are added here, so the base copy constructor carries the whole state.
			return new LinearAsOrdinalScale( this, owner );
		}
        #endregion

		/// <summary>
		/// A simple type selector property.
		/// </summary>
		public override AxisType Type { get { return AxisType.LinearAsOrdinal; } }



        /// <summary>
        /// Determine the best range and step size for this axis, but restricted to only on
        /// ordinal position.  This means that the step size shall be in integer units, and the range
        /// must contain the current data range, but be restricted to integer values.
        /// </summary>
        /// <remarks>This method is called by <see cref="PickScale"/>, after a data range has been
        /// set.</remarks>
        /// <param name="pane">The pane that is the parent of this axis</param>
        /// <param name="g">A graphic device object to be drawn into.   This is normally e.Graphics from the
        /// PaintEventArgs argument to the Paint() method.</param>
        /// <param name="scaleFactor">The scaling factor to be applied for auto-ranging</param>
        public override void PickScale(GraphPane pane, Graphics g, float scaleFactor)
        {
            // This first call sets the scale's defaults before the range is taken from the curves.
            base.PickScale(pane, g, scaleFactor);

            // These 0..1 values stay in use when no curve belongs to this axis. When several
            // curves match, each one overwrites the range, so the last matching curve decides it.
            double xMin = 0;
            double xMax = 1;

            double yMin = 0;
            double yMax = 1;


            // Iterate through all the curves -- CurveItems'
            foreach (CurveItem curve in pane.CurveList)
            {
                //由上述可以看出, X 值和 Y 值不会交叉, 要么是 Y2Axis,要么是 Y1Axis
                if ((this._ownerAxis is Y2Axis && curve.IsY2Axis) ||
                    (this._ownerAxis is YAxis && !curve.IsY2Axis) ||
                    (this._ownerAxis is X2Axis && curve.IsX2Axis) ||
                    (this._ownerAxis is XAxis && !curve.IsX2Axis))
                {
                    //这里就是根据本坐标是X还是Y得到最大值和最小值
                    curve.GetRange(out xMin, out xMax, out yMin, out yMax, false, false, pane);

                    // For an X axis, the x range is moved into yMin/yMax so that the code below
                    // handles both orientations alike.
                    if (this._ownerAxis is XAxis || this._ownerAxis is X2Axis)
                    {
                        yMin = xMin;
                        yMax = xMax;
                    }
                }

            }

            // For example, yMin 2 and yMax 12 give a range of 10, and the step passed to
            // SetScaleMag is 10 / Default.TargetXSteps.
            double range = Math.Abs(yMax - yMin);

            base.PickScale(pane, g, scaleFactor); // call it again, to set other scale properties (e.g., Step, MajorStepAuto
            OrdinalScale.PickScale(pane, g, scaleFactor, this);

            // The _mag set here is the power of ten that MakeLabel divides by.
            SetScaleMag(yMin, yMax, range / Default.TargetXSteps);

        }


        #region MakeLabel
        //输入一个 pane和 index, dsVal, 返回这个序列的 X值对应的内容 
        internal override string MakeLabel(GraphPane pane, int index, double dVal)
        {
            // This falls back to the default format when none was assigned.
            if (this._format == null)
                this._format = Default.Format;

            double position;
            // Ordinal positions start at 1, so dVal 1 reads point 0.
            int curveIndex = (int)dVal - 1;  //当前 CurveItems 的 index

            // 如果在这条 CurveItems 上面有这个 index 值
            if (pane.CurveList.Count > 0 && pane.CurveList[0].Points.Count > curveIndex)
            {
                // Labels always come from the X values of the first curve, whichever axis owns
                // this scale.
                position = pane.CurveList[0].Points[curveIndex].X;
                // For example, _mag 3 and an X value of 2500 give a label of 2.5 in _format.
                double halfTick = Math.Pow(10.0, _mag);

                return (position / halfTick).ToString(this._format);

            }

            else   //如果这条 CurveName 上面没有这个 index 值
                return string.Empty;
        }
        #endregion

        #region Serialization    
		/// <summary>
		/// Constructor for deserializing objects
		/// </summary>
		/// <param name="info">A <see cref="SerializationInfo"/> instance that defines the serialized data
		/// </param>
		/// <param name="context">A <see cref="StreamingContext"/> instance that contains the serialized data
		/// </param>
		protected LinearAsOrdinalScale( SerializationInfo info, StreamingContext context )
			: base( info, context )
		{
            // The schema2 member is not currently used
            int sch = info.GetInt32("schema2");
		}
		/// <summary>
		/// Populates a <see cref="SerializationInfo"/> instance with the data needed to serialize the target object
		/// </summary>
		/// <param name="info">A <see cref="SerializationInfo"/> instance that defines the serialized data
		/// </param>
		/// <param name="context">A <see cref="StreamingContext"/> instance that contains the serialized data
		/// </param>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The base state is written first, matching the base(info, context) call in the
			// deserializing constructor.
			base.GetObjectData( info, context );
            // The key "schema2" must match the name read by GetInt32 in the deserializing
            // constructor, or deserialization fails.
            info.AddValue("schema2", schema2);
		}
        #endregion
    }
    #endregion
}
