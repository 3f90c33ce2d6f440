namespace Microsoft.Tools.ETools.eScrumWeb
{
    public partial class _Default
    {
        protected global::TopMenu TopMenu1;
        protected global::Pager pgrTop;
        protected global::System.Web.UI.WebControls.GridView grdItems;
        protected global::Pager pgrBottom;
        protected global::ProductBacklogItemDetail pbiDetail;
    }
}
