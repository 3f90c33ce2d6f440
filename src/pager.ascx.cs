/*
 * Pages a data source for one Repeater or BaseDataBoundControl and renders the paging UI for it:
 * an items-per-page dropdown and First/Prev/numbered/Next/Last links. Every setting, including the
 * current page, the page size and the counts computed at bind time, lives in ViewState, and the
 * whole ViewState is saved as control state. The caller sets DataSource and one target control,
 * then calls DataBind, which sizes and clamps the PagedDataSource and binds the target to it.
 * OnPreRender builds HTML whose links and dropdown call __doPostBack with this control's UniqueID.
 * RaisePostBackEvent turns that postback into a PageSizeChanged or PageIndexChanged event for the
 * page to handle and rebind.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

/// <summary>
/// ASP.Net Web Application Paging Control.
/// </summary>
[ParseChildren(false)]
[PersistChildren(false)]
[ToolboxData("<{0}:Pager runat=\"server\"></{0}:Pager>")]
[Description("ASP.Net Web Application Paging Control.")]
public partial class Pager : UserControl, IPostBackEventHandler
{
    /// <summary>
    /// Prefix od PageSizeSetting "_#" option id.
    /// </summary>
    private const string PageSizeSettingPrefix = "PageSizeSetting";
    /// <summary>
    /// format of the DropDownList.
    /// </summary>
    private const string DropDownListFormat = "<select class='{0}' onchange=\"javascript:__doPostBack('{1}',this.value)\">{2}</select>";
    /// <summary>
    /// format of the Option.
    /// </summary>
    private const string OptionFormat = "<option value=\"{1}\" {2}>{0}</option>";
    /// <summary>
    /// format of the LinkButton.
    /// </summary>
    private const string LinkButtonFormat = "<a class='{0}' href=\"javascript:__doPostBack('{1}','{2}')\">{3}</a>";
    /// <summary>
    /// PagerIndex Item Padding-right property default value
    /// </summary>
    private const string defaultPageIndexPaddingRight = "3px";

    /// <summary>
    /// Holds the DataSource and does the slicing, but it is not persisted, so DataSource and
    /// PageSize must be applied again on every request before DataBind.
    /// </summary>
    private PagedDataSource pagedDataSource;
    /// <summary>
    /// Target used only when ControlToRepeater is null; DataBind checks the repeater first.
    /// </summary>
    private BaseDataBoundControl baseDataBoundControl;
    private Repeater repeater;

    /// <summary>
    /// the constructor
    /// </summary>
    public Pager()
    {
        // The paging engine is created once per control instance, so DataSource can be assigned
        // before DataBind runs.
        pagedDataSource = new PagedDataSource();
        pagedDataSource.AllowPaging = true;
        EnableViewState = true;
    }

    #region Events

    /// <summary>
    /// Event IDs
    /// </summary>
    private static readonly object EventPageIndexChanged = new object();
    /// <summary>
    /// Static keys into the control's Events list, so handlers are stored per instance but under
    /// one shared key per event.
    /// </summary>
    private static readonly object EventPageSizeChanged = new object();

    /// <summary>
    /// Delegates with the event.
    /// </summary>
    [Description("Fires when the current page index of the Pager has changed.")]
    [Browsable(true)]
    [Category("Action")]
    public event PageIndexChangedEventHandler PageIndexChanged
    {
        // Handlers go into the Events list rather than a delegate field; OnPageIndexChanged reads
        // them back by the same key.
        add { Events.AddHandler(EventPageIndexChanged, value); }
        remove { Events.RemoveHandler(EventPageIndexChanged, value); }
    }

    /// <summary>
    /// Delegates with the event.
    /// </summary>
    [Description("Fires when the current page size of the Pager has changed.")]
    [Browsable(true)]
    [Category("Action")]
    public event PageSizeChangedEventHandler PageSizeChanged
    {
        // Stored under EventPageSizeChanged and fired from OnPageSizeChanged when a dropdown value
        // comes back.
        add { Events.AddHandler(EventPageSizeChanged, value); }
        remove { Events.RemoveHandler(EventPageSizeChanged, value); }
    }
    #endregion

    #region IPager Members
    /// <summary>
    /// Required if IDataSource is ""
    /// [Binding]
    /// The control of an IDataSource that will be used as the data source.
    /// </summary>
    [Browsable(true)]
    [Description("The control of an IDataSource that will be used as the data source.")]
    public virtual System.Collections.IEnumerable DataSource
    {
        get
        {
            // Passes straight through to the PagedDataSource, so the value is never written to
            // ViewState and is gone on the next request.
            return pagedDataSource.DataSource;
        }
        set
        {
            // Must be set before DataBind; a null value makes DataBind bind the target control to
            // null.
            pagedDataSource.DataSource = value;
        }
    }

    /// <summary>
    /// The reference of DataBoundControl that use Pager.
    /// </summary>
    public BaseDataBoundControl ControlToDataBoundControl
    {
        get
        {
            return baseDataBoundControl;
        }
        set
        {
            // Plain field, not persisted; the page must set it on every request before DataBind or
            // DataBind throws.
            baseDataBoundControl = value;
        }
    }

    /// <summary>
    /// The reference of Repeater that use Pager.
    /// </summary>
    public Repeater ControlToRepeater
    {
        get
        {
            return repeater;
        }
        set
        {
            // Takes priority over ControlToDataBoundControl when both are set.
            repeater = value;
        }
    }

    /// <summary>
    /// Whether the paging feature is enabled.
    /// </summary>
    [DefaultValue(true)]
    [Browsable(true)]
    [Description("Whether the paging feature is enabled.")]
    public bool AllowPaging
    {
        get
        {
            // DataBind overwrites this from PageSize on each bind, so setting it directly has
            // effect only until the next bind.
            object o = ViewState["AllowPaging"];
            if (o == null)
                return true;

            return (bool)o;
        }
        set
        {
            ViewState["AllowPaging"] = value;
        }
    }

    /// <summary>
    /// The CSS class for the paging dropdown.
    /// </summary>
    [DefaultValue("eScrumDropDown")]
    [Browsable(true)]
    [Description("The CSS class for the paging dropdown.")]
    public string DropdownCssClass
    {
        get
        {
            object o = ViewState["DropdownCssClass"];
            if (o == null)
                return "eScrumDropDown";

            return (string)o;
        }
        set
        {
            ViewState["DropdownCssClass"] = value;
        }
    }

    /// <summary>
    /// [Binding]
    /// The number of current page index.
    /// </summary>
    [DefaultValue(1)]
    [Browsable(true)]
    [Description("The number of current page index.")]
    public int CurrentPageIndex
    {
        // One-based in this control; DataBind converts it to the zero-based index that
        // PagedDataSource uses.
        get
        {
            object o = ViewState["CurrentPageIndex"];
            if (o == null)
                return 1;

            // The stored value is clamped only by DataBind, so a page set by an event handler can
            // be out of range until the rebind.
            return (int)o;
        }
        set
        {
            ViewState["CurrentPageIndex"] = value;
        }
    }

    /// <summary>
    /// The number of rows from the data source to display per page.
    /// </summary>
    [Browsable(true)]
    [Description("The number of rows from the data source to display per page.")]
    public string PageSize
    {
        // Kept as a string so the "All" option can be stored; DataBind parses it as a number for
        // any other value.
        get
        {
            object o = ViewState["PageSize"];
            if (o == null)
            {
                // Falls back to the first configured option, for example "10" with the default
                // option list.
                return PageSizeSettingOptions[0];
            }
            return (string)o;
        }
        set
        {
            ViewState["PageSize"] = value;
        }
    }

    /// <summary>
    /// The total number of pages after binding.
    /// </summary>
    public int PageCount
    {
        // Read-only; DataBind writes it from PagedDataSource.PageCount, and it reads 0 before any
        // bind or when empty data is hidden.
        get
        {
            object o = ViewState["PageCount"];
            if (o == null)
                return 0;

            return (int)o;
        }
    }

    /// <summary>
    /// Page Index Group ID of the current Page Index.
    /// </summary>
    public int PageIndexGroupID
    {
        get
        {
            int id = 0;
            // A PageButtonCount of zero or less leaves the group at 0, which makes
            // GetCurrentPageIndexArray return no page numbers.
            if (PageButtonCount > 0)
            {
                // For example, page 7 with 5 buttons gives ceil(7/5) = 2, the group covering pages
                // 6 to 10.
                id = GetPageIndexGroupID(CurrentPageIndex, PageButtonCount);
            }
            return id;
        }
    }

    /// <summary>
    /// The text to be used on the first page button.
    /// </summary>
    [Category("PagerIndexStyle")]
    [Browsable(true)]
    [DefaultValue("First")]
    [Description("The text to be used on the first page button.")]
    public string FirstPageText
    {
        get
        {
            object o = ViewState["FirstPageText"];
            if (o == null)
                return "First";

            return (string)o;
        }
        set
        {
            ViewState["FirstPageText"] = value;
        }
    }

    /// <summary>
    /// The text to be used on the last page button.
    /// </summary>
    [Category("PagerIndexStyle")]
    [Browsable(true)]
    [DefaultValue("Last")]
    [Description("The text to be used on the last page button.")]
    public string LastPageText
    {
        get
        {
            object o = ViewState["LastPageText"];
            if (o == null)
                return "Last";

            return (string)o;
        }
        set
        {
            ViewState["LastPageText"] = value;
        }
    }

    /// <summary>
    /// The text to be used on the previous page button.
    /// </summary>
    [Category("PagerIndexStyle")]
    [Browsable(true)]
    [DefaultValue("Prev")]
    [Description("The text to be used on the previous page button.")]
    public string PreviousPageText
    {
        get
        {
            object o = ViewState["PreviousPageText"];
            if (o == null)
                return "Prev";

            return (string)o;
        }
        set
        {
            ViewState["PreviousPageText"] = value;
        }
    }

    /// <summary>
    /// The text to be used on the next page button.
    /// </summary>
    [Category("PagerIndexStyle")]
    [Browsable(true)]
    [DefaultValue("Next")]
    [Description("The text to be used on the next page button.")]
    public string NextPageText
    {
        get
        {
            object o = ViewState["NextPageText"];
            if (o == null)
                return "Next";

            return (string)o;
        }
        set
        {
            ViewState["NextPageText"] = value;
        }
    }

    /// <summary>
    /// Number of pages to show in the paging UI.
    /// </summary>
    [Category("PagerIndexStyle")]
    [Browsable(true)]
    [DefaultValue("5")]
    [Description("Number of pages to show in the paging UI.")]
    public int PageButtonCount
    {
        get
        {
            object o = ViewState["PageButtonCount"];
            if (o == null)
                return 5;

            return (int)o;
        }
        set
        {
            ViewState["PageButtonCount"] = value;
        }
    }

    /// <summary>
    /// Options of page size to show in the paging UI.
    /// </summary>
    [Category("PagerIndexStyle")]
    [Browsable(true)]
    [DefaultValue(new string[]{"10","25","50","All"})]
    [Description("Options of page size to show in the paging UI.")]
    public string[] PageSizeSettingOptions
    {
        // Changing one entry of the returned default array does not persist anything; only
        // assigning a whole array stores it in ViewState.
        get
        {
            object o = ViewState["PageSizeSettingOptions"];

            if (o == null)
                return new string[] { "10","25","50","All" };

            return (string[])o;
        }
        set
        {
            ViewState["PageSizeSettingOptions"] = value;
        }
    }

    /// <summary>
    /// Name of options of page size to show in the paging UI.
    /// </summary>
    [Category("PagerSizeStyle")]
    [Browsable(true)]
    [DefaultValue("Items Per Page ")]
    [Description("Name of options of page size to show in the paging UI.")]
    public string PageSizeSettingName
    {
        get
        {
            object o = ViewState["PageSizeSettingName"];
            if (o == null)
                return "Items Per Page ";

            return (string)o;
        }
        set
        {
            ViewState["PageSizeSettingName"] = value;
        }
    }

   /// <summary>
   /// Style Sheet class of Pager Size party of this control.
   /// </summary>
    [Category("PagerIndexStyle")]
    [Browsable(true)]
    [DefaultValue("PageSizeGroup")]
    [Description("Style Sheet class of Pager Size party of this control.")]
    public string PageSizeGroupCssClass
    {
        get
        {
            object o = ViewState["PageSizeGroupCssClass"];
            if (o == null)
                return "PageSizeGroup";

            return (string)o;
        }
        set
        {
            ViewState["PageSizeGroupCssClass"] = value;
        }
    }

    /// <summary>
    /// Style Sheet class of Pager Index party of this control.
    /// </summary>
    [Category("PagerIndexStyle")]
    [Browsable(true)]
    [DefaultValue("PagerIndex")]
    [Description("Style Sheet class of Pager Index party of this control.")]
    public string PageIndexCssClass
    {
        get
        {
            object o = ViewState["PageIndexCssClass"];
            if (o == null)
                return "PagerIndex";

            return (string)o;
        }
        set
        {
            ViewState["PageIndexCssClass"] = value;
        }
    }

    /// <summary>
    /// Style Sheet class of current Pager Index of this control.
    /// </summary>
    [Category("PagerIndexStyle")]
    [Browsable(true)]
    [DefaultValue("CurrentPagerIndex")]
    [Description("Style Sheet class of current Pager Index of this control.")]
    public string CurrentPageIndexCssClass
    {
        get
        {
            object o = ViewState["CurrentPageIndexCssClass"];
            if (o == null)
                return "CurrentPagerIndex";

            return (string)o;
        }
        set
        {
            ViewState["CurrentPageIndexCssClass"] = value;
        }
    }

    /// <summary>
    /// Width of Style Sheet of this control.
    /// </summary>
    [Browsable(true)]
    [Category("PagerStyle")]
    [Description("Width of Style Sheet of this control.")]
    public string Width
    {
        get
        {
            object o = ViewState["Width"];
            if (o == null)
                return null;

            return (string)o;
        }
        set
        {
            ViewState["Width"] = value;
        }
    }

    /// <summary>
    /// Height of Style Sheet of this control.
    /// </summary>
    [Browsable(true)]
    [Category("PagerStyle")]
    [Description("Height of Style Sheet of this control.")]
    public string Height
    {
        get
        {
            object o = ViewState["Height"];
            if (o == null)
                return null;

            return (string)o;
        }
        set
        {
            ViewState["Height"] = value;
        }
    }

    /// <summary>
    /// Style Sheet class of this control.
    /// </summary>
    [DefaultValue("Pager")]
    [Browsable(true)]
    [Category("PagerStyle")]
    [Description("Style Sheet class of this control.")]
    public string CssClass
    {
        get
        {
            object o = ViewState["CssClass"];
            if (o == null)
                return "Pager";

            return (string)o;
        }
        set
        {
            ViewState["CssClass"] = value;
        }
    }

    /// <summary>
    /// Whether show page size options.
    /// </summary>
    [DefaultValue(true)]
    [Browsable(true)]
    [Description("Whether show page size options.")]
    public bool ShowPageSizeOption
    {
        get
        {
            object o = ViewState["ShowPageSizeOption"];
            if (o == null)
                return true;

            return (bool)o;
        }
        set
        {
            ViewState["ShowPageSizeOption"] = value;
        }
    }

    /// <summary>
    /// The type of paging UI to use.
    /// </summary>
    [Browsable(true)]
    [DefaultValue(PagerButtons.NumericNextPrevious)]
    [Description("The type of paging UI to use.")]
    public PagerButtons Mode
    {
        get
        {
            object o = ViewState["Mode"];
            if (o == null)
                return PagerButtons.NumericNextPrevious;

            return (PagerButtons)o;
        }
        set
        {
            ViewState["Mode"] = value;
        }
    }

    /// <summary>
    /// Whether show Pager and DataBoundControl when the count of items of DataSource is 0.
    /// </summary>
    [DefaultValue(true)]
    [Browsable(true)]
    [Description("Whether show Pager and DataBoundControl when the count of items of DataSource is 0.")]
    public bool ShowControlWithZeroItems
    {
        get
        {
            object o = ViewState["ShowControlWithZeroItems"];
            if (o == null)
                return true;

            return (bool)o;
        }
        set
        {
            ViewState["ShowControlWithZeroItems"] = value;
        }
    }
    #endregion

    #region Overrides
    protected override void OnInit(EventArgs e)
    {
        // Registration makes the page call SaveControlState and LoadControlState, which carry all
        // of ViewState, so the settings survive even when view state is disabled.
        Page.RegisterRequiresControlState(this);
        base.OnInit(e);
    }

    protected override void OnPreRender(EventArgs e)
    {
        // The links and the size list call __doPostBack, so the page must render that script.
        Page.ClientScript.GetPostBackEventReference(this, string.Empty);

        // The table is rebuilt on every request because it is added to pnlPager dynamically and is
        // not restored from state.
        System.Web.UI.WebControls.Table tbl = new System.Web.UI.WebControls.Table();
        tbl.Style.Add(HtmlTextWriterStyle.Width, "100%");

        pnlPager.Controls.Add(tbl);

        TableRow row = new TableRow();
        tbl.Rows.Add(row);

        //Create 1st TableCell -> For Progress
        TableCell cell = new TableCell();
        // This first cell is added but left empty.
        row.Cells.Add(cell);

        //Create 2nd TableCell -> For Pager
        if (PageCount > 0)
        {
            // The pager appears only when there are more items than the first page-size option;
            // with options starting at "10", 10 items show nothing and 11 show the pager.
            if (Convert.ToInt32(ViewState["DataSourceCount"]) > Convert.ToInt32(PageSizeSettingOptions[0]))
            {
                // Width and Height are applied to the panel only when the pager is actually shown.
                if (Width != null)
                    pnlPager.Attributes.CssStyle.Add(HtmlTextWriterStyle.Width, Width);
                if (Height != null)
                    pnlPager.Attributes.CssStyle.Add(HtmlTextWriterStyle.Height, Height);

                TableCell cell2 = new TableCell();
                cell2.Attributes.Add(HtmlTextWriterAttribute.Class.ToString(), CssClass);

                // The dropdown can show even when there is just one page, but page links need at
                // least two pages.
                if (ShowPageSizeOption)
                    WritePageSizeSettingOption(cell2);

                if (PageCount > 1)
                    WritePageIndex(cell2);

                row.Cells.Add(cell2);
            }
        }
        base.OnPreRender(e);
    }

    public override void DataBind()
    {
        // At least one target control must be set, or DataBind throws.
        if (baseDataBoundControl != null || repeater != null)
        {
            // Any size that starts with "all" in any case, such as "All", turns paging off so the
            // whole source is bound on one page.
            if (PageSize.ToLower().StartsWith("all"))
            {
                AllowPaging = false;
            }
            else
            {
                AllowPaging = true;
                // Throws a FormatException if PageSize is neither an "all" value nor an integer.
                pagedDataSource.PageSize = Convert.ToInt32(PageSize);
            }

            pagedDataSource.AllowPaging = AllowPaging;
            // Page and item counts are stored so OnPreRender, PageCount and later postbacks can
            // use them without the data source.
            ViewState["PageCount"] = pagedDataSource.PageCount;
            ViewState["DataSourceCount"] = pagedDataSource.DataSourceCount;

            // Clamps the one-based page into range; for example, page 9 with 4 pages becomes 4 and
            // page 0 becomes 1.
            if (CurrentPageIndex < 1)
                CurrentPageIndex = 1;
            else if (CurrentPageIndex > PageCount)
                CurrentPageIndex = PageCount;
            // For example, page 3 becomes index 2 in the PagedDataSource.
            pagedDataSource.CurrentPageIndex = CurrentPageIndex - 1;

            // Writes back the index as one-based, keeping ViewState in step with what
            // PagedDataSource will actually show.
            ViewState["CurrentPageIndex"] = pagedDataSource.CurrentPageIndex + 1;

            if (DataSource != null)
            {
                // With ShowControlWithZeroItems false and an empty source, the target is unbound
                // and PageCount is forced to 0 so OnPreRender draws no pager cell.
                if (!ShowControlWithZeroItems && pagedDataSource.DataSourceCount == 0)
                {
                    //set DataSource of DataBindControl null when there are no items
                    if (repeater != null)
                    {
                        repeater.DataSource = null;
                    }
                    else
                    {
                        baseDataBoundControl.DataSource = null;
                    }
                    ViewState["PageCount"] = 0;//set the PageCount 0 to hide the Pager control
                }
                else
                {
                    if (repeater != null)
                    {
                        // The target binds to the PagedDataSource, not the raw source, so it
                        // receives only the rows of the current page.
                        repeater.DataSource = pagedDataSource;
                    }
                    else
                    {
                        baseDataBoundControl.DataSource = pagedDataSource;
                    }
                }
            }
            else
            {
                if (repeater != null)
                {
                    repeater.DataSource = null;
                }
                else
                {
                    baseDataBoundControl.DataSource = null;
                }
            }

            //databind
            if (repeater != null)
            {
                // The target is bound here, so the caller needs to call only this method and not
                // the target's own DataBind.
                repeater.DataBind();
            }
            else
            {
                baseDataBoundControl.DataBind();
            }
        }
        else
        {
            throw new ArgumentNullException("There must is one valid object between ControlToDataBoundControl and ControlToRepeater.");
        }
    }

    /// <summary>
    /// Syncronize other pager.
    /// </summary>
    /// <param name="pager">Pager to be copy </param>
    public void Sync(Pager pager)
    {
        // Clears the other pager first, so keys it had that this one lacks are removed and both
        // end up with the same settings, page index and counts.
        pager.ViewState.Clear();
        foreach(string s in ViewState.Keys)
        {
            pager.ViewState.Add(s,ViewState[s]);
        }
    }

    /// <summary>
    /// SaveControlState to be override.
    /// </summary>
    /// <returns></returns>
    protected override object SaveControlState()
    {
        // Marking every entry dirty makes SaveViewState emit all values, not just those changed
        // since tracking began, so control state carries the full state.
        ViewState.SetDirty(true);
        return ((IStateManager)ViewState).SaveViewState();
    }

    /// <summary>
    /// LoadControlState to be override.
    /// </summary>
    /// <param name="savedState"></param>
    protected override void LoadControlState(object savedState)
    {
        // A null savedState leaves all properties at their defaults.
        if (savedState != null)
        {
            ((IStateManager)ViewState).LoadViewState(savedState);
        }
    }

    #region private

    private void WritePageSizeSettingOption(TableCell cell)
    {
        Label lbl = new Label();//make page size setting for option list

        string option = string.Empty;
        // The option text is the raw size, for example "25", while its value is prefixed as
        // "PageSizeSetting25" so RaisePostBackEvent can tell a size change from a page number.
        foreach (string o in PageSizeSettingOptions)
        {
            string selected = string.Empty;
            // Selection is an exact string match, so a stored PageSize of "all" would not select
            // an option written as "All".
            if (o == PageSize)
                selected = "selected";
            option += string.Format(OptionFormat, o, PageSizeSettingPrefix+o, selected);
        }

        // The onchange script posts back to UniqueID with the chosen option value as the event
        // argument.
        string dropdown = string.Format(DropDownListFormat, DropdownCssClass, UniqueID, option);
        lbl.Text = PageSizeSettingName + dropdown;
        lbl.Attributes.Add(HtmlTextWriterAttribute.Class.ToString(), PageSizeGroupCssClass);

        cell.Controls.Add(lbl);
    }

    private void WritePageIndex(TableCell cell)
    {
        Label lbl = new Label(); //make pageIndex buttons for pager

        // Each part of the UI is chosen by whether the Mode value divides by 2 (First and Last), 3
        // (Prev and Next) or 5 (page numbers); for example, a value of 15 gives Prev, numbers and
        // Next but no First or Last.
        if (Convert.ToInt32(Mode) % 2 == 0)
            WriteFirst(lbl);

        if (Convert.ToInt32(Mode) % 3 == 0)
            WritePrev(lbl);

        if (Convert.ToInt32(Mode) % 5 == 0)
        {
            // Only the page numbers in the current page's group are written, not every page.
            foreach (int i in GetCurrentPageIndexArray())
            {
                WritePageIndex(lbl, i);
            }
        }

        if (Convert.ToInt32(Mode) % 3 == 0)
            WriteNext(lbl);

        if (Convert.ToInt32(Mode) % 2 == 0)
            WriteLast(lbl);

        cell.Controls.Add(lbl);
    }

    private int[] GetCurrentPageIndexArray()
    {
        System.Collections.ArrayList list = new System.Collections.ArrayList();
        // Keeps the pages i where (group - 1) * PageButtonCount < i <= group * PageButtonCount;
        // with 5 buttons, group 2 and 8 pages this yields 6, 7 and 8.
        for (int i = 1; i <= PageCount; i++)
        {
            if (((PageIndexGroupID - 1) * PageButtonCount) < i && i <= PageIndexGroupID * PageButtonCount)
            {
                list.Add(i);
            }
        }

        // Turns the ArrayList of boxed integers into a typed array for the caller's loop.
        int[] arr = new int[list.Count];
        for (int i = 0; i <= list.Count - 1; i++)
        {
            arr[i] = Convert.ToInt32(list[i]);
        }
        return arr;
    }

    private void WriteFirst(Label lbl)
    {
        WritePageLinkButton(lbl, 1, FirstPageText);
    }

    private void WritePrev(Label lbl)
    {
        // On page 1 this asks for page 0, which WritePageLinkButton clamps to 1, the current page,
        // so Prev renders as plain text.
        WritePageLinkButton(lbl, CurrentPageIndex - 1, PreviousPageText);
    }

    private void WriteNext(Label lbl)
    {
        // On the last page this asks for PageCount + 1, which is clamped back to PageCount and
        // renders as plain text.
        WritePageLinkButton(lbl, CurrentPageIndex + 1, NextPageText);
    }

    private void WriteLast(Label lbl)
    {
        WritePageLinkButton(lbl, PageCount, LastPageText);
    }

    private void WritePageIndex(Label lbl, int pageIndex)
    {
        WritePageLinkButton(lbl, pageIndex, pageIndex.ToString());
    }

    private void WritePageLinkButton(Label lbl, int pageIndex, string text)
    {
        // Clamps targets into 1..PageCount so Prev, Next and the other links never post back an
        // index outside the pages.
        if (pageIndex < 1)
            pageIndex = 1;
        else if (pageIndex > PageCount)
            pageIndex = PageCount;

        Label lbl2 = new Label();//for pageindex

        // The current page is written as plain text with the current-page CSS class instead of a
        // link, so clicking it cannot post back.
        if (CurrentPageIndex == pageIndex)
        {
            lbl2.Text = text;
            lbl2.Attributes.Add(HtmlTextWriterAttribute.Class.ToString(), CurrentPageIndexCssClass);
        }
        else
        {
            // The link posts back to UniqueID with the page number as the argument, for example
            // "3", which RaisePostBackEvent parses as an int.
            lbl2.Text = string.Format(LinkButtonFormat, PageIndexCssClass, this.UniqueID, pageIndex.ToString(), text);
        }

        // Every item, linked or not, gets the same right padding to space the buttons.
        lbl2.Attributes.CssStyle.Add(HtmlTextWriterStyle.PaddingRight, defaultPageIndexPaddingRight);

        lbl.Controls.Add(lbl2);
    }

    private int GetPageIndexGroupID(int pageIndexID, int pageButtonCount)
    {
        // Rounds up so pages 1 to 5 with 5 buttons form group 1 and page 6 starts group 2; the
        // cast to double avoids integer division.
        return (int)Math.Ceiling((double)pageIndexID / pageButtonCount);
    }
    #endregion

    #endregion

    #region IPostBackEventHandler Members

    /// <summary>
    /// The pager changes no state itself; the handlers must set CurrentPageIndex or PageSize and
    /// call DataBind again for the new page to show.
    /// </summary>
    public void RaisePostBackEvent(string args)
    {
        // A null argument is treated as empty, which raises no event.
        if (args == null)
        {
            args = string.Empty;
        }

        // A dropdown value of "PageSizeSetting50" becomes "50" once the prefix is removed and is
        // passed on unparsed, so "All" stays a string.
        if (args.StartsWith(PageSizeSettingPrefix))
        {
            args = args.Replace(PageSizeSettingPrefix, string.Empty);
            OnPageSizeChanged(this, new PageSizeChangedEventArgs(args));
        }
        else if (args != string.Empty)
        {
            // Any other non-empty argument is read as a page number; a non-numeric value throws a
            // FormatException here.
            OnPageIndexChanged(this, new PageIndexChangedEventArgs(Convert.ToInt32(args)));
        }
    }

    #region Event Handlers

    protected virtual void OnPageIndexChanged(object sender, PageIndexChangedEventArgs e)
    {
        // Reads the handlers stored by the PageIndexChanged accessors; with no subscribers nothing
        // happens.
        PageIndexChangedEventHandler handler = (PageIndexChangedEventHandler)Events[EventPageIndexChanged];
        if (handler != null)
            handler(this, e);
    }

    protected virtual void OnPageSizeChanged(object sender, PageSizeChangedEventArgs e)
    {
        // Same lookup as OnPageIndexChanged, using the page-size key.
        PageSizeChangedEventHandler handler = (PageSizeChangedEventHandler)Events[EventPageSizeChanged];
        if (handler != null)
            handler(this, e);
    }

    #endregion

    #endregion
}

/// <summary>
/// Carries the one-based page number a clicked link asked for, already clamped to 1..PageCount when
/// the link was rendered.
/// </summary>
public sealed class PageIndexChangedEventArgs : EventArgs
{
    /// <summary>
    /// Fixed at construction, so handlers get a read-only value.
    /// </summary>
    private readonly int newPageIndex;

    public PageIndexChangedEventArgs(int newPageIndex)
    {
        this.newPageIndex = newPageIndex;
    }

    public int NewPageIndex
    {
        get
        {
            return newPageIndex;
        }
    }
}

/// <summary>
/// Carries the chosen page size as text, either a number such as "25" or an option like "All", for
/// the handler to store in PageSize.
/// </summary>
public sealed class PageSizeChangedEventArgs : EventArgs
{
    /// <summary>
    /// Kept as a string because "All" is a valid size that is not a number.
    /// </summary>
    private readonly string newPageSize;

    public PageSizeChangedEventArgs(string newPageSize)
    {
        this.newPageSize = newPageSize;
    }

    public string NewPageSize
    {
        get
        {
            return newPageSize;
        }
    }
}
