/*
 * Builds a vertical form of input controls from an XML definition, stacks them on a gradient
 * panel, and applies declarative rules that enable, disable or set one control when another takes
 * a given value. CreateUserCtrlFromXmlDefination clears the host, reads the root flags, creates
 * each control, wires its events and registers it by name in a dictionary. It then parses the
 * Rules element and adds a bottom info panel and an optional progress bar. Value changes flow into
 * HostedCtrl_ValueChanged, which gathers the related rules, sorts them by Order and hands each
 * match to SetTargerCtrlValue. The _processRules flag is off while a definition loads and while
 * rules are applied, so changes that rules make do not start rule processing again; Enter key
 * presses and closed check box selections move focus along the dock order.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Globalization;
using WELMERIO.Controls.Custom;
using System.Threading;

#endregion

namespace WELMERIO.Report.ReportCtrls
{
    /// <summary>
    /// UserControl whose only direct child is pnlGradient; every generated control lives on that
    /// panel and is also indexed by name in _controlCollectionBackUp, which is what the lookup
    /// methods search.
    /// </summary>
    public class SelectionHoster : UserControl
    {
        #region Fields

        /// <summary>
        /// Name-to-control index of the controls created from the definition, including the
        /// progress bar under EX_PBAR and the info panel under #INFOTEXT#; AddUserControl does not
        /// add to it. Dictionary.Add throws on a duplicate key, so two controls in one definition
        /// cannot share a name.
        /// </summary>
        private Dictionary<string, Control> _controlCollectionBackUp;
        /// <summary>
        /// Info text taken off each child when MapChildrenInfoText is on, keyed by control name,
        /// and shown in the info panel when that child gains focus.
        /// </summary>
        private Dictionary<string, string> _controlInfoText;
        private bool _showProgressBar;
        /// <summary>
        /// Rules parsed from the Rules element, in document order; cleared by ClearAllCtrl.
        /// </summary>
        private List<Rule> _listOfRules;
        /// <summary>
        /// Gate for HostedCtrl_ValueChanged: false from ClearAllCtrl until loading ends, and false
        /// while rules are applied, so value changes raised during either are ignored.
        /// </summary>
        private bool _processRules;
        private bool _showInfoPanel;
        /// <summary>
        /// Backing field of MapChildrenInfoText; HostedControl_Enter reads it directly.
        /// </summary>
        private bool _mapChildeenInfoText;
        private IContainer components;
        private TPnlGradient pnlGradient;
        /// <summary>
        /// Timer with a 200 ms interval, set in InitializeComponent, that refocuses a
        /// multiple-selection check box after its selection window closes.
        /// </summary>
        private System.Windows.Forms.Timer tmAdjustFocus;
        /// <summary>
        /// Name of the check box whose selection last closed; the timer tick uses it to find the
        /// control to refocus.
        /// </summary>
        private string _lastActiveControlName = string.Empty;
        /// <summary>
        /// Name of the first control created from a definition; it is set only while it is still
        /// empty.
        /// </summary>
        private string _sFirstCtrlName = string.Empty;

        #endregion //Fields

        #region Initializer
        
        public SelectionHoster()
        {
            // Runs first so pnlGradient and the timer exist before the collections or any other
            // member use them.
            InitializeComponent();
            _controlCollectionBackUp = new Dictionary<string, Control>();
            _controlInfoText = new Dictionary<string, string>();
            _listOfRules     = new List<Rule>();
            
        }

        #endregion //Initializer

        #region Private methods
        /// <summary>
        /// Rule holder
        /// </summary>
        private class Rule
        {
            /// <summary>
            /// Name of the control a rule acts on, looked up case-insensitively in
            /// SetTargerCtrlValue.
            /// </summary>
            public string Target;
            /// <summary>
            /// Action text: Enable and Disable are passed to the target's State, Value sets its
            /// value, and any other text does nothing.
            /// </summary>
            public string TargerAction;
            /// <summary>
            /// Name of the control whose value triggers the rule; compared exactly when rules are
            /// gathered.
            /// </summary>
            public string Source;
            /// <summary>
            /// Stored lower-cased by ParseRulesifAny and compared against a lower-cased control
            /// value.
            /// </summary>
            public string SourceValue;
            public string TargetValue;
            /// <summary>
            /// Sort key; HostedCtrl_ValueChanged applies rules in ascending Order, so for a shared
            /// target the last matching rule decides.
            /// </summary>
            public int    Order;
            
            public Rule()
            {
                // Applies when the rule element has no Order attribute.
                this.Order = 1;
            }
        }

        #endregion // private methods

        #region public Properties

        /// <summary>
        ///  Returns the Gradient panel which is infact the main panel hosting all the user controls
        /// </summary>
        [Description( "Gradient Panel" ), DefaultValue( "null" )]
        public TPnlGradient GradientPanel
        {
            get { return pnlGradient; }
        }

        /// <summary>
        /// Returns the collection of references to the controls hosted on the gradient panel
        /// </summary>
        [Description("Gradient Panel Control Collection"), DefaultValue("null")]
        public Dictionary<String,Control> PanelControlCollection
        {
            // Returns the live dictionary rather than a new one, so changes made through it change
            // what the lookup methods and rules see.
            get { return _controlCollectionBackUp; }
        }
        /// <summary>
        /// Gets or sets if user wants to see the info panel
        /// </summary>
        [Description( "Show Information Panel" ), DefaultValue( "False" )]
        public bool ShowInfoTextPanel
        {
            get { return _showInfoPanel; }
            set { _showInfoPanel = value; }
        }

        /// <summary>
        /// Gets or sets if all the info panel info to all the conntrols in the collection
        /// </summary>
        [Description( "Map Children info text" ), DefaultValue( "False" )]
        public bool MapChildrenInfoText
        {
            get { return _mapChildeenInfoText; }
            set { _mapChildeenInfoText = value; }
        }
        
        /// <summary>
        /// Gets the progress bar from the list of controls
        /// </summary>
        [Description( "Progress Bar" ), DefaultValue( "False" )]
        public ExProgressBar ProgressBar
        {
            get
            {
                // Looks the bar up by the fixed name EX_PBAR given in
                // CreateUserCtrlFromXmlDefination; returns null while the flag is off.
                if ( _showProgressBar )
                {
                    return (ExProgressBar)GetUserCtrlFromName( "EX_PBAR" );
                }

                return null;
            }
        }

        /// <summary>
        /// Read-only; only a root attribute ShowReportProgressBar with a value other than No turns
        /// it on.
        /// </summary>
        [Description("Progress Bar Available"), DefaultValue("False")]
        public bool ShowReportProgressBar
        {
            get
            {
                return _showProgressBar;
            }
        }
        #endregion //public Properties

        #region Public methods   

        /// <summary>
        /// Helper method to add a user control
        /// </summary>
        /// <param name="userCtrol"></param>
        public void AddUserControl ( UserControl userCtrol )
        {
            // Adds to the panel only, so GetUserCtrlFromName and the rules cannot find this
            // control, and ClearAllCtrl removes it with the rest. Padding is 25 on the left and 5
            // at the bottom.
            userCtrol.Padding = new Padding( 25, 0, 0, 5 );
            userCtrol.Dock = DockStyle.Top;
            pnlGradient.Controls.Add ( userCtrol );
        }

        /// <summary>
        /// Create user control from passed xml defination
        /// </summary>
        /// <param name="xmlDefination"></param>
        public void CreateUserCtrlFromXmlDefination( string xmlDefination )
        {
            // Starts from an empty host; this also turns _processRules off, so value changes
            // raised while controls read their definitions are ignored until the last step.
            ClearAllCtrl();

            XmlDocument xDoc = new XmlDocument();
            // With no resolver, external resources referenced by the XML are not fetched while
            // loading.
            xDoc.XmlResolver = null;

            // LoadXml throws XmlException on malformed input; this happens after ClearAllCtrl, so
            // the host is left empty.
            xDoc.LoadXml( xmlDefination );

            // Controls are collected first and added to the panel in one AddRange at the end, so
            // layout runs once.
            List<Control> controls = new List<Control>();
            
            //Check for panel settings if 
            foreach ( XmlAttribute attrib in xDoc.DocumentElement.Attributes )
            {
                //check if info panel is needed
                if ( attrib.Name == "ShowInfoPanel" )
                {
                    // Any value except the exact text No turns the flag on, so Yes, no or an empty
                    // value all enable it; an absent attribute leaves the flag as it was, because
                    // ClearAllCtrl does not reset these flags.
                    if ( attrib.Value != "No" )
                        _showInfoPanel = true;
                }
                //Map the children info text to info panel.... first came fist serve basis
                else if ( attrib.Name == "MapChildrenInfoText" )
                {
                    // This must be set before the Controls element is read, which holds because
                    // root attributes are handled before child nodes.
                    if ( attrib.Value != "No" )
                        this.MapChildrenInfoText = true;

                }
                else if (attrib.Name == "ShowReportProgressBar")
                {
                    if (attrib.Value != "No")
                        _showProgressBar = true;

                }
            }
            
            // Only Controls and Rules children are handled; other elements are skipped.
            foreach ( XmlNode node in xDoc.DocumentElement.ChildNodes )
            {
                if ( node.Name == "Controls" )
                {
                    //Create each control in the collection
                    XmlNodeList node2List = node.ChildNodes;
                    // Element names DateCtrl, ExCheck, ExMultipleChoiceBox and ExTextBox each
                    // create one control, and any other element is ignored. The four branches
                    // differ in control type, in their events and in whether the info text is
                    // InfoText or InfoLabel.
                    foreach ( XmlNode node2 in node2List )
                    {
                        if ( node2.Name == "DateCtrl" )
                        {
                            ExDateCtrl ctrl = new ExDateCtrl();

                            // Handlers are wired before XmlDefination is assigned; a value change
                            // raised while the control applies its definition reaches
                            // HostedCtrl_ValueChanged but stops there, because _processRules is
                            // still false.
                            ctrl.ValueChanged += HostedCtrl_ValueChanged;
                            ctrl.Enter += HostedControl_Enter;
                            ctrl.Leave += HostedControl_Leave;
                            ctrl.CtrlKeyDown += HostedControl_KeyDown;
                            ctrl.Padding = new Padding( 25, 0, 0, 0 );
                            ctrl.Dock = DockStyle.Top;
                            // Serializes this element alone, with its children, as the definition
                            // handed to the control.
                            string xmlDef = node2.OwnerDocument.ImportNode( node2,true ).CloneNode(true).OuterXml;
                            ctrl.XmlDefination = xmlDef;

                            // The name and info text are read after XmlDefination is set, from
                            // what the control took from its definition. Moving the text into the
                            // dictionary and blanking it on the child leaves the shared info panel
                            // as the one place it is shown.
                            if ( this.MapChildrenInfoText )
                            {
                                this._controlInfoText.Add( ctrl.Name, ctrl.InfoText );
                                ctrl.InfoText = String.Empty;
                            }
                            // A repeated name makes Add throw ArgumentException and stops the load
                            // part way.
                            this._controlCollectionBackUp.Add( ctrl.Name, ctrl );

                            // Remembers the first created control, whatever its type.
                            if ( String.IsNullOrEmpty( this._sFirstCtrlName ) )
                                this._sFirstCtrlName = ctrl.Name;

                            controls.Add( ctrl );
                        }
                        else if ( node2.Name == "ExCheck" )
                        {
                            ExCheckBox ctrl = new ExCheckBox();
                            ctrl.Dock = DockStyle.Top;
                            ctrl.Padding = new Padding(25, 0, 0, 0);
                            // A check box reports changes through Checked, and its SelectionClosed
                            // event drives focus in chkBox_SelectionClosed.
                            ctrl.Checked += HostedCtrl_ValueChanged;
                            ctrl.SelectionClosed += chkBox_SelectionClosed;
                            ctrl.Enter += HostedControl_Enter;
                            ctrl.Leave += HostedControl_Leave;
                            ctrl.CtrlKeyDown += HostedControl_KeyDown;
                            string xmlDef = node2.OwnerDocument.ImportNode( node2, true ).CloneNode( true ).OuterXml;
                            ctrl.XmlDefination = xmlDef;

                            if (this.MapChildrenInfoText)
                            {
                                this._controlInfoText.Add(ctrl.Name, ctrl.InfoText);
                                ctrl.InfoText = String.Empty;
                            }
                            controls.Add(ctrl);
                            this._controlCollectionBackUp.Add( ctrl.Name, ctrl );

                            if ( String.IsNullOrEmpty( this._sFirstCtrlName ) )
                                this._sFirstCtrlName = ctrl.Name;

                        }
                        else if ( node2.Name == "ExMultipleChoiceBox" )
                        {
                            ExMultipleChoiceBox ctrl = new ExMultipleChoiceBox();
                            ctrl.ValueChanged += HostedCtrl_ValueChanged;
                            ctrl.Enter += HostedControl_Enter;
                            ctrl.Leave += HostedControl_Leave;
                            ctrl.CtrlKeyDown += HostedControl_KeyDown;
                            ctrl.Dock = DockStyle.Top;
                            ctrl.Padding = new Padding( 25, 0, 0, 0 );
                            string xmlDef = node2.OwnerDocument.ImportNode( node2, true ).CloneNode( true ).OuterXml;
                            ctrl.XmlDefination = xmlDef;

                            if ( this.MapChildrenInfoText )
                            {
                                // Multiple choice boxes and text boxes keep their text in
                                // InfoLabel rather than InfoText.
                                this._controlInfoText.Add( ctrl.Name, ctrl.InfoLabel );
                                ctrl.InfoLabel = String.Empty;
                            }
                            controls.Add( ctrl );
                            this._controlCollectionBackUp.Add( ctrl.Name, ctrl );

                            if ( String.IsNullOrEmpty( this._sFirstCtrlName ) )
                                this._sFirstCtrlName = ctrl.Name;

                        }
                        else if ( node2.Name == "ExTextBox" )
                        {
                            ExTextBox ctrl = new ExTextBox();
                            ctrl.ValueChanged += HostedCtrl_ValueChanged;
                            ctrl.Enter += HostedControl_Enter;
                            ctrl.Leave += HostedControl_Leave;
                            ctrl.CtrlKeyDown +=HostedControl_KeyDown;
                            ctrl.Dock = DockStyle.Top;
                            ctrl.Padding = new Padding( 25, 0, 0, 0 );
                            string xmlDef = node2.OwnerDocument.ImportNode( node2, true ).CloneNode( true ).OuterXml;
                            ctrl.XmlDefination = xmlDef;

                            if ( this.MapChildrenInfoText )
                            {
                                this._controlInfoText.Add( ctrl.Name, ctrl.InfoLabel );
                                ctrl.InfoLabel = String.Empty;
                            }
                            controls.Add( ctrl );
                            this._controlCollectionBackUp.Add( ctrl.Name, ctrl );

                            if ( String.IsNullOrEmpty( this._sFirstCtrlName ) )
                                this._sFirstCtrlName = ctrl.Name;
                        }
                    }
                }
                else if ( node.Name == "Rules" )
                {
                    //parse Rules
                    ParseRulesifAny( node );
                }
            }

            //Create report Progress Bar if requred
            if (_showProgressBar)
            {
                // Created only when the flag is on; named EX_PBAR so the ProgressBar property can
                // find it, and hidden until a caller shows it.
                ExProgressBar progressBar = new ExProgressBar();
                progressBar.Dock = DockStyle.Bottom;
                progressBar.Margin = new Padding(0, 15, 0, 0);
                progressBar.Name = "EX_PBAR";
                progressBar.Visible = false;
                controls.Add(progressBar);
                this._controlCollectionBackUp.Add(progressBar.Name, progressBar);
            }

            //Create and add report collection info panel
            PanelInfo userCtrl = new PanelInfo();
            // The info panel is always created, under the fixed name #INFOTEXT# that
            // HostedControl_Enter looks up, and starts empty.
            userCtrl.Name = "#INFOTEXT#";
            userCtrl.InfoText = "";
            userCtrl.Dock = DockStyle.Bottom;
            controls.Add( userCtrl );
            this._controlCollectionBackUp.Add( userCtrl.Name, userCtrl );

            // WinForms docks the last control in a collection first, so reversing makes the first
            // control of the definition sit at the top of the stack.
            controls.Reverse();
            pnlGradient.SuspendLayout();
            pnlGradient.Controls.Clear();
            pnlGradient.Controls.AddRange( controls.ToArray() );
            pnlGradient.ResumeLayout();
            // Rule processing is enabled only now, after every control and rule exists.
            _processRules = true;
        }

        public void RemoveCtrlIfTag( string ctrlName, string tagVal )
        {
            // Removes the named control from both the index and the panel, but only when its Tag
            // converts to exactly tagVal; a null Tag or another value leaves it in place. Nothing
            // happens when the panel has no controls.
            if ( _controlCollectionBackUp == null || pnlGradient.Controls.Count < 1 )
                return;

            // Iterates a copy of the values so the dictionary can be changed inside the loop.
            foreach ( Control ctrl in _controlCollectionBackUp.Values.ToList() )
            {
                if ( ctrl.Name == ctrlName )
                {
                    if ( this._controlCollectionBackUp[ctrlName].Tag !=null && this._controlCollectionBackUp[ctrlName].Tag.ToString() == tagVal )
                    {
                        this._controlCollectionBackUp.Remove( ctrlName );
                    }
                }
            }
            foreach ( Control ctrl in pnlGradient.Controls )
            {
                if ( ctrl.Name == ctrlName )
                {
                    if ( ctrl.Tag !=null && ctrl.Tag.ToString() == tagVal )
                    {
                        pnlGradient.Controls.Remove( ctrl );
                    }
                }
            }
        }

        /// <summary>
        /// Clear all control on hosting panel
        /// </summary>
        public void ClearAllCtrl()
        {
            // Turned off first so nothing removed here can trigger rules; rules run again only
            // after a definition is loaded.
            _processRules = false;
            _listOfRules.Clear();
            _controlCollectionBackUp.Clear();
            _controlInfoText.Clear();
            // Emptying the host and re-adding pnlGradient leaves the panel as its only child,
            // which tmAdjustFocus_Tick relies on when it reads Controls[0].
            this.Controls.Clear();
            this.pnlGradient.Controls.Clear();
            this.Controls.Add( pnlGradient );
        }

        /// <summary>
        /// Parse all the rules if any
        /// </summary>
        /// <param name="nodeRule"></param>
        private void ParseRulesifAny( XmlNode nodeRule )
        {

            // Each child of Rules is one rule: its Target, Action, Value and Order attributes
            // describe what to do, and the Source and Value attributes of its first child name the
            // condition.
            foreach ( XmlNode node in nodeRule.ChildNodes )
            {
                // Elements with fewer than two attributes or no child nodes are skipped.
                if ( node.Attributes.Count < 2 || node.ChildNodes.Count < 1 )
                    continue;

                //get sourcenode
                //Check if any condition provided
                if ( node.ChildNodes[0].Attributes.Count < 1 )
                    return;

                Rule newRule = new Rule();
                foreach ( XmlAttribute attrib in node.Attributes )
                {
                    if ( attrib.Name == "Target" )
                    {
                        newRule.Target = attrib.Value;
                    }
                    else if ( attrib.Name == "Action" )
                    {
                        newRule.TargerAction = attrib.Value;
                    }
                    else if ( attrib.Name == "Value" )
                    {
                        newRule.TargetValue = attrib.Value;
                    }
                    else if ( attrib.Name == "Order" )
                    {
                        // Convert.ToInt32 throws FormatException on non-numeric text, which ends
                        // the whole load.
                        newRule.Order = Convert.ToInt32( attrib.Value );
                    }
                }

                //Process All source Conditions
                foreach ( XmlAttribute attrib in node.ChildNodes[0].Attributes )
                {
                    if ( attrib.Name == "Source" )
                    {
                        newRule.Source = attrib.Value;
                    }
                    else if ( attrib.Name == "Value" )
                    {
                        // Lower-cased here so matching is case-insensitive; for example
                        // Value="YES" is stored as yes and matches a check box value of Yes.
                        newRule.SourceValue = attrib.Value.ToLower();
                    }
                }
                // Kept in document order; sorting by Order happens only when rules are applied.
                this._listOfRules.Add( newRule );

            }
        }

        /// <summary>
        /// Get User control From Name
        /// </summary>
        /// <param name="name">Name of control</param>
        /// <returns></returns>
        public UserControl GetUserCtrlFromName( string name )
        {
            // Exact, case-sensitive match by a linear scan of the keys; returns null when no name
            // matches, and the cast throws InvalidCastException if the stored control is not a
            // UserControl.
            UserControl ctrl = null;
            foreach ( string ctrlName in this._controlCollectionBackUp.Keys )
            {
                if ( ctrlName == name )
                {
                    ctrl = (UserControl)this._controlCollectionBackUp[ctrlName];
                    break;
                }
            }
            return ctrl;
        }

        public UserControl GetUserCtrlFromNameCaseInvariant(string name)
        {
            UserControl ctrl = null;
            foreach (string ctrlName in this._controlCollectionBackUp.Keys)
            {
                // Both sides are lower-cased with the current culture, so Amount and AMOUNT match;
                // rule sources and targets are looked up this way.
                if (ctrlName.ToLower() == name.ToLower())
                {
                    ctrl = (UserControl)this._controlCollectionBackUp[ctrlName];
                    break;
                }
            }
            return ctrl;
        }

        /// <summary>
        /// Select and focus the first available control
        /// </summary>
        public void SelectFirstAvailableCtrl()
        {
            // Selects and focuses the first enabled control in the index; nothing is focused when
            // the index is empty or every control is disabled.
            if ( this._controlCollectionBackUp.Count < 1 ) return;
            foreach ( string ctrlName in this._controlCollectionBackUp.Keys )
            {
                if ( this._controlCollectionBackUp[ctrlName].Enabled )
                {
                    this._controlCollectionBackUp[ctrlName].Select();
                    this._controlCollectionBackUp[ctrlName].Focus();
                    break;
                }
            }
        }

        /// <summary>
        /// Returns rule based on source name and Value
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private List<Rule> ReturnRuleBasedOnNameValue( string name, string value )
        {
            // Matches Source exactly and SourceValue exactly; because SourceValue is stored
            // lower-cased, value must be passed lower-cased to match.
            List<Rule> listRules = new List<Rule>();
            foreach ( Rule rule in this._listOfRules )
            {
               if ( rule.Source == name && rule.SourceValue == value )
               {
                   listRules.Add( rule );
               }
            }
            return listRules;
        }

        /// <summary>
        /// Returns the rules of a source and all rules sharing their targets
        /// </summary>
        /// <param name="sourcename"></param>
        /// <returns></returns>
        private List<Rule> ReturnRuleTargetsBasedOnSourceName(string sourcename)
        {
            // First collects the rules triggered by sourcename, then for each distinct target
            // among them appends every rule that acts on that target, whatever its source, so
            // rules from other sources aimed at the same target are evaluated too.
            List<Rule> listRules = new List<Rule>();
            foreach (Rule rule in this._listOfRules)
            {
                if (rule.Source == sourcename)
                {
                    listRules.Add(rule);
                }
            }
            // Returns null rather than an empty list when the name is no rule's source; callers
            // check for both.
            if (listRules.Count < 1)
                return null;
            //get the targets
            IEnumerable<IGrouping<string, Rule>> gr = from it in listRules group it by it.Target;
            // The grouping is built from listRules on first enumeration, so the appends inside the
            // loop add no groups. Example: with rules A to X and B to X, a call for A starts with
            // A to X, finds target X, then appends A to X and B to X, giving three entries.
            foreach (var g in gr)
            {
                foreach (Rule r1 in this._listOfRules)
                {
                    if (r1.Target == g.First().Target)
                    {
                        listRules.Add(r1);
                    }
                }
            }
            return listRules;
        }

        #endregion // public methods

        #region private methods
        /// <summary>
        /// Selects the next control in the dock
        /// </summary>
        /// <param name="ctrl"></param>
        private void SelectNexCtrl( Control ctrl )
        {
            // Moves forward among tab-stop controls inside the panel without wrapping; when ctrl
            // is the last one, it tries the control after this hoster in its grandparent and then
            // in the great-grandparent, so Enter on the last field leaves the hoster.
            if (!ctrl.Parent.SelectNextControl(ctrl, true, true, true, false))
            {
                if ((this.Parent.Parent != null))
                {
                    //if not found... try to select the parent's next control...
                    if (!this.Parent.Parent.SelectNextControl(this, true, true, true, false))
                    {
                        //if not found... try to select the grand parnet next control...
                        if (this.Parent.Parent.Parent != null)
                        {
                            this.Parent.Parent.Parent.SelectNextControl(this, true, true, true, false);
                        }
                    }
                }
            }
        }

        #endregion //private methods

        #region Windows callbacks

        # region Control Events

        private void chkBox_SelectionClosed(string ctrlName)
        {
            // Saved so the timer tick can find the box again.
            _lastActiveControlName = ctrlName;
            
            ExCheckBox ctrl = (ExCheckBox)GetUserCtrlFromName( ctrlName );
            // For a multiple-selection box whose selection was cancelled, sets SelectedValue back
            // to Checked and clears the cancel flag so the next close starts fresh; focus is not
            // moved.
            if ( ctrl.SelectionGui.IsUserCanceled && ctrl.MultipleSelection )
            {
                ctrl.SelectedValue = "Checked";
                ctrl.SelectionGui.IsUserCanceled = false;
                return;
            }
            
            // A single-selection box passes focus to its parent and then advances to the next
            // control, as if Enter were pressed.
            if( !ctrl.MultipleSelection )
            {
                Control lCtrl = ctrl;
                lCtrl.Parent.Focus();
                SelectNexCtrl( lCtrl );
                return;
            }
            // A multiple-selection box is refocused by tmAdjustFocus_Tick after the 200 ms
            // interval instead of at once.
            tmAdjustFocus.Start();
            
        }
        private void tmAdjustFocus_Tick( object sender, EventArgs e )
        {
            // Stopping first makes each Start produce one tick.
            tmAdjustFocus.Stop();
            if ( this.Controls.Count < 1 ) return;
            // Relies on ClearAllCtrl keeping pnlGradient as the host's first child, and searches
            // only its direct children by the name saved in chkBox_SelectionClosed.
            TPnlGradient gp = this.Controls[0] as TPnlGradient;
            if ( gp == null ) return;
            foreach ( Control ctrl in gp.Controls )
            {
                if ( ctrl.Name == _lastActiveControlName )
                {
                    ctrl.Focus();
                    break;
                }
            }
        }

        private void HostedControl_Leave( object sender, EventArgs e )
        {
        }

        private void HostedControl_Enter( object sender, EventArgs e )
        {
            // Works only when MapChildrenInfoText is on; copies the entering control's saved text
            // into the #INFOTEXT# panel. Leave does nothing, so the text stays until another
            // mapped control is entered.
            if ( !this._mapChildeenInfoText )
                return;

            Control ctrl = sender as Control;

            if ( !this._controlInfoText.ContainsKey( ctrl.Name ) )
                return;
            //Find the info panel
            PanelInfo pctrl = GetUserCtrlFromName( "#INFOTEXT#" ) as PanelInfo;
            
            if ( pctrl == null ) return;
            pctrl.InfoText = this._controlInfoText[ctrl.Name];
        }
        private void HostedControl_KeyDown( object sender, KeyEventArgs e )
        {
            Control ctrl = sender as Control;
            // Enter moves focus forward like Tab; SuppressKeyPress stops the key from reaching the
            // control, so it never receives the Return.
            if ( e.KeyCode == Keys.Return )
            {
                e.SuppressKeyPress = true;
                SelectNexCtrl( ctrl );
            }

        }
        private void HostedCtrl_ValueChanged( object sender, EventArgs e )
        {
            // Ignored while a definition loads or while rules are being applied.
            if ( !this._processRules ) return;
            List<Rule> listRules = null;
            ExDateCtrl dctrl = sender as ExDateCtrl;
            
            // Each type branch gathers the rules tied to the sender's name and returns when there
            // are none; only the branch matching the sender's type runs.
            if ( dctrl != null )
            {
                listRules = this.ReturnRuleTargetsBasedOnSourceName( dctrl.Name );
                if ( listRules == null || listRules.Count() < 1 ) return;
            }

            ExCheckBox checkBox = sender as ExCheckBox;
            if ( checkBox != null )
            {
                listRules = this.ReturnRuleTargetsBasedOnSourceName( checkBox.Name );
                if ( listRules == null || listRules.Count() < 1 ) return;
            }

            ExMultipleChoiceBox mc = sender as ExMultipleChoiceBox;
            if ( mc != null )
            {
                // An empty multiple-choice value fires no rules.
                if ( mc.Value != "" )
                {
                    listRules = this.ReturnRuleTargetsBasedOnSourceName( mc.Name );
                    if ( listRules == null || listRules.Count() < 1 ) return;
                }
                else
                {
                    this._processRules = true;
                    return;
                }
            }

            ExTextBox tb = sender as ExTextBox;
            if ( tb != null )
            {
                // An empty text box value fires no rules either.
                if ( tb.Value != "" )
                {
                    listRules = this.ReturnRuleTargetsBasedOnSourceName( tb.Name );
                    if ( listRules == null || listRules.Count() < 1 ) return;
                }
                else
                {
                    this._processRules = true;
                    return;
                }
            }
 
            
            // Off while targets change, so value changes caused by SetTargerCtrlValue come back
            // here and return at the first line instead of cascading.
            this._processRules = false;
            // OrderBy is stable, so rules with equal Order keep their list order; since each match
            // is applied in turn, the last match on a target decides it.
            listRules = listRules.OrderBy( it => it.Order ).ToList();
            if ( listRules != null && listRules.Count > 0 )
            {
                foreach ( Rule rule in listRules )
                {
                    // Each rule is checked against the current value of its own source control
                    // rather than the sender's, which is how rules gathered for a shared target
                    // are evaluated.
                    UserControl ctrl = GetUserCtrlFromNameCaseInvariant(rule.Source);
                    dctrl = ctrl as ExDateCtrl;
                    mc = ctrl as ExMultipleChoiceBox;
                    checkBox = ctrl as ExCheckBox;
                    tb = ctrl as ExTextBox;
                    if ( ctrl != null )
                    {
                        if(dctrl != null)
                        if(dctrl.DateValue.ToString("dd/MM/yy", CultureInfo.InvariantCulture).ToLower() == rule.SourceValue.ToLower() )
                        {
                            SetTargerCtrlValue( rule.Target, rule.TargerAction, rule.TargetValue );
                            // A matched date rule skips the remaining checks; a control has only
                            // one type, so no other check could match.
                            continue;
                        }
                        if (checkBox != null && checkBox.SelectedValue.ToLower() == rule.SourceValue.ToLower())
                        {
                            SetTargerCtrlValue( rule.Target, rule.TargerAction, rule.TargetValue );
                        }
                        else if (mc != null && mc.Value.ToLower() == rule.SourceValue.ToLower())
                        {
                            SetTargerCtrlValue( rule.Target, rule.TargerAction, rule.TargetValue );
                        }
                        else if (tb != null && tb.Value.ToLower() == rule.SourceValue.ToLower())
                        {
                            SetTargerCtrlValue( rule.Target, rule.TargerAction, rule.TargetValue );
                        }
                    }
                }
            }
            // Turned back on only after every gathered rule has been applied.
            this._processRules = true;
        }

        private void SetTargerCtrlValue( string targetName, string action , string value )
        {
            // Looks the target up case-insensitively and acts on date, check box and
            // multiple-choice targets; a text box target, an unknown name or an unknown action
            // changes nothing.
            UserControl ctrl = GetUserCtrlFromNameCaseInvariant(targetName);
            
            ExDateCtrl dctrl      = ctrl as ExDateCtrl;
            ExMultipleChoiceBox mc = ctrl as ExMultipleChoiceBox;
            ExCheckBox checkBox   = ctrl as ExCheckBox;
            if ( dctrl != null )
            {
                if ( action == "Enable" || action == "Disable" )
                {
                    // Enable and Disable are passed to State unchanged.
                    dctrl.State = action;
                }
                else if ( action == "Value" )
                {
                    try
                    {
                        // Convert.ToDateTime parses with the current culture; text it cannot parse
                        // leaves the date as it was.
                        dctrl.DateValue = Convert.ToDateTime( value );
                    }
                    catch
                    {
                        //silent exception
                    }
                }
            }
            else if ( checkBox != null )
            {
                if ( action == "Enable" || action == "Disable" )
                {
                    checkBox.State = action;
                }
                else if ( action == "Value" )
                {
                    // The text is assigned as given; the check box decides what it means.
                    checkBox.SelectedValue = value;
                }
            }
            else if ( mc != null )
            {
                if ( action == "Enable" || action == "Disable" )
                {
                    mc.State = action;
                }
                else if ( action == "Value" )
                {
                    mc.Value = value;
                }
            }
        }
        #endregion // other ctrl events
        #endregion //Windows callbacks

        #region Component Designer generated code

        protected override void Dispose( bool disposing )
        {
            // Disposing components disposes tmAdjustFocus, which was created inside that
            // container; base.Dispose then disposes the child controls.
            if ( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Creates the timer inside components so Dispose releases it, sets its interval to 200 ms,
        /// and makes pnlGradient fill the host as its first child.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.tmAdjustFocus = new System.Windows.Forms.Timer( this.components );
            this.pnlGradient = new TPnlGradient();
            this.SuspendLayout();
            // 
            // tmAdjustFocus
            // 
            this.tmAdjustFocus.Interval = 200;
            this.tmAdjustFocus.Tick += new EventHandler( this.tmAdjustFocus_Tick );
            // 
            // pnlGradient
            // 
            this.pnlGradient.BackColor = Color.Transparent;
            this.pnlGradient.Dock = DockStyle.Fill;
            this.pnlGradient.DontDrawBottomLine = false;
            this.pnlGradient.GradientColorBottom = Color.Transparent;
            this.pnlGradient.GradientColorTop = Color.Transparent;
            this.pnlGradient.GradientMode = LinearGradientMode.Vertical;
            this.pnlGradient.Location = new Point( 0, 0 );
            this.pnlGradient.Name = "pnlGradient";
            this.pnlGradient.Size = new Size( 488, 266 );
            this.pnlGradient.TabIndex = 0;
            // 
            // SelectionHoster
            // 
            this.AutoScaleDimensions = new SizeF( 6F, 13F );
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.Controls.Add( this.pnlGradient );
            this.DoubleBuffered = true;
            this.Name = "SelectionHoster";
            this.Size = new Size( 488, 266 );
            this.ResumeLayout( false );
        }

        #endregion
    }
}
