/*
 * Comparison operators, logical joiners and LIKE placeholder choices as enums; each Operator
 * member keeps its SQL-style symbol, such as "<>" or "LIKE", in a Description attribute.
 */
using System;
using System.ComponentModel;

namespace PrinoVex.Archiving.Engine    
{
    #region Enum's   

    public enum Operator
    {
        [Description("=")]
        EQUALTO,
        [Description("LIKE")]
        LIKE,
        [Description(">")]
        GREATERTHAN,
        [Description("<")]
        LESSTHAN,
        [Description("<>")]
        NOTEQUALTO,
        [Description(">=")]
        GREATERTHANEQUALTO,
        [Description("<=")]
        LESSTHANEQUALTO,
    }

    public enum Logical_Operator
    {
        AND, OR
    }
    public enum Like_Placeholder
    {
        NONE, START, END, BOTH
    }
    #endregion
}
