/*
 * Defines four public enumerations with explicit values starting at zero: two conditions, four
 * action targets, eight expression kinds and four comparison kinds. Fixed numbers keep stored or
 * cast integers meaning the same member.
 */
namespace RENBEMEX.Controls {
    using System;
    using System.Windows.Forms;
    using System.Runtime.CompilerServices;
    
    public enum Condition {
        
        And = 0,
        
        Or = 1,
    }
    
    public enum ActionType {
        
        Row = 0,
        
        Column = 1,
        
        Cell = 2,
        
        Grid = 3,
    }
    
    public enum ExpressionType {
        
        EqualTo = 0,
        
        MoreThan = 1,
        
        MoreThanAndEqualTo = 2,
        
        LessThan = 3,
        
        LessThanAndEqualTo = 4,
        
        Between = 5,
        
        Like = 6,
        
        Having = 7,
    }
    
    public enum ComparisionType {
        
        AlphaNumeric = 0,
        
        Numeric = 1,
        
        DateTime = 2,
        
        Object = 3,
    }
}
