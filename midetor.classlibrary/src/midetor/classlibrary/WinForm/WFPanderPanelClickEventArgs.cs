/*
 * Event data carrying one flag, set in the constructor and changeable later, telling whether a
 * panel click expands or collapses it.
 */
using System;

namespace midetor.classlibrary.WinForm
{
    public class WFPanderPanelClickEventArgs : System.EventArgs
    {
        bool m_bExpand;

        /// <summary>
        /// 展开或收缩
        /// </summary>
        public bool Expand
        {
            get { return m_bExpand; }
            set { m_bExpand = value; }
        }
        public WFPanderPanelClickEventArgs(bool bExpand)
        {
            m_bExpand = bExpand;
        }
    }
}
