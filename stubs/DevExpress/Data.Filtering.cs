// Stand-in for DevExpress.Data.Filtering, written from the project's call sites: criteria built
// from a property, a value and an operator, joined by And/Or. ToString() gives the criteria text
// ([field] Like 'ab%' Or ...) that a GridView's filter applies.
namespace DevExpress.Data.Filtering
{
    public enum BinaryOperatorType { Equal, NotEqual, Greater, GreaterOrEqual, Less, LessOrEqual, Like }

    public enum GroupOperatorType { And, Or }

    public abstract class CriteriaOperator
    {
    }

    public class BinaryOperator : CriteriaOperator
    {
        private static readonly string[] s_Signs = { "=", "<>", ">", ">=", "<", "<=", "Like" };
        private readonly string m_Property;
        private readonly object m_Value;
        private readonly BinaryOperatorType m_Type;

        public BinaryOperator(string propertyName, object value, BinaryOperatorType type)
        {
            m_Property = propertyName;
            m_Value = value;
            m_Type = type;
        }

        public override string ToString()
        {
            string value = m_Value is string || m_Value == null ? "'" + System.Convert.ToString(m_Value).Replace("'", "''") + "'" : System.Convert.ToString(m_Value, System.Globalization.CultureInfo.InvariantCulture);
            return "[" + m_Property.Replace("]", "]]") + "] " + s_Signs[(int)m_Type] + " " + value;
        }
    }

    public class GroupOperator : CriteriaOperator
    {
        private readonly GroupOperatorType m_Type;
        private readonly CriteriaOperator[] m_Operands;

        public GroupOperator(GroupOperatorType type, params CriteriaOperator[] operands)
        {
            m_Type = type;
            m_Operands = operands;
        }

        /// <summary>
        /// Here every non-null operand is wrapped in its own parentheses, so two comparisons read
        /// ([a] = 1) And ([b] = 2); DevExpress adds parentheses only where precedence needs them.
        /// </summary>
        public override string ToString()
        {
            System.Collections.Generic.List<string> parts = new System.Collections.Generic.List<string>();
            foreach (CriteriaOperator o in m_Operands)
                if (o != null) parts.Add("(" + o + ")");
            return string.Join(m_Type == GroupOperatorType.Or ? " Or " : " And ", parts.ToArray());
        }
    }
}
