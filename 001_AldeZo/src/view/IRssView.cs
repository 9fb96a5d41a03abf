using System;
using System.Collections.Generic;
using AldeZo.model;
using AldeZo.presenter;

namespace AldeZo.view
{
    /// <summary>
    /// What the presenter shows through; the program that uses the reader implements it.
    /// </summary>
    public interface IRssView
    {
        void SetPresenter(RssPresenter presenter);

        void Lock();

        void Unlock();

        void ShowTitle(bool visible);

        bool IsTitleVisible();

        void SetTitle(string title);

        void SetItems(List<NewsItem> items);

        void SetState(RssState state);
    }
}
