// Stand-in for DevExpress WinForms (BarManager, Bar), written on plain Windows Forms: the bars are shown as a MenuStrip on the manager's Form.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public class Bar
    {
        public Bar()
        {
            LinksPersistInfo = new LinksInfo(() => Manager, this);
        }

        public string BarName { get; set; }

        public LinksInfo LinksPersistInfo { get; private set; }

        public BarManager Manager { get; internal set; }
    }

    /// <summary>
    /// Only insertion is handled here. A bar that is removed or replaced keeps its Manager, and its
    /// links stay in the menu until something else triggers a rebuild. In DevExpress, removing a
    /// bar from Bars takes it off the form.
    /// </summary>
    public class Bars : Collection<Bar>
    {
        private readonly BarManager owner;

        internal Bars(BarManager owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, Bar item)
        {
            base.InsertItem(index, item);
            item.Manager = owner;
            owner.OnLinksChanged(item);
        }

    }

    public class BarManagerItems : Collection<BarItem>
    {
        private readonly BarManager owner;

        internal BarManagerItems(BarManager owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, BarItem item)
        {
            base.InsertItem(index, item);
            item.Manager = owner;
        }

        protected override void RemoveItem(int index)
        {
            if (this[index].Manager == owner)
            {
                this[index].Manager = null;
            }
            base.RemoveItem(index);
        }
    }

    /// <summary>
    /// Shows its bars as a MenuStrip (named "barManagerMenu") on Form: one top-level entry per link of each bar;
    /// container items become drop-downs, check items checkable entries. Between BeginInit and EndInit nothing is rebuilt.
    /// </summary>
    public class BarManager : Component, ISupportInitialize
    {
        private readonly HashSet<object> dirty = new HashSet<object>();
        private Control form;
        private MenuStrip menu;
        private int initLevel;

        public BarManager()
        {
            Items = new BarManagerItems(this);
            Bars = new Bars(this);
        }

        public BarManagerItems Items { get; private set; }

        public Bars Bars { get; private set; }

        public Control Form
        {
            get { return form; }
            set
            {
                if (form == value)
                {
                    return;
                }
                RemoveMenu();
                form = value;
                OnLinksChanged(null);
            }
        }

        public void BeginInit()
        {
            initLevel++;
        }

        public void EndInit()
        {
            if (initLevel > 0 && --initLevel > 0)
            {
                return;
            }
            List<object> containers = new List<object>(dirty);
            dirty.Clear();
            if (containers.Exists(c => !(c is BarLinkContainerItem)))
            {
                Rebuild();
                return;
            }
            foreach (object c in containers)
            {
                Refill((BarLinkContainerItem)c);
            }
            if (menu != null)
            {
                Entries(menu.Items, null).ForEach(Update);
            }
        }

        /// <summary>Called when the links of a bar or container item (null: all bars) change.</summary>
        internal void OnLinksChanged(object container)
        {
            if (initLevel > 0)
            {
                dirty.Add(container ?? this);
            }
            else if (container is BarLinkContainerItem)
            {
                Refill((BarLinkContainerItem)container);
            }
            else
            {
                Rebuild();
            }
        }

        internal void OnItemChanged(BarItem item, bool layout)
        {
            if (layout)
            {
                OnLinksChanged(null);
            }
            else if (initLevel == 0 && menu != null)
            {
                Entries(menu.Items, item).ForEach(Update);
            }
        }

        private void Rebuild()
        {
            if (initLevel > 0 || form == null || form.IsDisposed)
            {
                return;
            }
            if (menu == null)
            {
                menu = new MenuStrip { Name = "barManagerMenu", Dock = DockStyle.Top };
                form.Controls.Add(menu);
                menu.SendToBack();
                System.Windows.Forms.Form f = form as System.Windows.Forms.Form;
                if (f != null && f.MainMenuStrip == null)
                {
                    f.MainMenuStrip = menu;
                }
            }
            List<LinkPersistInfo> links = new List<LinkPersistInfo>();
            foreach (Bar bar in Bars)
            {
                links.AddRange(bar.LinksPersistInfo);
            }
            Fill(menu.Items, links);
        }

        private void Refill(BarLinkContainerItem container)
        {
            if (menu != null)
            {
                foreach (ToolStripMenuItem entry in Entries(menu.Items, container))
                {
                    Fill(entry.DropDownItems, container.LinksPersistInfo);
                }
            }
        }

        private void Fill(ToolStripItemCollection target, IEnumerable<LinkPersistInfo> links)
        {
            target.Clear();
            foreach (LinkPersistInfo link in links)
            {
                BarItem item = link == null ? null : link.Item;
                if (item == null)
                {
                    continue;
                }
                if (item.Manager == null)
                {
                    item.Manager = this;
                }
                ToolStripMenuItem entry = new ToolStripMenuItem { Tag = item };
                BarLinkContainerItem container = item as BarLinkContainerItem;
                if (container != null)
                {
                    Fill(entry.DropDownItems, container.LinksPersistInfo);
                }
                else
                {
                    entry.Click += (s, e) => item.PerformClick();
                }
                Update(entry);
                target.Add(entry);
            }
        }

        private static void Update(ToolStripMenuItem entry)
        {
            BarItem item = (BarItem)entry.Tag;
            entry.Text = item.Caption;
            BarCheckItem check = item as BarCheckItem;
            if (check != null)
            {
                entry.Checked = check.Checked;
            }
        }

        /// <summary>The menu entries showing item (null: all entries).</summary>
        private static List<ToolStripMenuItem> Entries(ToolStripItemCollection entries, BarItem item)
        {
            List<ToolStripMenuItem> found = new List<ToolStripMenuItem>();
            foreach (ToolStripItem entry in entries)
            {
                ToolStripMenuItem menuEntry = entry as ToolStripMenuItem;
                if (menuEntry == null)
                {
                    continue;
                }
                if (item == null || menuEntry.Tag == item)
                {
                    found.Add(menuEntry);
                }
                found.AddRange(Entries(menuEntry.DropDownItems, item));
            }
            return found;
        }

        private void RemoveMenu()
        {
            if (menu == null)
            {
                return;
            }
            if (form != null && !form.IsDisposed)
            {
                System.Windows.Forms.Form f = form as System.Windows.Forms.Form;
                if (f != null && f.MainMenuStrip == menu)
                {
                    f.MainMenuStrip = null;
                }
                form.Controls.Remove(menu);
            }
            menu.Dispose();
            menu = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                RemoveMenu();
            }
            base.Dispose(disposing);
        }
    }
}
