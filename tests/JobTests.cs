/*
 * Drives the start page over HTTP through the shared Site, and each test opens its own Browser and
 * so gets its own session. Tests post the form or pager links, then read grid rows as cell text,
 * form fields as they would post, and pager links as text with the plain, unlinked parts
 * bracketed. A single Save must leave exactly one row, so each new session starts with an empty
 * grid.
 */
using System.Collections.Generic;
using System.Net;
using Xunit;

/// <summary>
/// One test a job of the start page, against the site as its start script serves it.
/// </summary>
[Collection("Site")]
public class JobTests
{
    private readonly Site site;

    public JobTests(Site site)
    {
        this.site = site;
    }

    [Fact]
    public void TopMenuMarksThePagesOwnOption()
    {
        Assert.Matches("<a id=\"TopMenu1_Default\"[^>]* class=\"SelectedHeaderRow\"", site.Open().Page);
    }

    [Fact]
    public void FormListsTheChoicesWithTheDefaultCategorySelected()
    {
        string page = site.Open().Page;
        Assert.Matches("drpStatus\">\\s*<option value=\"Not Started\">Not Started</option>\\s*<option value=\"In Progress\">", page);
        Assert.Matches("drpPriority\">\\s*<option value=\"1\">1</option>\\s*<option value=\"2\">2</option>", page);
        Assert.Matches("drpOwner\">\\s*<option value=\"Unassigned\">Unassigned</option>\\s*<option value=\"Ann Smith\">ann</option>", page);
        Assert.Matches("drpCategory\">\\s*<option value=\"Bug\">Bug</option>\\s*<option selected=\"selected\" value=\"Feature\">", page);
    }

    [Fact]
    public void SaveShowsTheItemInTheGridAndResetsTheForm()
    {
        Browser browser = site.Open();
        browser.Save("txtID", "7", "txtTitle", "Login", "txtDescription", "Users sign in", "txtGoals", "Access",
            "txtSource", "Sales", "txtOrder", "4", "txtBaseline", "2.5", "drpStatus", "Done", "drpPriority", "2",
            "drpCategory", "Bug", "drpOwner", "Bob Jones");

        // Columns run: two check boxes, product ID, ID, title, description, goals, source, order,
        // baseline, status, priority, category and owner.
        Assert.Equal(new string[] { "False", "False", "-1", "7", "Login", "Users sign in", "Access", "Sales", "4", "2.5", "Done", "2", "Bug", "Bob Jones" },
            Assert.Single(browser.Rows()));
        // After a save the form is reset: title back to its prompt, ID blank and category back to
        // Feature.
        Dictionary<string, string> form = browser.Fields();
        Assert.Equal("Enter Title", form["pbiDetail$txtTitle"]);
        Assert.Equal(string.Empty, form["pbiDetail$txtID"]);
        Assert.Equal("Feature", form["pbiDetail$drpCategory"]);

        // An order that is not a number makes the server answer 500, and that page has no grid.
        // The page is reloaded before counting, and the one row shows the failed save added
        // nothing.
        browser.Save("txtOrder", "first");
        Assert.Equal(HttpStatusCode.InternalServerError, browser.Status);
        browser.Reload();
        Assert.Single(browser.Rows());
    }

    [Fact]
    public void TwelveItemsArePagedByBothPagers()
    {
        Browser browser = SaveItems(site.Open(), 12);
        Assert.Equal(10, browser.Rows().Count);
        // Ten rows per page gives two pages; on page one, Prev and 1 are plain text rather than
        // links.
        Assert.Equal("[Prev] [1] 2 Next", browser.PagerText("pgrTop"));
        Assert.Equal("[Prev] [1] 2 Next", browser.PagerText("pgrBottom"));

        browser.Click("pgrTop", "2");
        AssertSecondPage(browser);
        browser.Click("pgrBottom", "Prev");
        Assert.Equal("[Prev] [1] 2 Next", browser.PagerText("pgrTop"));
        browser.Click("pgrBottom", "Next");
        AssertSecondPage(browser);
    }

    [Fact]
    public void SizeListShowsAllRowsAndKeepsThePageInRange()
    {
        Browser browser = SaveItems(site.Open(), 12);
        browser.Click("pgrTop", "2");

        // Choosing 25 on page two shows all 12 rows, the top pager's list follows, and no page
        // links are drawn for a single page.
        browser.ChooseSize("pgrBottom", "25");
        Assert.Equal(12, browser.Rows().Count);
        Assert.Contains("value=\"PageSizeSetting25\" selected>", browser.Pager("pgrTop"));
        Assert.Equal(string.Empty, browser.PagerText("pgrTop"));

        browser.ChooseSize("pgrTop", "All");
        Assert.Equal(12, browser.Rows().Count);
        Assert.Contains("value=\"PageSizeSettingAll\" selected>", browser.Pager("pgrBottom"));
        Assert.Equal(string.Empty, browser.PagerText("pgrBottom"));
    }

    /// <summary>
    /// Tops up to count items titled "Item n", numbering on from the rows shown now. Only the
    /// visible page is counted, so this holds while all saved items fit on it.
    /// </summary>
    internal static Browser SaveItems(Browser browser, int count)
    {
        for (int i = browser.Rows().Count + 1; i <= count; i++)
            browser.Save("txtTitle", "Item " + i);
        return browser;
    }

    private static void AssertSecondPage(Browser browser)
    {
        List<string[]> rows = browser.Rows();
        Assert.Equal(new string[] { "Item 11", "Item 12" }, new string[] { rows[0][4], rows[1][4] });
        Assert.Equal(2, rows.Count);
        Assert.Equal("Prev 1 [2] [Next]", browser.PagerText("pgrTop"));
        Assert.Equal("Prev 1 [2] [Next]", browser.PagerText("pgrBottom"));
    }
}

/// <summary>
/// Binds the name to one Site that xUnit builds once for every class in the collection and disposes
/// after them.
/// </summary>
[CollectionDefinition("Site")]
public class SiteCollection : ICollectionFixture<Site>
{
}
