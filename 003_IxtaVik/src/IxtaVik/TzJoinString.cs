/*
 * Holds a table and two field expressions and renders them verbatim as a " LEFT JOIN table ON left
 * = right" SQL fragment with a leading space.
 */
namespace IxtaVik
{
    public class TzJoinString
    {
        public readonly string TableName;
        public readonly string LeftField;
        public readonly string RightField;

        public TzJoinString(string TableName, string LeftField, string RightField)
        {
            this.TableName = TableName;
            this.LeftField = LeftField;
            this.RightField = RightField;
        }

        public override string ToString()
        {
            return " LEFT JOIN " + TableName + " ON " + LeftField + " = " + RightField;
        }
    }
}
