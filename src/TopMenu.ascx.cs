using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

/// <summary>
/// ASP.Net Web Application TopMenu Control.
/// </summary>
public partial class TopMenu : System.Web.UI.UserControl
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Indicates the selected menu option with different style.
    /// </summary>
    /// <param name="SelectedOption"> Name of selecetd menu item.</param>
    public void SelectMenuOption(string SelectedOption)
    {
        ((HtmlAnchor)this.FindControl(SelectedOption)).Attributes.Add("class", "SelectedHeaderRow");
    }
}
