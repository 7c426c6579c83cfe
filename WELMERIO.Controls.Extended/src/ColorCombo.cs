/*
 * Provides a drop-down list of color names that draws a swatch beside each name and exposes the
 * selected item as a Color. Setting ItemColorCategory fills the list by reflecting over the public
 * static properties of SystemColors, Color, or both. The constructor leaves the list empty. The
 * owner-draw handler turns each item's text back into a color with Color.FromName, and
 * SelectedColor does the same for the current item. In design mode the category does not fill the
 * list, and SelectedColor replaces the list with the chosen name instead.
 */
namespace WELMERIO.Controls.Extended
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    [DebuggerNonUserCode, ToolboxBitmap(typeof(System.Windows.Forms.ComboBox))]
    public class ColorCombo : System.Windows.Forms.ComboBox
    {
        private IContainer components;
        private ColorCategory _colorCategory;

        public ColorCombo()
        {
            this._colorCategory = ColorCategory.WebColor;
            this.InitializeComponent();
            // Fixed owner drawing sends item painting to ColorCombo_DrawItem. The DropDownList
            // style lets users pick only names already in the list and not type their own.
            base.DrawMode = DrawMode.OwnerDrawFixed;
            base.DropDownStyle = ComboBoxStyle.DropDownList;
            base.IntegralHeight = false;
            base.Items.Clear();
        }

        private void ColorCombo_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Index is -1 when there is no list item to paint, so there is no name to read.
            if (e.Index >= 0)
            {
                ComboBox box = sender as ComboBox;
                if (box != null)
                {
                    string name = box.Items[e.Index].ToString();
                    Font font = box.Font;
                    Color c = Color.FromName(name);
                    e.DrawBackground();
                    // The swatch is a square sized from the item height. For a 16-pixel item it
                    // sits at x 4, 2 pixels below the item top, 16 wide and 12 tall, and the name
                    // starts 20 pixels right of the item's left edge.
                    Rectangle bounds = new Rectangle(4, e.Bounds.Top + 2, e.Bounds.Height, e.Bounds.Height - 4);
                    using (SolidBrush brush = new SolidBrush(c))
                    {
                        e.Graphics.FillRectangle(brush, bounds);
                    }
                    e.Graphics.DrawString(name, font, Brushes.Black, new RectangleF((float) (e.Bounds.X + bounds.Width + 4), (float) e.Bounds.Y, (float) e.Bounds.Width, (float) e.Bounds.Height));
                    e.DrawFocusRectangle();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            base.SuspendLayout();
            base.DrawItem += new DrawItemEventHandler(this.ColorCombo_DrawItem);
            base.ResumeLayout(false);
        }

        private void InitSystemColorItemList()
        {
            PropertyInfo[] properties = typeof(SystemColors).GetProperties(BindingFlags.Static | BindingFlags.Public | BindingFlags.DeclaredOnly);
            base.Items.Clear();
            foreach (PropertyInfo info in properties)
            {
                base.Items.Add(info.Name);
            }
        }

        private void InitSystemNWebColorItemList()
        {
            Type systemColorsType = typeof(SystemColors);
            Type colorType = typeof(Color);
            PropertyInfo[] systemColorProperties = systemColorsType.GetProperties(BindingFlags.Static | BindingFlags.Public | BindingFlags.DeclaredOnly);
            PropertyInfo[] webColorProperties = colorType.GetProperties(BindingFlags.Static | BindingFlags.Public | BindingFlags.DeclaredOnly);
            base.Items.Clear();
            foreach (PropertyInfo info in systemColorProperties)
            {
                base.Items.Add(info.Name);
            }
            // The loop starts at 1, so the first static property that reflection returns for Color
            // is left out of the list.
            for (int i = 1; i < webColorProperties.Length; i++)
            {
                base.Items.Add(webColorProperties[i].Name);
            }
        }

        private void InitWebColorItemList()
        {
            PropertyInfo[] properties = typeof(Color).GetProperties(BindingFlags.Static | BindingFlags.Public | BindingFlags.DeclaredOnly);
            base.Items.Clear();
            for (int i = 1; i < properties.Length; i++)
            {
                base.Items.Add(properties[i].Name);
            }
        }

        [Category("WELMERIO")]
        public ColorCategory ItemColorCategory
        {
            get
            {
                return this._colorCategory;
            }
            set
            {
                // The setter also proceeds when the list is empty, so assigning the current
                // category right after construction still fills the list.
                if ((this._colorCategory != value) || (base.Items.Count <= 0))
                {
                    this._colorCategory = value;
                    if (base.DesignMode)
                    {
                        base.Items.Clear();
                    }
                    else
                    {
                        switch (this._colorCategory)
                        {
                            case ColorCategory.SystemColor:
                                this.InitSystemColorItemList();
                                break;

                            case ColorCategory.WebColor:
                                this.InitWebColorItemList();
                                break;

                            case ColorCategory.BothColor:
                                this.InitSystemNWebColorItemList();
                                break;
                        }
                    }
                }
            }
        }

        [Category("WELMERIO")]
        public Color SelectedColor
        {
            get
            {
                // With no usable selection, the getter adds a default name to the list and selects
                // it. Reading this property can therefore change Items and SelectedIndex.
                if (((base.SelectedIndex < 0) || (base.SelectedItem == null)) || (base.SelectedItem.ToString().Length == 0))
                {
                    Color defaultColor;
                    if (this._colorCategory == ColorCategory.SystemColor)
                    {
                        defaultColor = SystemColors.Window;
                    }
                    else
                    {
                        defaultColor = Color.White;
                    }
                    // Example: with the WebColor category and nothing selected, this appends
                    // White, selects it and returns Color.White.
                    base.SelectedIndex = base.Items.Add(defaultColor.Name);
                    return defaultColor;
                }
                return Color.FromName(base.SelectedItem.ToString());
            }
            set
            {
                if (base.DesignMode)
                {
                    // In design mode a color that does not match the category is ignored. A
                    // matching color becomes the only item, so the SelectedItem assignment that
                    // follows can find it.
                    if (((this._colorCategory == ColorCategory.WebColor) && value.IsSystemColor) || ((this._colorCategory == ColorCategory.SystemColor) && !value.IsSystemColor))
                    {
                        return;
                    }
                    base.Items.Clear();
                    base.Items.Add(value.Name);
                }
                base.SelectedItem = value.Name;
            }
        }

        /// <summary>
        /// Chooses which reflected color names ItemColorCategory loads. BothColor lists the system
        /// colors first and then the web colors.
        /// </summary>
        public enum ColorCategory
        {
            SystemColor,
            WebColor,
            BothColor
        }
    }
}
