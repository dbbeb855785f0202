/*
 * Gives the grid control a smart-tag panel in the Windows Forms designer. The designer builds its
 * action list on first request and caches it. The list shows three properties of the CheckItemBox,
 * reading them straight from the component and writing them back through the component's property
 * descriptors, so that edits go through the designer's change tracking.
 */
using DrabeTra.CheckItemBox.CheckItemsBox;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace DrabeTra.CheckItemBox.Design
{
    class GridControlActionList :DesignerActionList
    {
        private ComponentDesigner _designer;

        public GridControlActionList(ComponentDesigner designer)
            :  base(designer.Component)
        {
            _designer = designer;
        }

        public override DesignerActionItemCollection GetSortedActionItems()
        {
            DesignerActionItemCollection sortedActionItems = new DesignerActionItemCollection();
            // The first argument names the property on this action list that the panel binds to;
            // it is followed by the display name, the category and the description.
            sortedActionItems.Add(new DesignerActionPropertyItem("CheckItems", "元素列表", "数据", "表格数据类型定义编辑"));
            sortedActionItems.Add(new DesignerActionPropertyItem("ForeColor", "前景色", "颜色", "单元格前颜色"));
            sortedActionItems.Add(new DesignerActionPropertyItem("BackColor", "背景色", "颜色", "单元格背颜色"));
            return sortedActionItems;
        }

        public CheckBoxItemCollection CheckItems
        {
            get
            {
                return ((CheckItemBox)Component).Items;
            }

            set
            {
                // The value is set through the descriptor named "CheckItems" rather than on the
                // component directly, so the designer records the change, while reads come from
                // the Items property.
                TypeDescriptor.GetProperties(Component)["CheckItems"].SetValue(Component, value);
            }
        }

        public Color ForeColor
        {
            get
            {
                return ((CheckItemBox)Component).ForeColor;
            }

            set
            {
                TypeDescriptor.GetProperties(Component)["ForeColor"].SetValue(Component, value);
            }
        }
        public Color BackColor
        {
            get
            {
                return ((CheckItemBox)Component).BackColor;
            }

            set
            {
                TypeDescriptor.GetProperties(Component)["BackColor"].SetValue(Component, value);
            }
        }
    }
    class GridControlDesigner : ControlDesigner
    {
        DesignerActionListCollection m_ActionLists;
        public override DesignerActionListCollection ActionLists 
        {
            get
            {
                // The list is created only once and then reused on every later request.
                if (m_ActionLists == null)
                {
                    m_ActionLists = new DesignerActionListCollection();
                    m_ActionLists.Add(new GridControlActionList(this));
                }
                return m_ActionLists;
            }
        }

    }

}
