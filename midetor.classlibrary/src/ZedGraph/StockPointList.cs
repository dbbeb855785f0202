/*
 * Keeps stock chart points as StockPt objects and stores a fresh copy of each point it receives
 * through Add or the index setter, so later changes to the caller's object don't reach the list.
 * Clone and the copy constructor copy every element the same way. The indexer hands elements out
 * typed as PointPair.
 */
namespace ZedGraph
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    [Serializable]
    public class StockPointList : List<StockPt>, IPointListEdit, IPointList, ICloneable
    {
        public StockPointList()
        {
        }

        /// <summary>
        /// Copies element by element, so the new list shares no StockPt objects with rhs.
        /// </summary>
        public StockPointList(StockPointList rhs)
        {
            for (int i = 0; i < rhs.Count; i++)
            {
                StockPt item = new StockPt(rhs[i]);
                base.Add(item);
            }
        }

        public void Add(StockPt point)
        {
            base.Add(new StockPt(point));
        }

        public void Add(PointPair point)
        {
            base.Add(new StockPt(point));
        }

        public void Add(double date, double high)
        {
            // Only date and high are given; low, open, close and volume are all set to
            // double.MaxValue.
            this.Add(new StockPt(date, high, 1.7976931348623157E+308, 1.7976931348623157E+308, 1.7976931348623157E+308, 1.7976931348623157E+308));
        }

        public void Add(double date, double high, double low, double open, double close, double vol)
        {
            StockPt point = new StockPt(date, high, low, open, close, vol);
            this.Add(point);
        }

        public StockPt GetAt(int index)
        {
            return base[index];
        }

        object ICloneable.Clone()
        {
            return this.Clone();
        }

        public StockPointList Clone()
        {
            return new StockPointList(this);
        }

        public new PointPair this[int index]
        {
            get
            {
                return base[index];
            }
            set
            {
                base[index] = new StockPt(value);
            }
        }
    }

}
