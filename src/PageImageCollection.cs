using System;
using System.Collections;
using System.Windows.Forms;
namespace UniverseReport
{
    public class PageImageCollection:System.Collections.CollectionBase
    {
        /// <summary>
        /// Holds the most recent PictureBox passed to Add.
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
            set {List[index]=value;}
        }
        public int Add(PictureBox value)
        {
            pic=value;
            return List.Add(value);
        }
        protected override void OnInsertComplete(int index, object value)
        {
            base.OnInsertComplete (index, value);
            // The inserted page itself reaches the viewer, however it was added.
            owner.AddToContainer((PictureBox)value);
        }
    }
}
