/*
 * Tests the RSS reader on feed files written to a fresh temporary folder and opened through file
 * URIs, then drives the presenter through a view that records every call. The constructor creates
 * the folder and Dispose removes it with its contents, so no feed outlives its test. The reader
 * tests check channel titles, item fields, entity-decoded descriptions and the image link taken
 * from an escaped img tag. The presenter tests check paging and the error state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using AldeZo.model;
using AldeZo.presenter;
using AldeZo.readers;
using AldeZo.view;
using Xunit;

namespace Tests.AldeZo
{
    public class RssTests : IDisposable
    {
        /// <summary>
        /// A GUID in the folder name keeps test instances and earlier runs from sharing files.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "rss" + Guid.NewGuid().ToString("N"));

        public RssTests() { Directory.CreateDirectory(dir); }
        public void Dispose() { Directory.Delete(dir, true); }

        string Feed(string name, string xml)
        {
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, xml);
            // Returns an absolute file URI rather than the path, so the reader and the model are
            // given an address as they would be for a web feed.
            return new Uri(path).AbsoluteUri;
        }

        static string Items(int n, string dateTag)
        {
            string s = "";
            for (int i = 1; i <= n; i++)
                s += "<item><title>T" + i + "</title><link>http://l/" + i + "</link><description>D" + i
                    + " &lt;img src=\"http://i/" + i + ".png\"&gt;</description><" + dateTag + ">d" + i + "</" + dateTag + "></item>";
            return s;
        }

        [Theory]
        [InlineData("2.0")]
        [InlineData("0.91")]
        [InlineData("0.92")]
        public void ReadsRssChannel(string version)
        {
            // The same two-item channel must read alike under each listed version attribute.
            var reader = new RssReader(Feed("r.xml", "<rss version=\"" + version + "\"><channel><title>Chan</title>" + Items(2, "pubDate") + "</channel></rss>"));
            Assert.Equal("Chan", reader.readTitle());
            List<NewsItem> items = reader.readItems();
            Assert.Equal(2, items.Count);
            Assert.Equal("T2", items[1].Title);
            Assert.Equal("http://l/2", items[1].Link);
            Assert.Equal("d2", items[1].Date);
            Assert.Equal("http://i/2.png", items[1].ImageLink);
        }

        [Fact]
        public void ReadsRdfFeedWithItemsBesideChannel()
        {
            const string rdf = "<rdf:RDF xmlns:rdf=\"http://www.w3.org/1999/02/22-rdf-syntax-ns#\">";
            // In RDF the items are siblings of channel, not its children; the fourth item has an
            // empty title and description and no date element.
            var reader = new RssReader(Feed("rdf.xml", rdf + "<channel><title>Rdf</title></channel>" + Items(3, "pubDate") + "<item><title/><link>http://l/4</link><description/></item></rdf:RDF>"));
            Assert.Equal("Rdf", reader.readTitle());
            var items = reader.readItems();
            // An empty title element gives an empty string, not null, as the fourth entry shows.
            Assert.Equal(new[] { "T1", "T2", "T3", "" }, items.ConvertAll(i => i.Title).ToArray());
            Assert.Equal("D1 <img src=\"http://i/1.png\">", items[0].Description);
            Assert.Equal("http://l/4", items[3].Link);
            Assert.Equal("", new RssReader(Feed("empty.xml", rdf + "<channel><title/></channel></rdf:RDF>")).readTitle());
        }

        /// <summary>
        /// Keeps whatever the presenter hands it in public fields so the tests can read back what
        /// was shown.
        /// </summary>
        class View : IRssView
        {
            public RssPresenter presenter;
            public string title;
            public List<NewsItem> items;
            /// <summary>
            /// Starts at -1 cast to the enum rather than its zero default, so the zero member is
            /// not already in place before the presenter sets a state.
            /// </summary>
            public RssState state = (RssState)(-1);
            public bool locked, titleVisible = true;
            public void SetPresenter(RssPresenter p) { presenter = p; }
            public void Lock() { locked = true; }
            public void Unlock() { locked = false; }
            public void ShowTitle(bool visible) { titleVisible = visible; }
            public bool IsTitleVisible() { return titleVisible; }
            public void SetTitle(string t) { title = t; }
            public void SetItems(List<NewsItem> i) { items = i; }
            public void SetState(RssState s) { state = s; }
        }

        [Fact]
        public void PresenterPagesThroughTheItems()
        {
            var view = new View();
            var model = new RssModel();
            var presenter = new RssPresenter(view, model);
            Assert.Same(presenter, view.presenter);
            // Pages of two over five items: T1 and T2, T3 and T4, then T5 alone on a short last
            // page.
            presenter.NumberOfNewsItems = 2;
            model.SetRssAddress(Feed("p.xml", "<rss version=\"2.0\"><channel><title>P</title>" + Items(5, "pubDate") + "</channel></rss>"));
            presenter.Refresh();
            Assert.Equal(RssState.valid, view.state);
            Assert.Equal("P", view.title);
            Assert.Equal(new[] { "T1", "T2" }, view.items.ConvertAll(i => i.Title).ToArray());
            presenter.NextPage();
            presenter.NextPage();
            Assert.Equal(new[] { "T5" }, view.items.ConvertAll(i => i.Title).ToArray());
            presenter.PreviousPage();
            Assert.Equal(new[] { "T3", "T4" }, view.items.ConvertAll(i => i.Title).ToArray());
            presenter.NextPage();
            presenter.NextPage();   // past the last page: back to the first
            Assert.Equal(new[] { "T1", "T2" }, view.items.ConvertAll(i => i.Title).ToArray());
            presenter.NextPage();
            Assert.Equal(new[] { "T3", "T4" }, view.items.ConvertAll(i => i.Title).ToArray());
            presenter.PreviousPage();
            Assert.Equal(new[] { "T1", "T2" }, view.items.ConvertAll(i => i.Title).ToArray());
            // With the recorded items cleared, PreviousPage on the first page must leave them
            // null: it does not wrap to the last page the way NextPage wraps to the first.
            view.items = null;
            presenter.PreviousPage();
            Assert.Null(view.items);
        }

        [Fact]
        public void UnreadableAddressGivesTheErrorState()
        {
            var view = new View();
            var model = new RssModel();
            var presenter = new RssPresenter(view, model);
            // The file is never written, so reading it fails and Refresh must report the error
            // state rather than throw.
            model.SetRssAddress(new Uri(Path.Combine(dir, "missing.xml")).AbsoluteUri);
            presenter.Refresh();
            Assert.Equal(RssState.error, view.state);
        }
    }
}
