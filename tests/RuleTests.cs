/*
 * Checks on the running site the rules the start page's jobs rest on: when the pager appears,
 * which page links it groups, and what Save stores.
 */
using System.Net;
using Xunit;

/// <summary>
/// The rules that the start page's jobs rest on, on the running site.
/// </summary>
[Collection("Site")]
public class RuleTests
{
    private readonly Site site;

    public RuleTests(Site site)
    {
        this.site = site;
    }

    [Fact]
    public void PagerIsDrawnOnlyPastTenItemsAndListsTheCurrentGroup()
    {
        Browser browser = JobTests.SaveItems(site.Open(), 10);
        // Ten items fit on one page, so the pager draws nothing.
        Assert.DoesNotContain("Items Per Page", browser.Pager("pgrTop"));

        // 101 items make 11 pages, linked in groups of five; Next from page 5 opens the group 6 to
        // 10.
        JobTests.SaveItems(browser, 101);
        Assert.Equal("[Prev] [1] 2 3 4 5 Next", browser.PagerText("pgrTop"));
        browser.Click("pgrTop", "5");
        browser.Click("pgrTop", "Next");
        browser.Click("pgrTop", "7");
        Assert.Equal("Prev 6 [7] 8 9 10 Next", browser.PagerText("pgrTop"));
        browser.Click("pgrTop", "10");
        browser.Click("pgrTop", "Next");
        Assert.Equal("Prev [11] [Next]", browser.PagerText("pgrBottom"));
    }

    [Fact]
    public void SaveTakesTheIdsAndResultAndRefusesABlankEstimate()
    {
        Browser browser = site.Open();
        browser.Save();
        // Blank IDs are stored as -1 with the second box checked; typed IDs with a result of 1
        // check the first box instead.
        browser.Save("txtProductID", "3", "txtID", "8", "hdnPBIWebServiceResult", "1");
        Assert.Equal("False True -1 -1", string.Join(" ", browser.Rows()[0], 0, 4));
        Assert.Equal("True False 3 8", string.Join(" ", browser.Rows()[1], 0, 4));

        browser.Save("txtBaseline", string.Empty);
        Assert.Equal(HttpStatusCode.InternalServerError, browser.Status);
        browser.Reload();
        Assert.Equal(2, browser.Rows().Count);
    }
}
