#region

using System;

#endregion

/// <summary>
/// Represents an event after an item has been updated
/// </summary>
public sealed class SaveEventArgs : EventArgs
{
    /// <summary>
    /// Holds if the item was saved successfully
    /// </summary>
    private readonly bool webServiceResult;
    /// <summary>
    /// All fields are readonly and set only in the constructor, so a handler cannot change what the
    /// other subscribers of the same save event see.
    /// </summary>
    private readonly int productId;
    private readonly bool isNew;
    /// <summary>
    /// For a new item this stays the negative placeholder id passed in, not an id assigned by the
    /// save.
    /// </summary>
    private readonly int id;
    private readonly string title;
    private readonly string description;
    private readonly string goal;
    private readonly string source;
    private readonly int order;
    /// <summary>
    /// Baseline work is a double so it can hold fractional amounts of work; the other numeric
    /// values are whole numbers.
    /// </summary>
    private readonly double baselineWork;
    private readonly string status;
    private readonly int priority;
    private readonly string category;
    private readonly string owner;
    /// <summary>
    /// Constructor to create a SaveEventArgs
    /// </summary>
    /// <param name="productId">Id of the product, that is connected to the item</param>
    /// <param name="id">The items's Id</param>
    /// <param name="title">The item's title</param>
    /// <param name="description">The item's description</param>
    /// <param name="goal">The item's goal</param>
    /// <param name="source">The item's source</param>
    /// <param name="order">The item's order</param>
    /// <param name="baselineWork">The item's baseline work</param>
    /// <param name="status">The item's status</param>
    /// <param name="priority">The item's priority</param>
    /// <param name="category">The item's category</param>
    /// <param name="owner">The item's owner</param>
    /// <param name="webServiceResult">If the item was saved successfully</param>
    public SaveEventArgs(int productId,
    int id,
        string title,
        string description,
        string goal,
        string source,
        int order,
        double baselineWork,
        string status,
        int priority,
        string category,
        string owner,
        bool webServiceResult)
    {
        // Any negative id marks an item that has not been stored yet, so IsNew is true; zero and
        // positive ids count as existing items being updated.
        if (id < 0)
        {
            isNew = true;
        }
        else
        {
            isNew = false;
        }

        // Every value is copied as given, with no null or range checks, so string properties may
        // be null and Order, Priority and BaselineWork are unvalidated.
        this.productId = productId;
        this.id = id;
        this.title = title;
        this.description = description;
        this.goal = goal;
        this.source = source;
        this.order = order;
        this.baselineWork = baselineWork;
        this.status = status;
        this.priority = priority;
        this.category = category;
        this.owner = owner;
        // This flag is kept apart from IsNew: a new item can fail to save, and handlers should
        // check WebServiceResult before trusting Id or the other values.
        this.webServiceResult = webServiceResult;
    }

    /// <summary>
    /// Property to access if the result was saved successful and not exception occurred
    /// </summary>
    public bool WebServiceResult
    {
        // Reports only what the caller passed in; nothing in this class checks it against the
        // other values.
        get
        {
            return this.webServiceResult;
        }
    }

    /// <summary>
    /// Returns if the item is new or an update of an existing one
    /// </summary>
    public bool IsNew
    {
        get
        {
            return this.isNew;
        }
    }

    /// <summary>
    /// Retrieves the productId of this items
    /// </summary>
    public int ProductId
    {
        get
        {
            return this.productId;
        }
    }

    /// <summary>
    /// Retrieves the Id of this item
    /// </summary>
    public int Id
    {
        get
        {
            return this.id;
        }
    }

    /// <summary>
    /// Retrieved the title of this item
    /// </summary>
    public string Title
    {
        get
        {
            return this.title;
        }
    }

    /// <summary>
    /// Retrieves the description of this item
    /// </summary>
    public string Description
    {
        get
        {
            return this.description;
        }
    }

    /// <summary>
    /// Retrieves the goal of this item
    /// </summary>
    public string Goal
    {
        get
        {
            return this.goal;
        }
    }

    /// <summary>
    /// Retrieves the source of this item
    /// </summary>
    public string Source
    {
        get
        {
            return this.source;
        }
    }

    /// <summary>
    /// Retrieves the order of this item
    /// </summary>
    public int Order
    {
        get
        {
            return this.order;
        }
    }

    /// <summary>
    /// Retrieves the baseline work of this item
    /// </summary>
    public double BaselineWork
    {
        get
        {
            return this.baselineWork;
        }
    }

    /// <summary>
    /// Retrieves the status of this item
    /// </summary>
    public string Status
    {
        get
        {
            return this.status;
        }
    }

    /// <summary>
    /// Retrieves the priority of this item
    /// </summary>
    public int Priority
    {
        get
        {
            return this.priority;
        }
    }

    /// <summary>
    /// Retrieves the category of this item
    /// </summary>
    public string Category
    {
        get
        {
            return this.category;
        }
    }

    /// <summary>
    /// Retrieves the owner of this item
    /// </summary>
    public string Owner
    {
        get
        {
            return this.owner;
        }
    }
}

namespace Microsoft.Tools.ETools.eScrumWeb
{
    using System.Collections.Generic;
    using Microsoft.Tools.ETools.EScrum;

    /// <summary>
    /// Start page: the top menu, the items saved in this session in a paged grid, and the item form.
    /// </summary>
    public partial class _Default : System.Web.UI.Page
    {
        /// <summary>
        /// The items saved in this session.
        /// </summary>
        private List<SaveEventArgs> SavedItems
        {
            get
            {
                List<SaveEventArgs> items = (List<SaveEventArgs>)Session["Items"];
                if (items == null)
                {
                    items = new List<SaveEventArgs>();
                    Session["Items"] = items;
                }
                return items;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            TopMenu1.SelectMenuOption("Default");
            pgrTop.ControlToDataBoundControl = grdItems;

            pbiDetail.StatusCollection = new List<string>(new string[] { "Not Started", "In Progress", "Done" });
            pbiDetail.PriorityCollection = new List<string>(new string[] { "1", "2", "3" });
            List<User> owners = new List<User>();
            owners.Add(NewUser("ann", "Ann Smith"));
            owners.Add(NewUser("bob", "Bob Jones"));
            pbiDetail.OwnerCollection = owners;
            pbiDetail.CategoryCollection = new List<string>(new string[] { "Bug", "Feature" });
            pbiDetail.DefaultCategory = "Feature";

            // Each DataBind adds another "Unassigned", so the form is bound on the first request
            // only and keeps its lists in view state.
            if (!IsPostBack)
            {
                pbiDetail.DataBind();
                pbiDetail.Reset();
                BindItems();
            }
        }

        protected void Pager_PageIndexChanged(object sender, PageIndexChangedEventArgs e)
        {
            pgrTop.CurrentPageIndex = e.NewPageIndex;
            BindItems();
        }

        protected void Pager_PageSizeChanged(object sender, PageSizeChangedEventArgs e)
        {
            pgrTop.PageSize = e.NewPageSize;
            BindItems();
        }

        protected void pbiDetail_SaveClick(object sender, SaveEventArgs e)
        {
            SavedItems.Add(e);
            BindItems();
            pbiDetail.Reset();
        }

        /// <summary>
        /// Binds the saved items to the grid through the top pager and brings the bottom pager in step.
        /// </summary>
        private void BindItems()
        {
            pgrTop.DataSource = SavedItems;
            pgrTop.DataBind();
            pgrTop.Sync(pgrBottom);
        }

        private static User NewUser(string alias, string fullName)
        {
            User user = new User();
            user.Alias = alias;
            user.FullName = fullName;
            return user;
        }
    }
}
