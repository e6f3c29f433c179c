// Stand-in for FarsiLibrary.Win's tab strip (FATabStrip, FATabStripItem), which no package registry serves.
// Only the members the program uses: one tab is drawn per item with its Title, the selected item fills
// the space under the tabs, the others are hidden, and a click on a tab selects it.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FarsiLibrary.Win
{
    public enum FATabStripItemChangeTypes { Added, Removed, Changed, SelectionChanged }

    public class FATabStripItem : Panel
    {
        public string Title { get; set; }
        public bool IsDrawn { get; set; }
        public bool Selected { get; set; }
        public Color BackGroundColor { get { return BackColor; } set { BackColor = value; } }
    }

    public class FATabStripItemCollection : Collection<FATabStripItem>
    {
        private readonly FATabStrip m_owner;

        internal FATabStripItemCollection(FATabStrip owner)
        {
            m_owner = owner;
        }

        public void AddRange(FATabStripItem[] items)
        {
            foreach (FATabStripItem item in items)
            {
                Add(item);
            }
        }

        protected override void InsertItem(int index, FATabStripItem item)
        {
            base.InsertItem(index, item);
            m_owner.Controls.Add(item);
            if (item.Selected || m_owner.SelectedItem == null)
            {
                m_owner.SelectedItem = item;
            }
            m_owner.PerformLayout();
        }
    }

    public class FATabStrip : Control, ISupportInitialize
    {
        private const int TAB_HEIGHT = 24;
        private FATabStripItem m_selectedItem;

        public FATabStrip()
        {
            Items = new FATabStripItemCollection(this);
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
        }

        public FATabStripItemCollection Items { get; private set; }

        public Color BackGroundColor { get { return BackColor; } set { BackColor = value; } }

        public FATabStripItem SelectedItem
        {
            get { return m_selectedItem; }
            set
            {
                m_selectedItem = value;
                foreach (FATabStripItem item in Items)
                {
                    item.Selected = item == value;
                    item.Visible = item == value;
                }
                PerformLayout();
                Invalidate();
            }
        }

        public void BeginInit()
        {
            SuspendLayout();
        }

        public void EndInit()
        {
            ResumeLayout(true);
        }

        private Rectangle getTabBounds(Graphics g, int index)
        {
            int x = 0;
            for (int i = 0; i <= index; i++)
            {
                int width = (int)g.MeasureString(Items[i].Title ?? string.Empty, Font).Width + 20;
                if (i == index)
                {
                    return new Rectangle(x, 0, width, TAB_HEIGHT);
                }
                x += width;
            }
            return Rectangle.Empty;
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            foreach (FATabStripItem item in Items)
            {
                item.Bounds = new Rectangle(0, TAB_HEIGHT, Width, Math.Max(0, Height - TAB_HEIGHT));
            }
            base.OnLayout(levent);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            for (int i = 0; i < Items.Count; i++)
            {
                Rectangle tab = getTabBounds(e.Graphics, i);
                using (Brush back = new SolidBrush(Items[i] == m_selectedItem ? Color.White : BackColor))
                {
                    e.Graphics.FillRectangle(back, tab);
                }
                e.Graphics.DrawRectangle(SystemPens.ControlDark, tab.X, tab.Y, tab.Width - 1, tab.Height - 1);
                TextRenderer.DrawText(e.Graphics, Items[i].Title, Font, tab, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            using (Graphics g = CreateGraphics())
            {
                for (int i = 0; i < Items.Count; i++)
                {
                    if (getTabBounds(g, i).Contains(e.Location))
                    {
                        SelectedItem = Items[i];
                        return;
                    }
                }
            }
        }
    }
}
