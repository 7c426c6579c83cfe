namespace WELMERIO.Report.CodeEngine.Enums
{
    /// <summary>
    /// How a joined table is attached. The callers name each kind in several ways; names that
    /// mean the same join share one value.
    /// </summary>
    public enum JoinType
    {
        InnerJoin,
        INNER = InnerJoin,
        Inner = InnerJoin,

        /// <summary>
        /// Keeps the rows of the tables before it when the joined table has no match.
        /// </summary>
        LeftOuterJoin,
        LeftOuter = LeftOuterJoin,
        LeftJoin = LeftOuterJoin,
        LEFT = LeftOuterJoin,
        Left = LeftOuterJoin,
        LeftInnerJoin = LeftOuterJoin,
        AnyJoin = LeftOuterJoin,

        RightOuterJoin,
        RIGHT = RightOuterJoin,
    }

    /// <summary>
    /// The operator of a condition. Names that mean the same operator share one value.
    /// </summary>
    public enum Comparison
    {
        Equals,
        Equal = Equals,
        EqualTo = Equals,

        NotEquals,
        NotEqual = NotEquals,

        GreaterThan,
        Greater = GreaterThan,
        Greaterdatediv = GreaterThan,

        GreaterOrEquals,
        GreaterThanOrEqual = GreaterOrEquals,
        GreaterThanOrEquals = GreaterOrEquals,
        GreaterThanOrEqualTo = GreaterOrEquals,
        MoreThanEqualTo = GreaterOrEquals,
        Geq = GreaterOrEquals,

        LessThan,

        /// <summary>
        /// Up to and including the value: the stock queries use it for "on or before" a date.
        /// </summary>
        LessOrEquals,
        Lessdatediv = LessOrEquals,
        LessThanOrEquals = LessOrEquals,
        LessThanEqualTo = LessOrEquals,
        LessThanEqualsTo = LessOrEquals,
        SmallerThanOrEqual = LessOrEquals,
        SmallerThanOrEqualTo = LessOrEquals,
        Leq = LessOrEquals,

        In,
        InExpression = In,
        NotIn,

        IsNull,
    }

    /// <summary>
    /// How a further condition on the same field joins the first one.
    /// </summary>
    public enum LogicOperator
    {
        And,
        Or,
    }

    /// <summary>
    /// A condition added with And joins the other conditions of the query with AND.
    /// </summary>
    public enum ClauseAttachType
    {
        And,
    }

    public enum JoiningOperator
    {
        AND,
    }
}
