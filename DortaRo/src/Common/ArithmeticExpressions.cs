/*
 * getColuExpression turns a space-separated infix expression of numbers, + - * / and parentheses
 * into a postfix token list, using an operator stack that is emptied when the last token is
 * reached. CalculateResult builds that list and reduces it in place, applying the leftmost
 * operator to the two values before it again and again until one value is left. Errors during
 * reduction give 0, while errors while building the list reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Collections;


namespace DortaRo.Common
{
    /// <summary>
    /// 算术表达式类
    /// </summary>
    public class ArithmeticExpressions
    {
        /// <summary>
        /// 后缀表达式生成器
        /// </summary>
        /// <param name="exp"></param>
        /// <returns></returns>
        public static List<string> getColuExpression(string exp)
        {
            ASCIIEncoding encoding = new ASCIIEncoding();
            //生成表达式操作存储器
            Stack stack = new Stack();
            // Tokens must be separated by single spaces: "1 + 2" gives three tokens, while "1+2"
            // stays one token and is treated as an operand; an empty token from doubled spaces has
            // no first byte and throws at the lookup below.
            string[] exps = exp.Split(' ');
            List<string> relist = new List<string>();
            for (int i = 0; i < exps.Length; i++)
            {
                // Byte values 40 through 47 are the ASCII characters ( ) * + , - . / so such
                // tokens take the operator branch; digits start at 48 and take the operand branch.
                int a = encoding.GetBytes(exps[i])[0];
                // 第一个符号 如果为空将操作符放入表达式存储器中
                if (a < 48 && a > 39)
                {
                    if (stack.Count > 0)
                    {
                        string value = stack.Peek().ToString();
                        // Multiplication and division bind tighter, so they stay on the stack
                        // above a pending + or -: for "1 + 2 * 3" the output is 1 2 3 * +.
                        if (exps[i] == "*" || exps[i] == "/") // 乘除因为优先级 高于 加减
                        {
                            // When the next token opens a group, the operator is pushed without
                            // popping anything, so it waits until the group has been emitted.
                            if (exps[i + 1] == "(")
                            {
                                stack.Push(exps[i]);
                            }
                            else
                            {
                                if (value == "(")
                                {
                                    stack.Push(exps[i]);
                                }
                                else if (value == "*" || value == "/")
                                {
                                    relist.Add(stack.Pop().ToString());
                                    stack.Push(exps[i]);
                                }
                                else
                                {
                                    stack.Push(exps[i]);
                                }
                            }

                        }
                        else if (exps[i] == "+" || exps[i] == "-")
                        {
                            if (value == "(")
                            {
                                stack.Push(exps[i]);
                            }
                            else
                            {
                                // A + or - pops the top operator and at most one more below it,
                                // stopping at "(", before being pushed itself.
                                relist.Add(stack.Pop().ToString()); // 存入 表达式
                                //出栈 判断栈里面的元素 直到为0 或者遇到"(" 为止
                                if (stack.Count > 0 && stack.Peek().ToString() != "(")
                                {
                                    relist.Add(stack.Pop().ToString());
                                }
                                stack.Push(exps[i]);
                            }
                        }
                        else if (exps[i] == "(") // 左括号直接压栈
                        {
                            stack.Push(exps[i]);
                        }
                        else
                        {
                            // Handles ")" as the last token: pop the operators down to the "(",
                            // drop the "(", then flush everything left.
                            if ((i + 1) == exps.Length)
                            {
                                while (stack.Count > 0 && stack.Peek().ToString() != "(")
                                    relist.Add(stack.Pop().ToString()); // 存入 运算符
                                // This pop removes the matching "(".
                                stack.Pop();//弹出 ")"
                                while (stack.Count > 0)
                                    relist.Add(stack.Pop().ToString()); // 存入 剩余符号

                                break;
                            }
                            else
                            {
                                // A ")" before the end emits the group's operators, and the
                                // following pop discards the matching "(", so outer operators stay
                                // on the stack.
                                while (stack.Count > 0 && stack.Peek().ToString() != "(")
                                    relist.Add(stack.Pop().ToString()); // 存入 运算符
                                stack.Pop(); // 弹出 ")"
                            }
                        }

                    }
                    else
                    {
                        stack.Push(exps[i]); // 空直接压栈
                    }
                }
                else
                {
                    // The last operand triggers the final flush of any operators left on the stack.
                    if ((i + 1) == exps.Length)
                    {
                        relist.Add(exps[i]);
                        if (stack.Count > 0)
                            relist.Add(stack.Pop().ToString()); // 存入 运算符
                        //出栈 判断栈里面的元素 直到为0 为止
                        while (stack.Count > 0)
                            relist.Add(stack.Pop().ToString()); // 存入 剩余符号

                        break;
                    }
                    else
                    {
                        relist.Add(exps[i]);
                    }
                }

            }
            return relist;

        }
        /// <summary>
        /// 后缀表达式计算规则
        /// </summary>
        /// <param name="expre"></param>
        /// <returns></returns>
        public static double CalculateResult(string expre)
        {
            int i = 0;
            List<string> str = getColuExpression(expre); //生成后缀表达式
            try
            {
                while (str.Count > 1) // 只要计算序列的长度大于1，我就认为没计算完
                {
                    i = 0;
                    while (i < str.Count)
                    {
                        double temp = 0;

                        // The first operator found is applied to the two entries just before it:
                        // with [1, 2, 3, *, +] the * at index 3 gives 6, the list becomes [1, 6,
                        // +], and the next pass yields 7.
                        if (str[i] == "+")
                            temp = Convert.ToDouble(str[i - 2]) + Convert.ToDouble(str[i - 1]);
                        else if (str[i] == "-")
                            temp = Convert.ToDouble(str[i - 2]) - Convert.ToDouble(str[i - 1]);
                        else if (str[i] == "*")
                            temp = Convert.ToDouble(str[i - 2]) * Convert.ToDouble(str[i - 1]);
                        else if (str[i] == "/")
                            temp = Convert.ToDouble(str[i - 2]) / Convert.ToDouble(str[i - 1]);
                        else
                        {
                            // Operands are skipped; reaching the end with no operator while more
                            // than one entry remains throws, which ends the outer loop through the
                            // catch instead of scanning forever.
                            i++;
                            if (i >= str.Count)
                                throw new FormatException();
                            continue;
                        }
                        str[i - 2] = temp.ToString();
                        str.RemoveAt(i); // 移除运算符i
                        str.RemoveAt(i - 1); // 移除运算符i左边的数,这一步一定要放在下面那步前面，否则list的位置就发生变化了
                        break; // 直接跳出循环
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure during reduction, such as an operator with fewer than two entries
                // before it or a token that does not parse as a number, makes the result 0.
                str.Clear();
                str.Add("0");
            }
            return Convert.ToDouble(str[0]);

        }



    }
}
