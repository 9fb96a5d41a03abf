using System;
using System.Collections.Generic;
using System.Linq;
using AldeZo.view;
using AldeZo.model;
using System.ComponentModel;

namespace AldeZo.presenter
{
    public class RssPresenter
    {
        IRssView view;
        IRssModel model;
        int numOfItems = 0;
        int page = 0;

        public int NumberOfNewsItems
        {
            get { return numOfItems; }
            set
            {
                numOfItems = value;
                // Changing the page size resets to the first page, because the old page index
                // would point somewhere else in the list.
                page = 0;
            }
        }
        
        private BackgroundWorker worker = new BackgroundWorker(); 

        public RssPresenter(IRssView view, IRssModel model)
        {
            this.view = view;
            this.model = model;
            view.SetPresenter(this);

            worker.DoWork += new DoWorkEventHandler(worker_DoWork);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);            
        }

        //refresh data from an extra thread
        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // This runs off the UI thread, so only the model is touched here, never the view.
            model.SetRssAddress(e.Argument.ToString());            
        }

        /// <summary>
        /// When the worker was started from the UI thread, this runs back on that thread, so the
        /// view may be updated here.
        /// </summary>
        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            view.Unlock();
            Refresh();
        }

        public void SetTitleVisible(bool visible)
        {
            view.ShowTitle(visible);
        }

        public bool IsTitleVisible()
        {
            return view.IsTitleVisible();
        }

        /// <summary>
        /// Sets the address for next rss feed and refresh data.
        /// </summary>
        /// <param name="address">Rss feed link</param>
        public void SetRssAddress(string address)
        {
            // The view is locked before the busy check. A request made while a download runs is
            // dropped, and the view stays locked until that download completes.
            view.Lock();
            if (!worker.IsBusy)
            {
                worker.RunWorkerAsync(address);
            }
        }

        /// <summary>
        /// Refresh the data of view with actuall items.
        /// If a RSS Exception occurs, the view was notified with an error state.
        /// </summary>
        public void Refresh()
        {
            try
            {
                // GetTitle and GetItems throw RssException when no reader could be built, and the
                // catch turns that into the error state.
                view.SetTitle(model.GetTitle());
                view.SetItems(GetItems());
                view.SetState(RssState.valid);
            }
            catch (RssException)
            {
                view.SetState(RssState.error);
            }
        }

        /// <summary>
        /// Refresh the view with next page of news-Items
        /// </summary>
        public void NextPage()
        {
            // There is no upper bound here. GetItems restarts at page 0 when the page lies past
            // the end.
            page ++;
            Refresh();
        }

        /// <summary>
        /// Refresh the view with previous page.
        /// Page can't have negative values.
        /// </summary>
        public void PreviousPage()
        {
            page--;
            // At page 0 the view is not refreshed, since nothing changed.
            if (page < 0)
            {
                page = 0;
            }
            else
            {
                Refresh();
            }
        }

        

        /// <summary>
        /// Get the actuall news-items depending on page and NumberOfNewsItem.
        /// If number of all news-items is less than page*size than page = 0.
        /// If number of all news-items is between page*size and (page+1)size
        /// than less news-items are shown.
        /// </summary>
        /// <returns>List of news-items</returns>
        private List<NewsItem> GetItems()
        {
            List<NewsItem> items = model.GetNewsItems();
            int numOfAllItems = items.Count;
            int length = NumberOfNewsItems;
            int startIndex = page * length;

            /*if length less than 1, get all items*/
            if (length < 1)
            {
                return items;
            }

            // Example with 25 items and size 10: page 2 gives start 20 and length 5. Page 3 gives
            // start 30, which is past 25, so paging restarts at page 0 with the first 10.
            if (startIndex > numOfAllItems)
            {
                startIndex = 0;
                page = 0;
            }
            if (startIndex + length > numOfAllItems)
            {
                length = numOfAllItems - startIndex;
                // This is reached when start equals the count. For example, with 20 items, size 10
                // and page 2 the length is 0, so paging restarts at page 0. With an empty list, an
                // empty range is returned instead of recursing.
                if (length == 0 && numOfAllItems > 0)
                {
                    page = 0;
                    return GetItems();
                }
            }
            
            return items.GetRange(startIndex, length);
        }
    }
}
