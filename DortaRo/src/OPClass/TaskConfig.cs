/*
 * Keeps one task's data row, name and type on a list-derived object, and lets a newer row replace
 * a task's row. UpdateConfig swaps in the incoming row only when both rows carry the rowver column
 * and its values differ as text. A null task, a null row or a missing column leaves the task
 * untouched.
 */
using System;
using System.Collections;
using System.Data;

namespace DortaRo.OPClass
{
    public class TaskConfig : ArrayList
    {
        /// <summary>
        /// 修改时间字段
        /// </summary>
        string ModifyCol = "rowver";

        /// <summary>
        /// 任务所在数据行
        /// </summary>
        DataRow dr;

        public DataRow TaskDr
        {
            get { return dr; }
            set { dr = value; }
        }

        /// <summary>
        /// 任务名
        /// </summary>
        string strname;

        public string TaskName
        {
            get { return strname; }
            set { strname = value; }
        }
        /// <summary>
        /// 任务类型
        /// </summary>
        string strtype;

        public string TaskType
        {
            get
            { return strtype; }
            set { strtype = value; }
        }

        /// <summary>
        /// Acts on the task passed in, not on this instance; only ModifyCol is read from this
        /// object.
        /// </summary>
        public void UpdateConfig(TaskConfig task, DataRow dr)
        {
            if ((task == null) || (dr == null))
            {
                return;
            }

            if ((task.TaskDr == null) || (task == null))   //有一个值空
            {
                return;
            }

            if ((!dr.Table.Columns.Contains(ModifyCol)) || (!task.TaskDr.Table.Columns.Contains(ModifyCol)))
            {
                return;
            }

            // Values are compared through ToString, so DBNull in both rows counts as equal and the
            // current row is kept.
            if (dr[ModifyCol].ToString() == task.TaskDr[ModifyCol].ToString())
            {
                return;
            }
            task.TaskDr = dr;
        }
    }
}
