using System;
using System.Collections;
using System.Windows.Forms;
namespace UniverseReport
{
    public class PageImageCollection:System.Collections.CollectionBase
    {
        /// <summary>
        /// Holds the most recent PictureBox passed to Add; OnInsertComplete hands this field, not
        /// its value argument, to the owner.
        /// </summary>
        PictureBox pic;
        Display owner=null;
        internal PageImageCollection(Display owner)
        {
            this.owner=owner;
        }
        public PictureBox this[int index]
        {
            get {return (PictureBox)List[index];}
            set {List[index]=(Object)value;}
        }
        public int Add(PictureBox value)
        {
            pic=value;
            int index=List.Add((Object)value);
            return index;
        }
        protected override void OnInsertComplete(int index, object value)
        {
            base.OnInsertComplete (index, value);
            // Only pages added through Add reach the viewer correctly; inserting through the
            // indexer or IList leaves pic pointing at an earlier page.
            owner.AddToContainer(pic);
        }
    }
}
