/*
 * Acts as a single-selection drop-down: a flat skinned button that opens a ContextMenuStrip of
 * captioned items. The checked item marks the selection, and the button text shows it. Clicking an
 * item routes through MenuItemSelected, which checks only that item and raises SelectionChanged.
 * Styling and the menu width come from OnCreateControl, while AddMenuItem copies the button width
 * each time it runs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WelraTia.Custom_Controls
{
    class CustomDropDown : Button
    {
        ContextMenuStrip fMenu = new ContextMenuStrip();

        public event ValueChanged SelectionChanged;

        protected virtual void OnSelectionChanged(EventArgs e)
        {
            if (SelectionChanged != null)
            {
                SelectionChanged(this, e);
            }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // Any exception from the skin lookup or styling is swallowed, and properties already
            // assigned stay as they are.
            try
            {
                Font = SkinManager.Instance.SkinFonts.DropDownFont;
                ForeColor = SkinManager.Instance.SkinFonts.DropDownFgColor;
                FlatStyle = FlatStyle.Flat;
                FlatAppearance.BorderSize = 0;

                // Set the background image to stretch, so we
                // only have to supply one, and not a left and right for
                // it to stretch in between    
                BackgroundImageLayout = ImageLayout.Stretch;

                // Set the background images
                BackgroundImage = SkinManager.Instance.DropDownBg;

                // Set the image to the down arrow ...
                Image = SkinManager.Instance.DropDownIcon;

                // Align the text to the left and the image to the right
                TextAlign = ContentAlignment.MiddleLeft;
                ImageAlign = ContentAlignment.MiddleRight;

                // Get rid of some unnecessary elements
                fMenu.ShowCheckMargin = false;
                fMenu.ShowImageMargin = false;
                fMenu.Renderer = new CustomStripRenderer();
                fMenu.AutoSize = false;
                fMenu.Width = Width;

            }
            catch (Exception ) { }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            // Opens the menu over the button's top-left corner rather than below it.
            fMenu.Show(this, new Point(0, 0));
        }

        public void AddMenuItem(string caption)
        {
            // Captions double as item keys, so a duplicate caption is ignored.
            if (!fMenu.Items.ContainsKey(caption))
            {
                ToolStripMenuItem menuItem = new ToolStripMenuItem(caption, null, MenuItemSelected);
                menuItem.Name = caption;
                menuItem.AutoSize = false;
                menuItem.Width = Width;
                fMenu.Items.Add(menuItem);
                // Height is the item count times the first item's height plus 4 pixels; three
                // 22-pixel items give 70.
                fMenu.Height = (fMenu.Items.Count * fMenu.Items[0].Height) + 4;
            }
        }

        /// <summary>
        /// This overload clicks the item, so MenuItemSelected runs and SelectionChanged is raised,
        /// unlike the text overload; an out-of-range index throws from the item collection.
        /// </summary>
        public void SelectMenuItem(int idx)
        {
            Text = fMenu.Items[idx].Text;
            ClearAllSelections();
            ((ToolStripMenuItem)fMenu.Items[idx]).Checked = true;
            ((ToolStripMenuItem)fMenu.Items[idx]).PerformClick();
        }

        public void SelectMenuItem(string text)
        {
            Text = text;
            // Checks items whose text matches and unchecks the rest without raising
            // SelectionChanged; if nothing matches, nothing stays checked.
            foreach (ToolStripMenuItem i in fMenu.Items)
            {
                i.Checked = (i.Text == text);
            }
        }

        public int SelectedMenuItemIndex()
        {
            // Returns the last checked item's index, or 0 when none is checked or the menu is
            // empty.
            int retVal = 0;
            foreach (ToolStripMenuItem i in fMenu.Items)
            {
                if (i.Checked)
                {
                    retVal = fMenu.Items.IndexOf(i);
                }
            }
            return retVal;
        }

        public int ItemCount()
        {
            return fMenu.Items.Count;
        }

        public ToolStripItemCollection MenuItems
        {
            get { return fMenu.Items; }
        }
        public void Clear()
        {
            fMenu.Items.Clear();
        }

        private void ClearAllSelections()
        {
            foreach (ToolStripMenuItem menuItem in fMenu.Items)
            {
                menuItem.Checked = false;
            }
        }

        void MenuItemSelected(Object sender, EventArgs eArgs)
        {
            ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
            Text = menuItem.Text;
            SelectMenuItem(menuItem.Text);
            OnSelectionChanged(EventArgs.Empty);
        }
    }
}
