/*
 * Holds detail lines, each a WFPUSER_T0408Model matched by its TC0013, and computes quantity and
 * money totals over them. Add and AddRange merge a line whose TC0013 is already present into the
 * existing line. Insert appends regardless of TC0013. SetAllTM0037 spreads a discount over the
 * lines in proportion to wholesale amount and writes it into each TM0037. AllAM0030 and AllTM0034
 * read TM0037, so they reflect the discount only after SetAllTM0037 has run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TALVENO.MODEL;

namespace TALVENO.ModelAid
{
    public class WFPUSER_T0408CollectionModelAid : CollectionWithEventsModelAid
    {
        /// <summary>
        /// On a TC0013 match, the existing line's EI0734 grows by the new quantity and its AI0013
        /// is reset to that total. The argument itself is not stored, yet it is still what gets
        /// returned. Example: an existing EI0734 of 2 plus an added 3 gives EI0734 5 and AI0013 5.
        /// A null TC0013 never matches, so that line is appended. A null argument throws
        /// NullReferenceException.
        /// </summary>
        public WFPUSER_T0408Model Add(WFPUSER_T0408Model value)
        {
            if (Contains(value.TC0013))
            {
                this[value.TC0013].EI0734 += value.EI0734;
                this[value.TC0013].AI0013 = this[value.TC0013].EI0734;                 
            }
            else
            {
                List.Add(value);
            }
            return value;
        }

        public void AddRange(WFPUSER_T0408Model[] values)
        {
            // Each item goes through Add, so duplicates inside values are merged as well.
            foreach (WFPUSER_T0408Model item in values)
            {
                Add(item);
            }
        }

        public void Remove(WFPUSER_T0408Model value)
        {
            // CollectionBase throws ArgumentException when value is absent. The TC0013 overload
            // below simply does nothing when no line matches.
            List.Remove(value);
        }

        /// <summary>
        /// 根据TC0013移除项
        /// </summary>
        /// <param name="value"></param>
        public void Remove(string value)
        {
            foreach (WFPUSER_T0408Model par in List)
            {
                // Lines with a null TC0013 are skipped and never match.
                if (par.TC0013 != null && par.TC0013.Equals(value))
                {
                    Remove(par);
                    // Stopping here is required: the list has just changed, and continuing the
                    // foreach would throw InvalidOperationException. Only the first line with that
                    // TC0013 is removed.
                    break;
                }
            }
        }

        public void Insert(int index, WFPUSER_T0408Model value)
        {
            // Insert skips the merge done by Add, so it can leave two lines with one TC0013.
            // Contains(string) and the string indexer then see only the first of them.
            List.Insert(index, value);
        }

        public Boolean Contains(WFPUSER_T0408Model value)
        {
            return List.Contains(value);
        }

        /// <summary>
        /// 是否包含值此集合内元素
        /// </summary>
        /// <param name="values"></param>
        /// <returns></returns>
        public Boolean Contains(WFPUSER_T0408CollectionModelAid values)
        {
            // Returns true on the first line of values that is found here. An empty values returns
            // false.
            foreach (WFPUSER_T0408Model item in values)
            {
                if (Contains(item))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 根据TC0013判断是否包含项
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public Boolean Contains(string value)
        {
            foreach (WFPUSER_T0408Model pms in List)
            {
                if (pms.TC0013 != null)//属性值null判断
                {
                    if (pms.TC0013.Equals(value))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 按下标索引
        /// </summary>
        public WFPUSER_T0408Model this[int index]
        {
            get
            {
                return List[index] as WFPUSER_T0408Model;
            }
        }

        /// <summary>
        /// 按TC0013索引
        /// </summary>
        public WFPUSER_T0408Model this[string tc0013]
        {
            get
            {
                // The first match wins. The getter returns null when no line has that TC0013,
                // which is why Add checks Contains first.
                foreach (WFPUSER_T0408Model par in List)
                {
                    if (par.TC0013 == tc0013)
                    {
                        return par;
                    }
                }
                return null;
            }
        }

        public int IndexOf(WFPUSER_T0408Model value)
        {
            return List.IndexOf(value);
        }

        /// <summary>
        /// 浅复制
        /// </summary>
        /// <returns></returns>
        public WFPUSER_T0408CollectionModelAid Copy()
        {
            WFPUSER_T0408CollectionModelAid mTpuz = new WFPUSER_T0408CollectionModelAid();
            // The copy holds the same line objects, so edits to a line show in both collections.
            // Because it adds through Add, lines sharing a TC0013 are merged into one shared
            // object.
            foreach (WFPUSER_T0408Model item in List)
            {
                mTpuz.Add(item);
            }
            return mTpuz;
        }



        /// <summary>
        /// 设置所有明细上的折扣金额(TM0037)
        /// </summary>
        /// <param name="zkyh">公式：(零售价（EM0945）－批发价（TM0030）)*折扣优惠（AX0003）*零售价/批发价的和</param>
        public void SetAllTM0037(decimal zkyh)
        {
            // The denominator is the total wholesale amount over all lines. If that total is 0, or
            // a line's EI0734 is 0, the division throws DivideByZeroException.
            decimal allNam0100 = AllNAM0100();

            // Each line's share is its wholesale amount divided by the total, so the TM0037 ×
            // EI0734 amounts add up to zkyh, up to decimal rounding. With the example below, the
            // line holds 240 of 400, so it takes 18 of the 30 and the other lines take 12.
            foreach (WFPUSER_T0408Model item in List)
            {
                // Example: TM0030 100, AM0100 20, EI0734 3, zkyh 30, total 400 gives
                // 80*3*30/(400*3) = 6 per unit. The two quantities cancel.
                item.TM0037 = (item.TM0030 - item.AM0100) * item.EI0734 * zkyh / (allNam0100*item.EI0734);//与单据金额相一致
            }
        }
        /// <summary>
        /// 所有明细数量
        /// </summary>
        /// <returns></returns>
        public int AllEI0734()
        {
            int sum = 0;
            foreach (WFPUSER_T0408Model item in List)
                sum += Convert.ToInt32(item.EI0734);
            return sum;
        }
        public decimal AllAM0008()
        {
            decimal sum = new decimal(0);
            foreach (WFPUSER_T0408Model item in List)
            {
                // Only lines whose AB0002 is true count. Example: AM0008 values of 10 and 5 with
                // flags true and false give 10.
                sum += item.AB0002 ? item.AM0008 : new decimal(0);
            }
            return sum;
        }
        /// <summary>
        /// 所有往来总数
        /// </summary>
        /// <returns></returns>
        public decimal AllAD0001()
        {
            decimal sum = new decimal(0);
            decimal sumvalue;
            foreach (WFPUSER_T0408Model item in List)
            {
                // The comparison binds first, so EI0734 is used when AD0001 × AI0013 is 0 and
                // AI0013 is used otherwise. AM0009 is then added as a rate. Example: AD0001 0,
                // EI0734 4 and AM0009 0.13 give 4 + 0.52 = 4.52.
                sumvalue = item.AD0001 * item.AI0013 == 0 ? item.EI0734 : item.AI0013;
                sum += sumvalue+sumvalue*item.AM0009;//有税

            }
            return sum;
        }
        /// <summary>
        /// 所有批发实价
        /// </summary>
        /// <returns></returns>
        public decimal AllAM0030()
        {
            decimal sum = new decimal(0);
            foreach (WFPUSER_T0408Model item in List)
            {
                // After SetAllTM0037(zkyh) has run, this equals AllNAM0100 − zkyh, up to rounding.
                sum += (item.TM0030 - item.AM0100 - item.TM0037) * item.EI0734;
            }
            return sum;
        }
        /// <summary>
        /// 所有批发金额
        /// </summary>
        /// <returns></returns>
        public decimal AllNAM0100()
        {
            decimal sum = new decimal(0);
            foreach (WFPUSER_T0408Model item in List)
            {
                sum += (item.TM0030 - item.AM0100) * item.EI0734;
            }
            return sum;
        }

        /// <summary>
        /// 所有零售价
        /// </summary>
        /// <returns></returns>
        public decimal AllEM0945()
        {
            decimal sum = new decimal(0);
            foreach (WFPUSER_T0408Model item in List)
            {
                // AllTM0034 + AllAM0030 equals this total up to rounding, because their per-line
                // factors add up to TM0030.
                sum += item.TM0030 * item.EI0734;
            }
            return sum;
        }
        /// <summary>
        /// 所有零售价折扣金额
        /// sum((mingxi.m0030-mingxi.m0100)*#car#.i0734) +sum(mingxi.m0100*#car#.i0734)
        /// </summary>
        /// <returns></returns>
        public decimal AllTM0034()
        {
            decimal sum = new decimal(0);
            foreach (WFPUSER_T0408Model item in List)
            {
                sum += ( item.AM0100 + item.TM0037) * item.EI0734;
            }
            return sum;
        }
    }
}
