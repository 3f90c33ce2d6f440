/// <summary>
/// Represents the possible button combinations the pager can display
/// </summary>
public enum PagerButtons {
    /// <summary>
    /// Corresponds to NextPrevious
    /// </summary>
    NextPrevious = 3,
    
    /// <summary>
    /// Corresponds to Numeric
    /// </summary>
    Numeric = 5,
    
    /// <summary>
    /// Corresponds to NextPreviousFirstLast
    /// </summary>
    NextPreviousFirstLast = 6,
    
    /// <summary>
    /// Corresponds to NumericFirstLast
    /// </summary>
    NumericFirstLast = 10,
    
    /// <summary>
    /// Corresponds to NumericNextPrevious
    /// </summary>
    NumericNextPrevious = 15,
    
    /// <summary>
    /// Corresponds to NumericNextPreviousFirstLast
    /// </summary>
    NumericNextPreviousFirstLast = 30,
}

public partial class Pager
{
    protected global::System.Web.UI.WebControls.Panel pnlPager;
}
