using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
namespace WELMERIO.Controls.Custom
{
    [Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    [DebuggerNonUserCode()]
    [ToolboxBitmap(typeof(RComboBox), "RComboBox.ico")]
    public partial class RComboBox : System.Windows.Forms.UserControl, infcSelection
    {

        //UserControl overrides dispose to clean up the component list.
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {

            try
            {
                if (disposing && components != null)
                {
                    if (_bolAutoLayoutPersistChange)
                    {
                        SavePopupLayout();
                    }
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }

        }

        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RComboBox));
            this.tlpGrid = new System.Windows.Forms.TableLayoutPanel();
            this.txt1 = new System.Windows.Forms.TextBox();
            this.txt2 = new System.Windows.Forms.TextBox();
            this.txt3 = new System.Windows.Forms.TextBox();
            this.cmdDropDown = new System.Windows.Forms.Button();
            this.tlpTip = new System.Windows.Forms.ToolTip(this.components);
            this.tlpGrid.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpGrid
            // 
            this.tlpGrid.AutoSize = true;
            this.tlpGrid.ColumnCount = 4;
            this.tlpGrid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33332f));
            this.tlpGrid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33334f));
            this.tlpGrid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33334f));
            this.tlpGrid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpGrid.Controls.Add(this._txt1, 0, 0);
            this.tlpGrid.Controls.Add(this._txt2, 1, 0);
            this.tlpGrid.Controls.Add(this._txt3, 2, 0);
            this.tlpGrid.Controls.Add(this._cmdDropDown, 3, 0);
            this.tlpGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpGrid.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
            this.tlpGrid.Location = new System.Drawing.Point(1, 1);
            this.tlpGrid.Margin = new System.Windows.Forms.Padding(0);
            this.tlpGrid.Name = "tlpGrid";
            this.tlpGrid.RowCount = 1;
            this.tlpGrid.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpGrid.Size = new System.Drawing.Size(149, 20);
            this.tlpGrid.TabIndex = 0;
            // 
            // txt1
            // 
            this._txt1.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this._txt1.BackColor = System.Drawing.SystemColors.Window;
            this._txt1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._txt1.Location = new System.Drawing.Point(3, 3);
            this._txt1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this._txt1.Name = "txt1";
            this._txt1.ReadOnly = true;
            this._txt1.Size = new System.Drawing.Size(37, 13);
            this._txt1.TabIndex = 0;
            // 
            // txt2
            // 
            this._txt2.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this._txt2.BackColor = System.Drawing.SystemColors.Window;
            this._txt2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._txt2.Location = new System.Drawing.Point(46, 3);
            this._txt2.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this._txt2.Name = "txt2";
            this._txt2.ReadOnly = true;
            this._txt2.Size = new System.Drawing.Size(38, 13);
            this._txt2.TabIndex = 1;
            this._txt2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txt3
            // 
            this._txt3.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this._txt3.BackColor = System.Drawing.SystemColors.Window;
            this._txt3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._txt3.Location = new System.Drawing.Point(90, 3);
            this._txt3.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this._txt3.Name = "txt3";
            this._txt3.ReadOnly = true;
            this._txt3.Size = new System.Drawing.Size(38, 13);
            this._txt3.TabIndex = 2;
            this._txt3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // cmdDropDown
            // 
            this._cmdDropDown.AutoSize = true;
            this._cmdDropDown.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._cmdDropDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this._cmdDropDown.Dock = System.Windows.Forms.DockStyle.Fill;
            this._cmdDropDown.FlatAppearance.BorderSize = 0;
            this._cmdDropDown.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(234, 243, 252);
            this._cmdDropDown.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._cmdDropDown.Image = ((System.Drawing.Image)(resources.GetObject("cmdDropDown.Image")));
            this._cmdDropDown.Location = new System.Drawing.Point(131, 0);
            this._cmdDropDown.Margin = new System.Windows.Forms.Padding(0);
            this._cmdDropDown.MinimumSize = new System.Drawing.Size(17, 20);
            this._cmdDropDown.Name = "cmdDropDown";
            this._cmdDropDown.Size = new System.Drawing.Size(18, 20);
            this._cmdDropDown.TabIndex = 3;
            this._cmdDropDown.TabStop = false;
            this._cmdDropDown.UseVisualStyleBackColor = true;
            // 
            // RComboBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.tlpGrid);
            this.DoubleBuffered = true;
            this.Name = "RComboBox";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.Size = new System.Drawing.Size(151, 22);
            this.tlpGrid.ResumeLayout(false);
            this.tlpGrid.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        internal virtual TextBox txt1
        {
            get
            {
                return _txt1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = new EventHandler(txt1_GotFocus);
                KeyEventHandler keyEventHandler = new KeyEventHandler(txt123_KeyDown);
                KeyPressEventHandler keyPressEventHandler = new KeyPressEventHandler(txt123_KeyPress);
                KeyEventHandler keyEventHandler1 = new KeyEventHandler(txt123_KeyUp);
                EventHandler eventHandler1 = new EventHandler(txt1_Leave);
                EventHandler eventHandler2 = new EventHandler(txt1_TextChanged);
                TextBox __txt1 = _txt1;
                if (__txt1 != null)
                {
                    __txt1.GotFocus -= eventHandler;
                    __txt1.KeyDown -= keyEventHandler;
                    __txt1.KeyPress -= keyPressEventHandler;
                    __txt1.KeyUp -= keyEventHandler1;
                    __txt1.Leave -= eventHandler1;
                    __txt1.TextChanged -= eventHandler2;
                }
                _txt1 = value;
                __txt1 = _txt1;
                if (__txt1 != null)
                {
                    __txt1.GotFocus += eventHandler;
                    __txt1.KeyDown += keyEventHandler;
                    __txt1.KeyPress += keyPressEventHandler;
                    __txt1.KeyUp += keyEventHandler1;
                    __txt1.Leave += eventHandler1;
                    __txt1.TextChanged += eventHandler2;
                }
            }
        }

        internal virtual TextBox txt2
        {
            get
            {
                return _txt2;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                KeyEventHandler keyEventHandler = new KeyEventHandler(txt123_KeyDown);
                KeyPressEventHandler keyPressEventHandler = new KeyPressEventHandler(txt123_KeyPress);
                KeyEventHandler keyEventHandler1 = new KeyEventHandler(txt123_KeyUp);
                EventHandler eventHandler = new EventHandler(txt2_Leave);
                EventHandler eventHandler1 = new EventHandler(txt2_TextChanged);
                TextBox __txt2 = _txt2;
                if (__txt2 != null)
                {
                    __txt2.KeyDown -= keyEventHandler;
                    __txt2.KeyPress -= keyPressEventHandler;
                    __txt2.KeyUp -= keyEventHandler1;
                    __txt2.Leave -= eventHandler;
                    __txt2.TextChanged -= eventHandler1;
                }
                _txt2 = value;
                __txt2 = _txt2;
                if (__txt2 != null)
                {
                    __txt2.KeyDown += keyEventHandler;
                    __txt2.KeyPress += keyPressEventHandler;
                    __txt2.KeyUp += keyEventHandler1;
                    __txt2.Leave += eventHandler;
                    __txt2.TextChanged += eventHandler1;
                }
            }
        }

        internal virtual TextBox txt3
        {
            get
            {
                return _txt3;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                KeyEventHandler keyEventHandler = new KeyEventHandler(txt123_KeyDown);
                KeyPressEventHandler keyPressEventHandler = new KeyPressEventHandler(txt123_KeyPress);
                KeyEventHandler keyEventHandler1 = new KeyEventHandler(txt123_KeyUp);
                EventHandler eventHandler = new EventHandler(txt3_Leave);
                EventHandler eventHandler1 = new EventHandler(txt3_TextChanged);
                TextBox __txt3 = _txt3;
                if (__txt3 != null)
                {
                    __txt3.KeyDown -= keyEventHandler;
                    __txt3.KeyPress -= keyPressEventHandler;
                    __txt3.KeyUp -= keyEventHandler1;
                    __txt3.Leave -= eventHandler;
                    __txt3.TextChanged -= eventHandler1;
                }
                _txt3 = value;
                __txt3 = _txt3;
                if (__txt3 != null)
                {
                    __txt3.KeyDown += keyEventHandler;
                    __txt3.KeyPress += keyPressEventHandler;
                    __txt3.KeyUp += keyEventHandler1;
                    __txt3.Leave += eventHandler;
                    __txt3.TextChanged += eventHandler1;
                }
            }
        }

        internal virtual ToolTip tlpTip
        {
            get
            {
                return _tlpTip;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _tlpTip = value;
            }
        }

        internal virtual Button cmdDropDown
        {
            get
            {
                return _cmdDropDown;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = new EventHandler(cmdDropDown_Click);
                Button __cmdDropDown = _cmdDropDown;
                if (__cmdDropDown != null)
                {
                    __cmdDropDown.Click -= eventHandler;
                }
                _cmdDropDown = value;
                __cmdDropDown = _cmdDropDown;
                if (__cmdDropDown != null)
                {
                    __cmdDropDown.Click += eventHandler;
                }
            }
        }

        private TableLayoutPanel _tlpGrid;

        private TableLayoutPanel tlpGrid
        {
            get
            {
                return _tlpGrid;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _tlpGrid = value;
            }
        }

        private TextBox _txt1;

        private TextBox _txt2;

        private TextBox _txt3;

        private ToolTip _tlpTip;

        private Button _cmdDropDown;
    }
}
