public partial class ProductBacklogItemDetail
{
    protected global::System.Web.UI.WebControls.Label lblPBIEditError;
    protected global::System.Web.UI.WebControls.HiddenField hdnPBIWebServiceResult;
    protected global::System.Web.UI.WebControls.HiddenField txtProductID;
    protected global::System.Web.UI.WebControls.HiddenField txtID;
    protected global::System.Web.UI.WebControls.TextBox txtTitle;
    protected global::System.Web.UI.WebControls.TextBox txtDescription;
    protected global::System.Web.UI.WebControls.TextBox txtGoals;
    protected global::System.Web.UI.WebControls.TextBox txtSource;
    protected global::System.Web.UI.WebControls.TextBox txtOrder;
    protected global::System.Web.UI.WebControls.TextBox txtBaseline;
    protected global::System.Web.UI.WebControls.DropDownList drpStatus;
    protected global::System.Web.UI.WebControls.DropDownList drpPriority;
    protected global::System.Web.UI.WebControls.DropDownList drpCategory;
    protected global::System.Web.UI.WebControls.DropDownList drpOwner;
}
