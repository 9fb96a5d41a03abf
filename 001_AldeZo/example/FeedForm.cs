using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using AldeZo.model;
using AldeZo.presenter;
using AldeZo.view;

namespace AldeZoExample
{
    /// <summary>
    /// The caller's part of the RSS reader: a view with one NewsItemControll per item and paging buttons.
    /// </summary>
    public class FeedForm : Form, IRssView
    {
        RssPresenter presenter;
        Label lblTitle = new Label();
        Label lblState = new Label();
        FlowLayoutPanel panelItems = new FlowLayoutPanel();
        Button btnPrevious = new Button();
        Button btnNext = new Button();

        public FeedForm()
        {
            Text = "RSS";
            Size = new Size(520, 480);
            lblTitle.Dock = DockStyle.Top;
            lblTitle.Font = new Font(Font, FontStyle.Bold);
            lblState.Dock = DockStyle.Top;
            lblState.ForeColor = Color.Red;
            lblState.Text = "The feed could not be read.";
            lblState.Visible = false;
            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            buttons.Height = 32;
            btnPrevious.Text = "Previous";
            btnNext.Text = "Next";
            btnPrevious.Click += delegate { presenter.PreviousPage(); };
            btnNext.Click += delegate { presenter.NextPage(); };
            buttons.Controls.Add(btnPrevious);
            buttons.Controls.Add(btnNext);
            panelItems.Dock = DockStyle.Fill;
            panelItems.FlowDirection = FlowDirection.TopDown;
            panelItems.WrapContents = false;
            panelItems.AutoScroll = true;
            Controls.Add(panelItems);
            Controls.Add(buttons);
            Controls.Add(lblState);
            Controls.Add(lblTitle);
        }

        public void SetPresenter(RssPresenter presenter)
        {
            this.presenter = presenter;
        }

        public void Lock()
        {
            btnPrevious.Enabled = btnNext.Enabled = false;
        }

        public void Unlock()
        {
            btnPrevious.Enabled = btnNext.Enabled = true;
        }

        public void ShowTitle(bool visible)
        {
            lblTitle.Visible = visible;
        }

        public bool IsTitleVisible()
        {
            return lblTitle.Visible;
        }

        public void SetTitle(string title)
        {
            lblTitle.Text = title;
        }

        public void SetItems(List<NewsItem> items)
        {
            panelItems.Controls.Clear();
            foreach (NewsItem item in items)
            {
                NewsItemControll control = new NewsItemControll(item);
                control.Width = panelItems.ClientSize.Width - 25;
                panelItems.Controls.Add(control);
            }
        }

        public void SetState(RssState state)
        {
            lblState.Visible = state == RssState.error;
        }

        [STAThread]
        static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: AldeZoExample.exe <feed address> [items per page]");
                return 1;
            }
            Application.EnableVisualStyles();
            FeedForm form = new FeedForm();
            RssPresenter presenter = new RssPresenter(form, new RssModel());
            presenter.NumberOfNewsItems = args.Length > 1 ? int.Parse(args[1]) : 3;
            form.Load += delegate { presenter.SetRssAddress(args[0]); };
            Application.Run(form);
            return 0;
        }
    }
}
