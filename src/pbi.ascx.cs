using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Microsoft.Tools.ETools.eScrumWeb;
using Microsoft.Tools.ETools.EScrum;

/// <summary>
/// ASP.Net Web Application PBI Control.
/// </summary>
[ToolboxData("<{0}:PBI runat=\"server\"></{0}:PBI>")]
[Description("ASP.Net Web Application PBI Control.")]
public partial class ProductBacklogItemDetail : System.Web.UI.UserControl
{
    /// <summary>
    /// Key object for this control's Events list; SaveClick handlers are stored and looked up under
    /// it rather than in a delegate field.
    /// </summary>
    static readonly object EventSave = new object();

    /// <summary>
    /// Delegate used for the "Save" event.
    /// </summary>
    public delegate void SaveEventHandler(object sender, SaveEventArgs e);

    /// <summary>
    /// Fires when the save button is clicked.
    /// </summary>
    [Category("Action")]
    [Browsable(true)]
    [Description("Fires when the save button is clicked.")]
    public event SaveEventHandler SaveClick
    {
        add
        {
            Events.AddHandler(EventSave, value);
        }
        remove
        {
            Events.RemoveHandler(EventSave, value);
        }
    }

    List<string> statuses;
    List<string> priorities;
    List<Microsoft.Tools.ETools.EScrum.User> owners;
    List<string> categories;

    /// <summary>
    /// The datasource of status Dropdown.
    /// </summary>
    [Description("The datasource of status Dropdown.")]
    [Browsable(true)]
    public List<string> StatusCollection
    {
        get
        {
            return statuses;
        }
        set
        {
            statuses = value;
        }
    }

    /// <summary>
    /// The datasource of priority Dropdown.
    /// </summary>
    [Browsable(true)]
    [Description("The datasource of priority Dropdown.")]
    public List<string> PriorityCollection
    {
        get
        {
            return priorities;
        }
        set
        {
            priorities = value;
        }
    }

    /// <summary>
    /// The datasource of owner Dropdown.
    /// </summary>
    [Description("The datasource of owner Dropdown.")]
    [Browsable(true)]
    public List<Microsoft.Tools.ETools.EScrum.User> OwnerCollection
    {
        get
        {
            return owners;
        }
        set
        {
            owners = value;
        }
    }

    /// <summary>
    /// The datasource of category Dropdown.
    /// </summary>
    [Description("The datasource of category Dropdown.")]
    [Browsable(true)]
    public List<string> CategoryCollection
    {
        get
        {
            return categories;
        }
        set
        {
            categories = value;
        }
    }

    /// <summary>
    /// The default of category Dropdown.
    /// </summary>
    [Browsable(true)]
    [Description("The default of category Dropdown.")]
    public string DefaultCategory
    {
        get
        {
            return defaultCategory;
        }
        set
        {
            defaultCategory = value;
        }
    }

    private string defaultCategory = string.Empty;

    /// <summary>
    /// Indicates if this is a new object.
    /// </summary>
    public bool IsNew
    {
        get
        {
            // An empty hidden ID marks an item not yet saved; Reset clears it, so a reset control
            // always reports IsNew as true.
            return this.txtID.Value == string.Empty;
        }
    }

    /// <summary>
    /// ID of Item.
    /// </summary>
    public string ItemID
    {
        get
        {
            return this.txtID.Value;
        }
        set
        {
            this.txtID.Value = value;
        }
    }

    /// <summary>
    /// ClientID of this control.
    /// </summary>
    public string PanelID
    {
        get
        {
            // Built from ClientID, so it changes with the naming container and must be read after
            // the control is placed in the page.
            return this.ClientID + "_pnlProductDetails";
        }
    }

    /// <summary>
    /// Clear all the items in this control.
    /// </summary>
    public void Reset()
    {
        lblPBIEditError.Text = string.Empty;
        // Any value other than "0" is sent to save handlers as true in the last argument of
        // SaveEventArgs, so Reset must put back exactly "0".
        hdnPBIWebServiceResult.Value = "0";
        txtProductID.Value = string.Empty;
        txtID.Value = string.Empty;
        txtOrder.Text = "0";
        txtTitle.Text = "Enter Title";
        txtDescription.Text = "Enter Description";
        txtBaseline.Text = "0.0";
        txtGoals.Text = string.Empty;
        txtSource.Text = string.Empty;
        // Category is only reselected when the default text exists in the list; otherwise the
        // current selection is kept.
        if (this.drpCategory.Items.FindByText(defaultCategory) != null)
        {
            if (this.drpCategory.SelectedItem != null)
            {
                // The old item is cleared first because a single-select DropDownList does not
                // accept two selected items when it renders.
                this.drpCategory.SelectedItem.Selected = false;
            }
            this.drpCategory.Items.FindByText(defaultCategory).Selected = true;
        }
    }

    /// <summary>
    /// Binds a data source to the  control and all its child controls.
    /// </summary>
    public override void DataBind()
    {
        //Data source for drpStatus
        if (statuses != null && statuses.Count > 0)
        {
            this.drpStatus.DataSource = statuses;
            this.drpStatus.DataBind();
        }

        //Data source for drpPriority
        if (priorities != null && priorities.Count > 0)
        {
            this.drpPriority.DataSource = priorities;
            this.drpPriority.DataBind();
        }

        //Data source for drpOwner
        if (owners != null && owners.Count > 0)
        {
            this.drpOwner.DataSource = owners;
            this.drpOwner.DataTextField = "Alias";
            this.drpOwner.DataValueField = "FullName";
            this.drpOwner.DataBind();
        }
        // Inserted after binding, so "Unassigned" is always at index 0, even when there are no
        // owners. Each call adds another copy.
        this.drpOwner.Items.Insert(0, "Unassigned");
        //Data source for drpCategory
        if (categories != null && categories.Count > 0)
        {
            this.drpCategory.DataSource = categories;
            this.drpCategory.DataBind();
            // If the default category is not among the bound items, the list keeps its first item
            // selected.
            if (this.drpCategory.Items.FindByText(defaultCategory) != null)
            {
                this.drpCategory.Items.FindByText(defaultCategory).Selected = true;
            }
        }
    }

    /// <summary>
    /// OnSave event.
    /// </summary>
    /// <param name="sender">Reference to the object that raised the event.</param>
    /// <param name="e">Event arguments provided by the PBI.</param>
    protected virtual void OnSave(object sender, SaveEventArgs e)
    {
        // Reads the delegate stored under EventSave; it is null when no handler has subscribed.
        SaveEventHandler handler = (SaveEventHandler)Events[EventSave];

        if (handler != null)
            handler(this, e);
    }

    /// <summary>
    /// Save button clicked event.
    /// </summary>
    /// <param name="sender">Save button</param>
    /// <param name="e">Event arguments</param>
    protected void btnSavePBI_Click(object sender, EventArgs e)
    {
        // Empty product and item IDs become -1. Order, estimate and priority go through int.Parse
        // and double.Parse, so blank or non-numeric text throws here before any handler runs.
        SaveEventArgs args = new SaveEventArgs(
            this.txtProductID.Value == string.Empty ? -1 : int.Parse(this.txtProductID.Value),
            this.txtID.Value == string.Empty ? -1 : int.Parse(this.txtID.Value),
            this.txtTitle.Text, this.txtDescription.Text, this.txtGoals.Text, this.txtSource.Text,
            int.Parse(this.txtOrder.Text), double.Parse(this.txtBaseline.Text),
            this.drpStatus.SelectedValue, int.Parse(this.drpPriority.SelectedValue),
            this.drpCategory.SelectedValue, this.drpOwner.SelectedValue,
            this.hdnPBIWebServiceResult.Value != "0");

        // Handlers always get this control as the sender, whatever sender is passed in.
        OnSave(this, args);
    }
}
