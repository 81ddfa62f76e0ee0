// Plain stand-in for the commercial DevComponents DotNetBar controls (which no registry serves),
// written for this project over Windows Forms, with only the members the project uses.
// This file: AdvTree, a flat list of nodes shown in columns, with <a href="..">..</a> link cells.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DevComponents.AdvTree
{
    public enum eSortDirection { None, Ascending, Descending }

    public delegate void TreeNodeMouseEventHandler(object sender, TreeNodeMouseEventArgs e);
    public delegate void MarkupLinkClickEventHandler(object sender, MarkupLinkClickEventArgs e);

    public class TreeNodeMouseEventArgs : EventArgs
    {
        public TreeNodeMouseEventArgs(Node node, MouseButtons button, int x, int y) { Node = node; Button = button; X = x; Y = y; }
        public Node Node { get; }
        public MouseButtons Button { get; }
        public int X { get; }
        public int Y { get; }
    }

    public class MarkupLinkClickEventArgs : EventArgs
    {
        public MarkupLinkClickEventArgs(string name, string hyperLink) { Name = name; HyperLink = hyperLink; }
        /// <summary>The link's text.</summary>
        public string Name { get; }
        /// <summary>The link's href.</summary>
        public string HyperLink { get; }
    }

    public class ColumnWidth
    {
        public int Absolute { get; set; } = 100;
    }

    public class ColumnHeader
    {
        public int MaxInputLength { get; set; }
        public int MinimumWidth { get; set; }
        public string Name { get; set; } = "";
        /// <summary>
        /// Neither field is read here, and clicking a header does nothing. DotNetBar's AdvTree, by
        /// contrast, sorts the nodes by a column when its header is clicked and sorting is enabled.
        /// </summary>
        public eSortDirection SortDirection { get; set; } = eSortDirection.None;
        public bool SortingEnabled { get; set; } = true;
        public string Text { get; set; } = "";
        public ColumnWidth Width { get; } = new ColumnWidth();
    }

    public class NodeConnector
    {
        public Color LineColor { get; set; } = SystemColors.ControlText;
    }

    public class Cell
    {
        private string text = "";
        public Cell() { }
        public Cell(string text) { Text = text; }
        public string Text
        {
            get { return text; }
            set { text = value ?? ""; Parent?.TreeControl?.Invalidate(); }
        }
        /// <summary>The node this cell belongs to.</summary>
        public Node Parent { get; internal set; }
        public object Tag { get; set; }
    }

    public class CellCollection : Collection<Cell>
    {
        private readonly Node owner;
        internal CellCollection(Node owner) { this.owner = owner; }
        private void Changed() { owner.TreeControl?.Invalidate(); }

        protected override void InsertItem(int index, Cell item)
        {
            if (item == null) throw new ArgumentNullException(nameof(item));
            item.Parent = owner;
            base.InsertItem(index, item);
            Changed();
        }
        protected override void SetItem(int index, Cell item)
        {
            if (item == null) throw new ArgumentNullException(nameof(item));
            this[index].Parent = null;
            item.Parent = owner;
            base.SetItem(index, item);
            Changed();
        }
        protected override void RemoveItem(int index)
        {
            if (index == 0) throw new InvalidOperationException("Cells[0] is the node's own cell and cannot be removed.");
            this[index].Parent = null;
            base.RemoveItem(index);
            Changed();
        }
        protected override void ClearItems()
        {
            while (Count > 1) RemoveItem(Count - 1);
        }
    }

    /// <summary>
    /// This Node has no child nodes and no expanded state, so the tree is a flat list of rows.
    /// DotNetBar's Node holds its own Nodes collection, and AdvTree shows it as an expandable
    /// hierarchy.
    /// </summary>
    public class Node
    {
        public Node() { Cells = new CellCollection(this); Cells.Add(new Cell()); }
        public Node(string text) : this() { Text = text; }
        /// <summary>The node's own text, the same as Cells[0].Text.</summary>
        public string Text { get { return Cells[0].Text; } set { Cells[0].Text = value; } }
        public CellCollection Cells { get; }
        public object Tag { get; set; }
        public string Name { get; set; } = "";
        /// <summary>The tree this node is in, or null.</summary>
        public AdvTree TreeControl { get; internal set; }
    }

    public class NodeCollection : Collection<Node>
    {
        private readonly AdvTree owner;
        internal NodeCollection(AdvTree owner) { this.owner = owner; }

        private void Attach(Node node)
        {
            if (node == null) throw new ArgumentNullException(nameof(node));
            if (node.TreeControl != null) throw new InvalidOperationException("The node is already in a tree.");
            node.TreeControl = owner;
        }
        private void Detach(Node node)
        {
            node.TreeControl = null;
            if (owner.SelectedNode == node) owner.SelectedNode = null;
        }
        protected override void InsertItem(int index, Node item) { Attach(item); base.InsertItem(index, item); owner.NodesChanged(); }
        protected override void SetItem(int index, Node item)
        {
            if (this[index] == item) return;
            Attach(item);
            Detach(this[index]);
            base.SetItem(index, item);
            owner.NodesChanged();
        }
        protected override void RemoveItem(int index) { Detach(this[index]); base.RemoveItem(index); owner.NodesChanged(); }
        protected override void ClearItems()
        {
            foreach (var n in this) Detach(n);
            base.ClearItems();
            owner.NodesChanged();
        }
    }

    public class ColumnHeaderCollection : Collection<ColumnHeader>
    {
        private readonly Control owner;
        internal ColumnHeaderCollection(Control owner) { this.owner = owner; }
        protected override void InsertItem(int index, ColumnHeader item) { base.InsertItem(index, item); owner.Invalidate(); }
        protected override void SetItem(int index, ColumnHeader item) { base.SetItem(index, item); owner.Invalidate(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); owner.Invalidate(); }
        protected override void ClearItems() { base.ClearItems(); owner.Invalidate(); }
    }

    public class ElementStyleCollection : Collection<ElementStyle>
    {
    }

    /// <summary>One piece of a cell's text: plain text (Href null) or a link.</summary>
    internal struct Segment
    {
        public string Text, Href;
        /// <summary>
        /// Only these links are recognised here, and any other tag is drawn as literal text.
        /// DotNetBar's text markup also formats tags such as b, i and font.
        /// </summary>
        private static readonly Regex Link = new Regex("<a\\s+href\\s*=\\s*\"([^\"]*)\"\\s*>(.*?)</a>",
            RegexOptions.IgnoreCase | RegexOptions.Singleline);

        public static List<Segment> Parse(string text)
        {
            var list = new List<Segment>();
            int at = 0;
            foreach (Match m in Link.Matches(text))
            {
                if (m.Index > at) list.Add(new Segment { Text = text.Substring(at, m.Index - at) });
                list.Add(new Segment { Text = m.Groups[2].Value, Href = m.Groups[1].Value });
                at = m.Index + m.Length;
            }
            if (at < text.Length) list.Add(new Segment { Text = text.Substring(at) });
            return list;
        }
    }

    /// <summary>A list of nodes drawn as rows under a header of columns; click selects a row.</summary>
    public class AdvTree : Control, ISupportInitialize
    {
        private const int Pad = 4;
        private readonly VScrollBar vbar = new VScrollBar { Visible = false, TabStop = false };
        private Node selectedNode, hotNode, downNode;
        private Cell downLinkCell;
        private bool initializing;

        public AdvTree()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint
                | ControlStyles.ResizeRedraw, true);
            Nodes = new NodeCollection(this);
            Columns = new ColumnHeaderCollection(this);
            BackColor = SystemColors.Window;
            vbar.ValueChanged += (s, e) => Invalidate();
            Controls.Add(vbar);
        }

        public event TreeNodeMouseEventHandler NodeClick;
        /// <summary>Raised with sender = the Cell whose link was clicked.</summary>
        public event MarkupLinkClickEventHandler MarkupLinkClick;

        /// <summary>
        /// This flag is read nowhere, so header borders cannot be dragged to resize columns here.
        /// DotNetBar's AdvTree allows that when the flag is true.
        /// </summary>
        public bool AllowUserToResizeColumns { get; set; } = true;
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public ColumnHeaderCollection Columns { get; }
        /// <summary>
        /// This flag, DragDropNodeCopyEnabled and the two MultiNodeDrag flags are only stored, so
        /// no row can be dragged or dropped here. DotNetBar's AdvTree lets the user drag nodes when
        /// DragDropEnabled is true.
        /// </summary>
        public bool DragDropEnabled { get; set; } = true;
        public bool DragDropNodeCopyEnabled { get; set; } = true;
        /// <summary>
        /// No expand buttons are drawn here, so this width has no effect.
        /// </summary>
        public int ExpandWidth { get; set; } = 14;
        public bool HotTracking { get; set; }
        /// <summary>
        /// Only a vertical scroll bar exists here, so wide columns are clipped at the right edge
        /// instead of getting a horizontal scroll bar.
        /// </summary>
        public bool HScrollBarVisible { get; set; } = true;
        /// <summary>
        /// No key is handled here, so typing does not jump to a matching node as DotNetBar's
        /// keyboard search does.
        /// </summary>
        public bool KeyboardSearchEnabled { get; set; } = true;
        /// <summary>A plain string kept for the designer code; nothing reads it.</summary>
        public string LicenseKey { get; set; } = "";
        public bool MultiNodeDragCountVisible { get; set; } = true;
        public bool MultiNodeDragDropAllowed { get; set; } = true;
        /// <summary>
        /// No connector lines are drawn here, so LineColor has no effect.
        /// </summary>
        public NodeConnector NodesConnector { get; set; }
        /// <summary>
        /// Of the style properties, only NodeStyle.TextColor is used here, for row text;
        /// BackgroundStyle, Styles and the other ElementStyle fields change nothing drawn.
        /// DotNetBar applies the whole ElementStyle.
        /// </summary>
        public ElementStyle NodeStyle { get; set; }
        public string PathSeparator { get; set; } = ";";
        public ElementStyleCollection Styles { get; } = new ElementStyleCollection();
        public NodeCollection Nodes { get; }

        public Node SelectedNode
        {
            get { return selectedNode; }
            set { if (selectedNode == value) return; selectedNode = value; Invalidate(); }
        }

        public void BeginInit() { initializing = true; }
        public void EndInit() { initializing = false; UpdateScroll(); Invalidate(); }

        /// <summary>Selects the node and raises NodeClick, as a left click on its row does.</summary>
        public void PerformNodeClick(Node node)
        {
            if (node == null || node.TreeControl != this) throw new ArgumentException("The node is not in this tree.", nameof(node));
            SelectedNode = node;
            int row = Nodes.IndexOf(node) - FirstRow;
            OnNodeClick(new TreeNodeMouseEventArgs(node, MouseButtons.Left, Pad, ContentTop + row * RowHeight + RowHeight / 2));
        }

        /// <summary>Raises MarkupLinkClick for the first link in the cell, as a click on it does.</summary>
        public void PerformMarkupLinkClick(Cell cell)
        {
            if (cell == null) throw new ArgumentNullException(nameof(cell));
            foreach (var s in Segment.Parse(cell.Text))
                if (s.Href != null) { OnMarkupLinkClick(cell, new MarkupLinkClickEventArgs(s.Text, s.Href)); return; }
            throw new ArgumentException("The cell has no link.", nameof(cell));
        }

        protected virtual void OnNodeClick(TreeNodeMouseEventArgs e) { NodeClick?.Invoke(this, e); }
        protected virtual void OnMarkupLinkClick(Cell sender, MarkupLinkClickEventArgs e) { MarkupLinkClick?.Invoke(sender, e); }

        private int HeaderHeight { get { return Columns.Count > 0 ? Font.Height + 8 : 0; } }
        private int RowHeight { get { return Font.Height + 6; } }
        private int ContentTop { get { return 1 + HeaderHeight; } }
        private int VisibleRows { get { return Math.Max(1, (ClientSize.Height - 1 - ContentTop) / RowHeight); } }
        private int FirstRow { get { return vbar.Visible ? vbar.Value : 0; } }
        private int ContentRight { get { return ClientSize.Width - 1 - (vbar.Visible ? vbar.Width : 0); } }

        internal void NodesChanged()
        {
            if (!Nodes.Contains(hotNode)) hotNode = null;
            if (!initializing) UpdateScroll();
            Invalidate();
        }

        private void UpdateScroll()
        {
            int rows = VisibleRows, count = Nodes.Count;
            bool need = count > rows;
            vbar.SetBounds(ClientSize.Width - 1 - SystemInformation.VerticalScrollBarWidth, 1,
                SystemInformation.VerticalScrollBarWidth, Math.Max(0, ClientSize.Height - 2));
            if (need)
            {
                vbar.Minimum = 0;
                vbar.Maximum = count - 1;
                vbar.LargeChange = rows;
                vbar.SmallChange = 1;
                if (vbar.Value > count - rows) vbar.Value = count - rows;
            }
            else if (vbar.Visible) vbar.Value = 0;
            vbar.Visible = need;
        }

        protected override void OnLayout(LayoutEventArgs e) { base.OnLayout(e); UpdateScroll(); }
        protected override void OnFontChanged(EventArgs e) { base.OnFontChanged(e); UpdateScroll(); Invalidate(); }
        protected override void OnEnabledChanged(EventArgs e) { base.OnEnabledChanged(e); Invalidate(); }

        // Column spans as (x, width); without columns one span covers the row.
        private List<Rectangle> ColumnSpans(int y, int h)
        {
            var list = new List<Rectangle>();
            int x = 1;
            if (Columns.Count == 0) list.Add(new Rectangle(x, y, Math.Max(0, ContentRight - x), h));
            foreach (var c in Columns) { list.Add(new Rectangle(x, y, Math.Max(0, c.Width.Absolute), h)); x += Math.Max(0, c.Width.Absolute); }
            return list;
        }

        // The segments of a cell's text laid out left to right inside the cell rectangle.
        private List<KeyValuePair<Segment, RectangleF>> LayoutCell(Graphics g, string text, Rectangle r, Font linkFont)
        {
            var result = new List<KeyValuePair<Segment, RectangleF>>();
            float x = r.X + Pad;
            using (var f = new StringFormat(StringFormat.GenericTypographic))
            {
                f.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.NoWrap;
                foreach (var s in Segment.Parse(text))
                {
                    float w = g.MeasureString(s.Text, s.Href != null ? linkFont : Font, PointF.Empty, f).Width;
                    float right = Math.Min(x + w + 1, r.Right);
                    if (right > x) result.Add(new KeyValuePair<Segment, RectangleF>(s, new RectangleF(x, r.Y, right - x, r.Height)));
                    x += w;
                }
            }
            return result;
        }

        private void HitTest(Point p, out Node node, out Cell linkCell)
        {
            node = null; linkCell = null;
            if (p.Y < ContentTop || p.X < 1 || p.X >= ContentRight) return;
            int index = FirstRow + (p.Y - ContentTop) / RowHeight;
            if (index < 0 || index >= Nodes.Count) return;
            node = Nodes[index];
            int y = ContentTop + (index - FirstRow) * RowHeight;
            var spans = ColumnSpans(y, RowHeight);
            for (int i = 0; i < spans.Count && i < node.Cells.Count; i++)
            {
                if (!spans[i].Contains(p) || node.Cells[i].Text.IndexOf("<a", StringComparison.OrdinalIgnoreCase) < 0) continue;
                using (var g = CreateGraphics())
                using (var lf = new Font(Font, FontStyle.Underline))
                    foreach (var kv in LayoutCell(g, node.Cells[i].Text, spans[i], lf))
                        if (kv.Key.Href != null && kv.Value.Contains(p)) linkCell = node.Cells[i];
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            HitTest(e.Location, out Node node, out Cell link);
            downNode = null; downLinkCell = null;
            if (link != null && e.Button == MouseButtons.Left) downLinkCell = link;
            else if (node != null) { SelectedNode = node; downNode = node; }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            HitTest(e.Location, out Node node, out Cell link);
            Cell downLink = downLinkCell;
            Node down = downNode;
            downNode = null; downLinkCell = null;
            if (downLink != null && link == downLink)
            {
                foreach (var s in Segment.Parse(link.Text))
                    if (s.Href != null) { OnMarkupLinkClick(link, new MarkupLinkClickEventArgs(s.Text, s.Href)); break; }
            }
            else if (down != null && node == down) OnNodeClick(new TreeNodeMouseEventArgs(node, e.Button, e.X, e.Y));
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            HitTest(e.Location, out Node node, out Cell link);
            Cursor = link != null ? Cursors.Hand : Cursors.Default;
            if (HotTracking && node != hotNode) { hotNode = node; Invalidate(); }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (hotNode != null) { hotNode = null; Invalidate(); }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            ScrollBy(e.Delta);
        }

        private void ScrollBy(int delta)
        {
            if (!vbar.Visible || delta == 0) return;
            int max = Nodes.Count - VisibleRows;
            vbar.Value = Math.Max(0, Math.Min(max, vbar.Value - Math.Sign(delta) * 3));
        }

        // The wheel message goes to the focused control (Mono always), and this tree is often not focusable:
        // while it exists, a filter scrolls it when the wheel turns with the pointer over it.
        private sealed class WheelFilter : IMessageFilter
        {
            private readonly AdvTree tree;
            public WheelFilter(AdvTree tree) { this.tree = tree; }
            public bool PreFilterMessage(ref Message m)
            {
                if (m.Msg != 0x020A || m.HWnd == tree.Handle || !tree.Visible || !tree.Enabled
                    || !tree.RectangleToScreen(tree.ClientRectangle).Contains(MousePosition)) return false;
                tree.ScrollBy((short)(((long)m.WParam >> 16) & 0xFFFF));
                return true;
            }
        }
        private WheelFilter wheelFilter;

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (wheelFilter == null) Application.AddMessageFilter(wheelFilter = new WheelFilter(this));
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            if (wheelFilter != null) { Application.RemoveMessageFilter(wheelFilter); wheelFilter = null; }
            base.OnHandleDestroyed(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            var client = ClientRectangle;
            using (var b = new SolidBrush(BackColor)) g.FillRectangle(b, client);
            int right = ContentRight;
            using (var textFormat = new StringFormat(StringFormat.GenericTypographic))
            using (var linkFont = new Font(Font, FontStyle.Underline))
            using (var gridPen = new Pen(Color.FromArgb(200, 200, 200)))
            {
                textFormat.FormatFlags |= StringFormatFlags.NoWrap | StringFormatFlags.MeasureTrailingSpaces;
                textFormat.LineAlignment = StringAlignment.Center;
                textFormat.Trimming = StringTrimming.EllipsisCharacter;
                if (HeaderHeight > 0)
                {
                    var hr = new Rectangle(1, 1, Math.Max(1, right - 1), HeaderHeight);
                    using (var b = new LinearGradientBrush(hr, Color.FromArgb(250, 250, 250), Color.FromArgb(220, 222, 226), LinearGradientMode.Vertical))
                        g.FillRectangle(b, hr);
                    g.DrawLine(gridPen, 1, hr.Bottom - 1, right, hr.Bottom - 1);
                    var spans = ColumnSpans(1, HeaderHeight);
                    using (var b = new SolidBrush(Enabled ? ForeColor : SystemColors.GrayText))
                        for (int i = 0; i < Columns.Count; i++)
                        {
                            var s = spans[i];
                            g.DrawString(Columns[i].Text, Font, b, new RectangleF(s.X + Pad, s.Y, Math.Max(0, s.Width - Pad), s.Height), textFormat);
                            g.DrawLine(gridPen, s.Right - 1, s.Y + 3, s.Right - 1, s.Bottom - 4);
                        }
                }
                var clip = g.Clip;
                g.SetClip(new Rectangle(1, ContentTop, Math.Max(0, right - 1), Math.Max(0, client.Height - 1 - ContentTop)));
                Color normal = NodeStyle != null && !NodeStyle.TextColor.IsEmpty ? NodeStyle.TextColor : ForeColor;
                for (int i = FirstRow, y = ContentTop; i < Nodes.Count && y < client.Height; i++, y += RowHeight)
                {
                    Node node = Nodes[i];
                    bool selected = node == selectedNode;
                    var row = new Rectangle(1, y, right - 1, RowHeight);
                    if (selected)
                        using (var b = new SolidBrush(Enabled ? SystemColors.Highlight : SystemColors.ControlLight)) g.FillRectangle(b, row);
                    else if (HotTracking && node == hotNode && Enabled)
                        using (var b = new SolidBrush(Color.FromArgb(255, 240, 205))) g.FillRectangle(b, row);
                    Color text = !Enabled ? SystemColors.GrayText : selected ? SystemColors.HighlightText : normal;
                    Color link = !Enabled ? SystemColors.GrayText : selected ? SystemColors.HighlightText : Color.Blue;
                    var spans = ColumnSpans(y, RowHeight);
                    for (int c = 0; c < spans.Count && c < node.Cells.Count; c++)
                        foreach (var kv in LayoutCell(g, node.Cells[c].Text, spans[c], linkFont))
                        {
                            bool isLink = kv.Key.Href != null;
                            using (var b = new SolidBrush(isLink ? link : text))
                            {
                                var r = kv.Value;
                                g.DrawString(kv.Key.Text, isLink ? linkFont : Font, b, new RectangleF(r.X, r.Y, spans[c].Right - r.X, r.Height), textFormat);
                            }
                        }
                }
                g.Clip = clip;
            }
            using (var p = new Pen(Color.FromArgb(140, 140, 140))) g.DrawRectangle(p, 0, 0, client.Width - 1, client.Height - 1);
            base.OnPaint(e);
        }
    }
}
