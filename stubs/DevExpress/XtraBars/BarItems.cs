// Stand-in for DevExpress WinForms bar items, written on plain Windows Forms (the BarManager shows them as a MenuStrip).
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace DevExpress.XtraBars
{
    /// <summary>
    /// Only Always exists in this stub, while DevExpress also has Never, OnlyInCustomizing and
    /// OnlyInRuntime; here the value hides nothing, and setting it only makes the manager rebuild
    /// its menu.
    /// </summary>
    public enum BarItemVisibility
    {
        Always
    }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item)
        {
            Item = item;
        }

        public BarItem Item { get; private set; }
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class BarItem : Component
    {
        private string caption = "";
        private BarItemVisibility visibility = BarItemVisibility.Always;

        public string Caption
        {
            get { return caption; }
            set { caption = value ?? ""; Changed(false); }
        }

        public int Id { get; set; }

        public BarManager Manager { get; set; }

        public BarItemVisibility Visibility
        {
            get { return visibility; }
            set { visibility = value; Changed(true); }
        }

        public event ItemClickEventHandler ItemClick;

        /// <summary>Does what a click on the item's menu entry does.</summary>
        public virtual void PerformClick()
        {
            ItemClick?.Invoke(this, new ItemClickEventArgs(this));
        }

        protected void Changed(bool layout)
        {
            if (Manager != null)
            {
                Manager.OnItemChanged(this, layout);
            }
        }
    }

    public class BarCheckItem : BarItem
    {
        private bool isChecked;

        public bool Checked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value)
                {
                    return;
                }
                isChecked = value;
                Changed(false);
            }
        }

        /// <summary>Toggles Checked, then raises ItemClick.</summary>
        public override void PerformClick()
        {
            Checked = !Checked;
            base.PerformClick();
        }
    }

    public class BarEditItem : BarItem
    {
        /// <summary>
        /// EditValue has no public setter and nothing in the class sets it, so it stays null; in
        /// DevExpress it is read-write and holds the editor's value.
        /// </summary>
        public object EditValue { get; private set; }
    }

    /// <summary>An item holding links to other items; shown as a drop-down menu entry.</summary>
    public class BarLinkContainerItem : BarItem
    {
        public BarLinkContainerItem()
        {
            LinksPersistInfo = new LinksInfo(() => Manager, this);
        }

        public LinksInfo LinksPersistInfo { get; private set; }
    }

    public class BarSubItem : BarLinkContainerItem
    {
    }

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item)
        {
            Item = item;
        }

        public BarItem Item { get; set; }
    }

    /// <summary>The links of a bar or container item; every change is reported to the owner's manager, if it has one.</summary>
    public class LinksInfo : Collection<LinkPersistInfo>
    {
        private readonly Func<BarManager> getManager;
        private readonly object owner;

        internal LinksInfo(Func<BarManager> getManager, object owner)
        {
            this.getManager = getManager;
            this.owner = owner;
        }

        protected override void InsertItem(int index, LinkPersistInfo item)
        {
            base.InsertItem(index, item);
            Changed();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            Changed();
        }

        private void Changed()
        {
            BarManager manager = getManager();
            if (manager != null)
            {
                manager.OnLinksChanged(owner);
            }
        }
    }
}
