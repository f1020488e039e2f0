using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Linq;
using System.ComponentModel;

namespace CALLEMEX.Common.UI.Controls
{
    /// <summary>
    /// Extends the ComboBox control control with the ability to display items in categories within the list
    /// </summary>
    [ToolboxItem(true)]
    public class CategoryComboBox : ComboBox
    {
        private string m_categoryMember;
        /// <summary>
        /// Marker used as the category of items that have none, so they share one group and get no
        /// heading. An item whose category text equals this marker is treated as having no
        /// category.
        /// </summary>
        private const string NO_CAT_SENTINEL = "~!@!@#$@#%@";

        /// <summary>
        /// Initializes the new instance of the extended combo box
        /// </summary>
        public CategoryComboBox() : base()
        {
            // Variable owner drawing makes the control call OnMeasureItem for each item, so
            // heading items can be taller than the rest. Without it the doubled height below would
            // be ignored.
            DrawMode = DrawMode.OwnerDrawVariable;
        }

        /// <summary>
        /// The name of the member property that contains the category
        /// </summary>
        [Category("Data")]
        public string CategoryMember
        {
            get { return m_categoryMember; }
            set
            {
                m_categoryMember = value;
                // Triggers a repaint so the edit area and the list pick up the new categories.
                this.Invalidate();
            }
        }

        /// <summary>
        /// Returns the category for an item of a particular index
        /// </summary>
        /// <param name="index">Item index</param>
        /// <returns>Category Name</returns>
        protected string GetItemCategory(int index)
        {
            string retValue = null;
            object item = Items[index];

            // this could be adapted to retrieve categories in a variety of
            // ways including interface, custom delegate etc

            // get category via a member property (by default)
            if (!string.IsNullOrEmpty(m_categoryMember))
            {
                // The member is looked up by name as a public instance property on each item's
                // runtime type. Items of different types may therefore resolve it differently or
                // not at all.
                PropertyInfo pi = item.GetType().GetProperty(m_categoryMember);
                if (pi != null)
                {
                    object value = pi.GetValue(item, null);
                    if (value != null)
                    {
                        retValue = value.ToString();
                    }
                }
            }

            // no category use sentinel
            if (string.IsNullOrEmpty(retValue))
            {
                // A null value, a missing property, an empty CategoryMember and an empty category
                // string all fall back to the marker.
                retValue = NO_CAT_SENTINEL;
            }

            return retValue;
        }

        /// <summary>
        /// Returns a dictionary of categories and a list of the indexes 
        /// of the items which are assigned to that category with the list
        /// </summary>
        /// <returns>Dictionary where each record contains a category name and the indexes of the items in that category</returns>
        protected Dictionary<string, List<int>> GetItemCategories()
        {
            Dictionary<string, List<int>> retValue = new Dictionary<string, List<int>>();

            for (int index = 0; index < Items.Count; index++)
            {
                string category = GetItemCategory(index);
                List<int> list = null;

                // Keys are the category text compared as exact, case-sensitive strings. Because
                // indexes are added in ascending order, position 0 in each list is the lowest item
                // index in that category, even when its items are not adjacent in Items.
                if (!retValue.TryGetValue(category, out list))
                {
                    list = new List<int>();
                    retValue.Add(category, list);
                }

                list.Add(index);
            }

            return retValue;
        }

        /// <summary>
        /// Allows the item height to be specified that is used in measurments.
        /// Also widens each item to allow for the drop down arrow
        /// </summary>
        /// <param name="e">Measure item event arguments</param>
        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            base.OnMeasureItem(e);

            // index of item being measured
            int index = e.Index;

            // The whole category map is rebuilt from every item on each measure and each draw, so
            // every call reads the category property of all items.
            Dictionary<string, List<int>> categories = GetItemCategories();
            string category = GetItemCategory(index);
            List<int> items;

            // if its the first item we add extra height to
            // accommodate the category display
            if ((category != NO_CAT_SENTINEL) && (categories.TryGetValue(category, out items)))
            {
                // Only the lowest-indexed item of a category is doubled, for example 13 to 26
                // pixels. OnDrawItem draws the heading in the top 15 pixels of that item and its
                // text below.
                if (items.IndexOf(index) == 0)
                {
                    // first item of a category needs room for the category heading
                    e.ItemHeight = e.ItemHeight * 2;
                }
            }

            //Allow for drop Down arrow
            e.ItemWidth = e.ItemWidth + 15;
        }

        /// <summary>
        /// Converts the item index to its display index based on all the
        /// items being ordered by their category
        /// </summary>
        /// <param name="itemIndex">Item index</param>
        /// <returns>Display index</returns>
        protected int ItemIndexToDisplayIndex(int itemIndex)
        {
            bool found = false;
            int retValue = 0;

            // Categories are visited in sorted key order using the default string comparer. For
            // example, with "B" holding items 0 and 2 and "A" holding item 1, item 2 maps to
            // display index 1 (the one item in "A") plus 1, which is 2. An index found in no
            // category returns the total item count.
            foreach (var kv in GetItemCategories().OrderBy(kv => kv.Key))
            {
                int index = kv.Value.IndexOf(itemIndex);
                if (index >= 0)
                {
                    retValue += index;
                    found = true;
                    break;
                }
                else
                {
                    retValue += kv.Value.Count;
                }
            }

            return retValue;
        }

        /// <summary>
        /// Converts the display item index to its item index based on all the
        /// items being ordered by their category
        /// </summary>
        /// <param name="displayIndex">Display index</param>
        /// <returns>Item index</returns>
        protected int DisplayIndexToItemIndex(int displayIndex)
        {
            int retValue = -1;
            bool found = false;

            // This is the inverse walk over the same sorted order. With the same example, display
            // index 1 first skips the one item in "A", leaving 0, and yields item 0 of "B". A
            // display index at or beyond the item count returns -1.
            foreach (var kv in GetItemCategories().OrderBy(kv => kv.Key))
            {
                int items = kv.Value.Count;
                if (items <= displayIndex)
                {
                    displayIndex -= items;
                }
                else
                {
                    retValue = kv.Value[displayIndex];
                    found = true;
                    break;
                }
            }

            return retValue;
        }

        /// <summary>
        /// Control is being asked to draw itself
        /// </summary>
        /// <param name="e">Drawing arguments</param>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            bool disabled = ((e.State & DrawItemState.Disabled) == DrawItemState.Disabled);

            // An index of -1 means there is no item to draw, for example when nothing is selected.
            // Only the background is painted, in the same colours used for real items.
            if (e.Index == -1)
            {
                // nothing to draw
                if (disabled)
                {
                    // make disabled background colour, same used by combo box
                    using (Brush brush = new SolidBrush(SystemColors.Control))
                    {
                        e.Graphics.FillRectangle(brush, e.Bounds);
                    }
                }
                else
                {
                    // make enabled background colour, using OS background colour
                    e.DrawBackground();
                }

                return;
            }

            int index = e.Index;

            Dictionary<string, List<int>> categories = GetItemCategories();

            // work out a brush to draw text with
            using (SolidBrush brush = new SolidBrush(disabled ? SystemColors.GrayText : e.ForeColor))
            {
                string category = GetItemCategory(index);

                // The edit portion shows the selected item with its category beside it instead of
                // as a heading.
                if ((e.State & DrawItemState.ComboBoxEdit) == DrawItemState.ComboBoxEdit)
                {
                    // item in the edit (not a drop down list item)
                    if (!disabled)
                    {
                        // use OS background colour
                        e.DrawBackground();
                    }
                    else
                    {
                        // use combobox disabled background colour
                        using (Brush bgBrush = new SolidBrush(SystemColors.Control))
                        {
                            e.Graphics.FillRectangle(bgBrush, e.Bounds);
                        }
                    }

                    if (category != NO_CAT_SENTINEL)
                    {
                        // this is selected item in the edit
                        // need to see if it has a category

                        // extra room we need after the item so we can draw the item
                        // text and fully justify the category text
                        SizeF size = e.Graphics.MeasureString(GetItemText(Items[index]), e.Font);
                        // This is the width left beside the item text. With bounds 200 wide and
                        // item text 80 wide, the category gets the first 120 pixels and the item
                        // text starts at the right edge of that area.
                        float extraRoom = e.Bounds.Width - size.Width;
                        RectangleF rect = new RectangleF(e.Bounds.Location, new SizeF(extraRoom, e.Bounds.Height));

                        using (StringFormat format = new StringFormat())
                        {
                            // ellipsis (...) will be used if category name is too long
                            format.Trimming = StringTrimming.EllipsisPath;

                            // draw category text
                            using (Font font = new Font(e.Font, FontStyle.Bold))
                            {
                                // The category is drawn in bold and trimmed with an ellipsis so it
                                // stays within the space left beside the item text.
                                e.Graphics.DrawString(category, font, brush, rect, format);
                            }
                        }

                        // draw actual item text next to category text
                        e.Graphics.DrawString(GetItemText(Items[index]), e.Font, brush, new PointF(rect.Right, e.Bounds.Y));
                    }
                    else
                    {
                        // no category draw just the text                        
                        e.Graphics.DrawString(GetItemText(Items[index]), e.Font, brush, e.Bounds);
                    }

                    return;
                }
                else
                {
                    // this is an item in the drop list
                    if (category != NO_CAT_SENTINEL)
                    {
                        // if its the first item in its category
                        // draw the category - a different case is
                        // required for the selected item due
                        // to the extra spacing required for such items
                        if (categories[category].IndexOf(index) == 0)
                        {
                            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                            {
                                // draw background highlight the way the OS does it
                                e.Graphics.FillRectangle(SystemBrushes.Highlight, new Rectangle(e.Bounds.X, e.Bounds.Y + 15, e.Bounds.Width, e.Bounds.Height - 15));
                            }
                            else
                            {
                                // use OS background colour
                                e.DrawBackground();
                            }

                            // draw category with bold version of listboxes font
                            using (Font bold = new Font(Font, FontStyle.Bold))
                            {
                                // The heading always uses the control text colour, even when the
                                // control is disabled.
                                e.Graphics.DrawString(category, bold, SystemBrushes.ControlText, e.Bounds.Location);
                            }

                            // draw the item text in listboxes font always
                            e.Graphics.DrawString(GetItemText(Items[index]), Font, brush, new PointF(e.Bounds.Location.X + 15, e.Bounds.Location.Y + 15));
                            return;
                        }
                        else
                        {
                            // its not the first in its category so draw it
                            // like a normal item but with an indent
                            e.DrawBackground();
                            // This uses the same 15-pixel indent as the first item so all items in
                            // a category line up.
                            e.Graphics.DrawString(GetItemText(Items[index]), Font, brush, new Point(e.Bounds.X + 15, e.Bounds.Y));
                            return;
                        }
                    }

                    // fall through here if there is no category

                    // nothing special just draw item like normal
                    e.DrawBackground();
                    // Items without a category are drawn unindented across the full bounds.
                    e.Graphics.DrawString(GetItemText(Items[index]), Font, brush, e.Bounds);
                }
            }
        }

    }
}
