using System;
using System.Drawing;
using System.Windows.Forms;
namespace UniverseReport
{
    /// <summary>
    /// The scrolling view in which StarReport shows its rendered pages. Every page is a PictureBox
    /// held in PageImages and placed among this control's Controls; one page is visible at a time.
    /// </summary>
    public class Display:System.Windows.Forms.Panel
    {
        PageImageCollection pageImages;
        public Display()
        {
            pageImages=new PageImageCollection(this);
            this.AutoScroll=true;
        }
        public PageImageCollection PageImages
        {
            get {return pageImages;}
        }
        /// <summary>
        /// Puts a page into the view, hidden until ShowPage shows it.
        /// </summary>
        public void AddToContainer(PictureBox page)
        {
            page.Location=new Point(0,0);
            page.Visible=false;
            this.Controls.Add(page);
        }
        /// <summary>
        /// Shows the page at index and hides the others; an index with no page hides them all.
        /// </summary>
        public void ShowPage(int index)
        {
            this.AutoScrollPosition=new Point(0,0);
            for(int i=0;i<pageImages.Count;i++)
            {
                pageImages[i].Visible=(i==index);
            }
        }
        /// <summary>
        /// Removes the pages from the view.
        /// </summary>
        public void ClearImages()
        {
            this.Controls.Clear();
        }
    }
}
