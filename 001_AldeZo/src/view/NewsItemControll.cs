/*
 * Shows one news item as a bordered block of title, date and description, copying the three texts
 * once in the constructor. Link and ImageLink are not displayed. Each resize reflows the
 * description to the control's width and sets the control's height to fit.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AldeZo.model;

namespace AldeZo.view
{
    /// <summary>
    /// Shows one news-item.
    /// </summary>
    public partial class NewsItemControll : UserControl
    {
        public NewsItemControll(NewsItem itemModel)
        {
            InitializeComponent();
            lblTitle.Text = itemModel.Title;
            lblDate.Text = itemModel.Date;
            lblDescription.Text = itemModel.Description;
        }

        private void NewsItemControll_Resize(object sender, EventArgs e)
        {
            RepairSize();
        }

        /// <summary>
        /// repair height of description.
        /// </summary>
        private void RepairSize()
        {
            Size size = lblDescription.Size;
            size.Width = this.Width;
            Size preferredSize = lblDescription.GetPreferredSize(size);
            lblDescription.Size = preferredSize;
            // For example, title 13, date 13 and description 52 pixels high give 13 + 13 + 52 + 10
            // = 88.
            int height = lblTitle.Height + lblDate.Height + preferredSize.Height + 10;
            this.Height = height;
        }
    }
}
