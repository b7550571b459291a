// Stand-in for the MAM entity search panel (Mam.EntityTransfer.Layout.Windows): a label and an editor for each
// column of a search layout, read into and filled from an EntitySearchCondition.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Mam.EntityTransfer.Search;
using Mam.EntityTransfer.Search.Operators;

namespace Mam.EntityTransfer.Layout.Windows
{
    public interface IWidget
    {
        ColumnDesc Desc { get; }
    }

    public delegate void ColumnDataCollectionReady(IWidget widget, List<object> dataList);

    public delegate string ColumnDataStringTranslate(IWidget widget, object data);

    public interface IEntitySearchPanel
    {
        event ColumnDataCollectionReady ColumnDataCollectionReadyEvent;
        event ColumnDataStringTranslate ColumnDataStringTranslateEvent;
        EntitySearchCondition SearchCondition { get; set; }
        void Draw(IEntityDesc desc, IEntitySearchLayout layout);
        bool IsConditionValid(out string msg);
        void Reload();
    }

    public class WinEntitySearchPanel : IEntitySearchPanel
    {
        private readonly Control _panel;
        private readonly List<Widget> _widgets = new List<Widget>();
        private IEntityDesc _desc;
        private IEntitySearchLayout _layout;

        public WinEntitySearchPanel(Control panel) { _panel = panel; }

        public event ColumnDataCollectionReady ColumnDataCollectionReadyEvent;
        public event ColumnDataStringTranslate ColumnDataStringTranslateEvent;

        public void Draw(IEntityDesc desc, IEntitySearchLayout layout)
        {
            _desc = desc;
            _layout = layout;
            _panel.Controls.Clear();
            _widgets.Clear();
            int y = 8;
            foreach (ColumnDesc column in layout.Columns)
            {
                Widget widget = new Widget { Desc = column };
                List<object> dataList = new List<object>();
                if (column.Type.IsEnum)
                    dataList.AddRange(Enum.GetValues(column.Type).Cast<object>());
                ColumnDataCollectionReadyEvent?.Invoke(widget, dataList);
                if (dataList.Count > 0)
                {
                    ComboBox combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
                    foreach (object data in dataList)
                    {
                        string text = data is SlotValue ? null : ColumnDataStringTranslateEvent?.Invoke(widget, data);
                        combo.Items.Add(new Entry { Data = data, Text = text ?? data.ToString() });
                    }
                    widget.Editor = combo;
                }
                else
                {
                    widget.Editor = new TextBox();
                }
                _panel.Controls.Add(new Label { Text = column.Name, Location = new Point(8, y + 3), AutoSize = true });
                widget.Editor.SetBounds(120, y, 180, 21);
                _panel.Controls.Add(widget.Editor);
                _widgets.Add(widget);
                y += 28;
            }
            SearchCondition = null;
        }

        public bool IsConditionValid(out string msg)
        {
            Widget invalid = _widgets.Find(widget => !widget.IsValid);
            msg = invalid == null ? string.Empty : invalid.Desc.Name + " must be a number: " + invalid.Editor.Text;
            return invalid == null;
        }

        public EntitySearchCondition SearchCondition
        {
            get
            {
                EntitySearchCondition cond = new EntitySearchCondition { EntityName = _desc.Name };
                foreach (Widget widget in _widgets)
                {
                    if (widget.Data != null)
                        cond.Add(new Condition(widget.Desc.Name, false, widget.Op, widget.Data));
                }
                return cond;
            }
            set
            {
                _widgets.ForEach(widget => widget.Data = null);
                foreach (ConditionList list in value?.Items ?? new List<ConditionList>())
                {
                    foreach (Condition cond in list.Items)
                    {
                        Widget widget = _widgets.Find(w => w.Desc.Name == cond.Name);
                        if (widget != null && !cond.UseNot && cond.Op.GetType() == widget.Op.GetType())
                            widget.Data = cond.Data;
                    }
                }
            }
        }

        public void Reload()
        {
            EntitySearchCondition cond = SearchCondition;
            Draw(_desc, _layout);
            SearchCondition = cond;
        }

        private class Entry
        {
            public object Data;
            public string Text;

            public override string ToString() => Text;
        }

        private class Widget : IWidget
        {
            public ColumnDesc Desc { get; set; }
            public Control Editor;

            private bool IsNumber => Editor is TextBox && Desc.Type == typeof(int);

            public bool IsValid => !IsNumber || Editor.Text.Trim().Length == 0 || int.TryParse(Editor.Text.Trim(), out _);

            public ICompareOperator Op =>
                Desc.Type == typeof(string) ? new CompareOperatorInclude() : (ICompareOperator)new CompareOperatorEqual();

            public object Data
            {
                get
                {
                    if (Editor is ComboBox combo)
                    {
                        object data = (combo.SelectedItem as Entry)?.Data;
                        return data is SlotValue ? null : data;
                    }
                    string text = Editor.Text.Trim();
                    if (text.Length == 0)
                        return null;
                    return IsNumber ? (int.TryParse(text, out int number) ? (object)number : null) : text;
                }
                set
                {
                    if (Editor is ComboBox combo)
                    {
                        int index = combo.Items.Count > 0 && ((Entry)combo.Items[0]).Data is SlotValue ? 0 : -1;
                        for (int i = 0; value != null && i < combo.Items.Count; i++)
                        {
                            if (new CompareOperatorEqual().Match(((Entry)combo.Items[i]).Data, value))
                                index = i;
                        }
                        combo.SelectedIndex = index;
                    }
                    else
                    {
                        Editor.Text = value?.ToString() ?? string.Empty;
                    }
                }
            }
        }
    }
}
