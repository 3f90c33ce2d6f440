/*
 * Exercises the Pager alone, with no web server. A list of ints is bound and a Repeater shows the
 * current page, post-back arguments are fed in directly, and one pager's state is copied onto
 * another.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using Xunit;

/// <summary>
/// The pager used directly, with a Repeater as its target.
/// </summary>
public class PagerTests
{
    [Fact]
    public void DataBindCountsPagesKeepsTheIndexInRangeAndPagesTheRepeater()
    {
        Repeater repeater = new Repeater();
        Pager pager = new Pager();
        pager.ControlToRepeater = repeater;
        pager.DataSource = new List<int>(new int[25]);

        // Page numbers start at 1, so index 0 is raised to 1; 25 items at the default 10 per page
        // make 3 pages.
        pager.CurrentPageIndex = 0;
        pager.DataBind();
        Assert.Equal(3, pager.PageCount);
        Assert.Equal(1, pager.CurrentPageIndex);
        Assert.Equal(10, repeater.Items.Count);

        // Index 9 is brought down to the last page, 3, which holds 25 - 20 = 5 items.
        pager.CurrentPageIndex = 9;
        pager.DataBind();
        Assert.Equal(3, pager.CurrentPageIndex);
        Assert.Equal(5, repeater.Items.Count);

        pager.PageSize = "ALL";
        pager.DataBind();
        Assert.False(pager.AllowPaging);
        Assert.Equal(1, pager.PageCount);
        Assert.Equal(25, repeater.Items.Count);

        // A null source gives no pages, index 0 and an empty Repeater.
        pager.DataSource = null;
        pager.DataBind();
        Assert.Equal(0, pager.PageCount);
        Assert.Equal(0, pager.CurrentPageIndex);
        Assert.Empty(repeater.Items);
    }

    [Fact]
    public void DataBindWithoutATargetThrows()
    {
        Pager pager = new Pager();
        pager.DataSource = new List<int>(new int[3]);
        Assert.Throws<ArgumentNullException>(delegate { pager.DataBind(); });
    }

    [Fact]
    public void PostBackArgumentsRaiseTheirEvents()
    {
        Pager pager = new Pager();
        List<string> raised = new List<string>();
        pager.PageSizeChanged += delegate(object sender, PageSizeChangedEventArgs e) { raised.Add("size " + e.NewPageSize); };
        pager.PageIndexChanged += delegate(object sender, PageIndexChangedEventArgs e) { raised.Add("page " + e.NewPageIndex); };

        // A size argument carries the PageSizeSetting prefix seen in the site's size list, and the
        // event receives the size without it. A bare number is a page index, and empty and null
        // raise nothing.
        pager.RaisePostBackEvent("PageSizeSetting25");
        pager.RaisePostBackEvent("3");
        pager.RaisePostBackEvent(string.Empty);
        pager.RaisePostBackEvent(null);

        Assert.Equal(new string[] { "size 25", "page 3" }, raised);
    }

    [Fact]
    public void SyncLeavesTheOtherPagerWithExactlyThisPagersState()
    {
        Pager pager = new Pager();
        pager.ControlToRepeater = new Repeater();
        pager.DataSource = new List<int>(new int[30]);
        pager.PageSize = "25";
        pager.CurrentPageIndex = 2;
        pager.DataBind();
        Pager other = new Pager();
        other.PageButtonCount = 3;
        other.CurrentPageIndex = 7;

        // The copy overwrites the other pager's values, including its button count of 3 with this
        // pager's 5; 30 items at 25 per page make 2 pages.
        pager.Sync(other);

        Assert.Equal("25", other.PageSize);
        Assert.Equal(2, other.CurrentPageIndex);
        Assert.Equal(2, other.PageCount);
        Assert.Equal(5, other.PageButtonCount);
    }
}
