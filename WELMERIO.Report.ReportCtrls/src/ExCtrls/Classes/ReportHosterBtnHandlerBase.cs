/*
 * Builds toggle buttons from the parsed menu, with top-level entries in the left panel and the
 * selected entry's sub-entries in the right panel, and allows one selection per panel. Each click
 * goes through chkBox_CheckStateChanged, which decorates the new selection, clears the others,
 * then calls HandleBtnClickHandler for a subclass and HandleBtnClickUserPreference, which saves
 * the clicked ID in ConfigrationSettings under the main report type name. LoadSavedUserPreference
 * replays that saved choice by checking the matching buttons. The menu has to be parsed, as
 * AddButtonsToLeftLayout does, before preferences are restored or parents are looked up, and
 * ConfigrationSettings needs a file set for choices to be saved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WELMERIO.Report.ReportingBase.Classes;
using System.Drawing;
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Report.ReportCtrls.Properties;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportingBase.Service;
using WELMERIO.Report.ReportCtrls.ExCtrls;
using WELMERIO.Report.ReportCtrls.ExCtrls.Classes;

namespace WELMERIO.Report.ReportCtrls.ExCtrls.Classes
{
    public class ReportHosterBtnHandlerBase
    {
        /// <summary>
        /// Menu definition name passed to MenuXMLParser, not a file path.
        /// </summary>
        protected string _xmlFile;
        protected List<MenuObj> _lstOfMenus;
        protected ExReportOptionsDisplay _reportHostingCtrl;
        /// <summary>
        /// Set around checks that the code changes itself, so chkBox_CheckStateChanged ignores the
        /// events they raise.
        /// </summary>
        private bool _stopEvtCycle;
        protected ICompanySettings _companySettings;
        protected eMainReportType _xMainReportType = eMainReportType.None;

        public ReportHosterBtnHandlerBase(eMainReportType aMainReportType, string aXmlMenuFile, ICompanySettings comSettings, ExReportOptionsDisplay exCtrl)
        {
            _xMainReportType = aMainReportType;
            _xmlFile = aXmlMenuFile;
            _reportHostingCtrl = exCtrl;
            _companySettings = comSettings;
        }

        /// <summary>
        /// Parses only while the list is still null, so later calls reuse it; an empty definition
        /// leaves it null and a later call tries again.
        /// </summary>
        virtual public void ParseMenuXml()
        {
            if (_lstOfMenus == null)
            {
                MenuXMLParser mnuParser = new MenuXMLParser();
                _lstOfMenus = mnuParser.GetMenuButtons(_xmlFile);
            }
        }

        virtual protected void HandleBtnClickHandler(MenuObj sender)
        {

        }

        /// <summary>
        /// Both levels write to the same key, so the saved value is always the last button clicked.
        /// For main type "X" and button "Daily", the setting with ID "X" becomes "Daily" and the
        /// presenter Tag becomes "X_Daily". Saved options are loaded only when the root's remember
        /// flag is true.
        /// </summary>
        virtual protected void HandleBtnClickUserPreference(MenuObj sender)
        {
            string parentBtn = _xMainReportType.ToString() + "_" + sender.LabelNameID;
            
            //First Parent Menu
            ConfigrationSettings.Default.AddObjectValue(_xMainReportType.ToString(), sender.LabelNameID);

            bool bIsEnable = ConfigrationSettings.Default.GetSpecialSettingValue<bool>(ConfigrationSettings.SplSettingType.RememberLastDateVal);
            if (bIsEnable)
            {
                _reportHostingCtrl.HostedReportPresenter.LoadUserReportOptions(ConfigrationSettings.SplSettingType.RememberLastDateVal);
            }
            _reportHostingCtrl.HostedReportPresenter.Tag = parentBtn;
        }

        /// <summary>
        /// Checks the buttons for the saved ID. A sub-entry's parent is checked first in the left
        /// panel; in ReportButtonHandler that click fills the right panel, where the sub-entry's
        /// button is then found and checked. A top-level entry is checked in the left panel. An
        /// empty or unknown saved value leaves the buttons unchanged. Every control in the panels
        /// is cast to ExToggleCheckBox.
        /// </summary>
        public virtual void LoadSavedUserPreference()
        {
            string sGivenParnetBtnName = ConfigrationSettings.Default.GetValue(_xMainReportType.ToString());
            
            //Check its first level or second level load behind buttons acordingly
            MenuObj gvnMnuobj = null;

            if (sGivenParnetBtnName != string.Empty)
            {
                if (isParsistedobjInSubMenu(sGivenParnetBtnName, out gvnMnuobj) == true)
                {
                    MenuObj pMnuObj = GetParentMenuObj(gvnMnuobj);
                    if (gvnMnuobj == null)
                        return;
                    
                    foreach (ExToggleCheckBox ctrl in _reportHostingCtrl.LeftFlowPanel.Controls)
                    {
                        if (ctrl.Name == pMnuObj.LabelNameID){
                            ctrl.CheckState = CheckState.Checked;
                            break;
                        }
                    }

                    foreach (ExToggleCheckBox ctrl in _reportHostingCtrl.RightFlowPanel.Controls)
                    {
                        if (ctrl.Name == gvnMnuobj.LabelNameID){
                            ctrl.CheckState = CheckState.Checked;
                            return;
                        }
                    }
                }
                else if (gvnMnuobj != null)
                {
                    foreach (ExToggleCheckBox ctrl in _reportHostingCtrl.LeftFlowPanel.Controls)
                    {
                        if (ctrl.Name == gvnMnuobj.LabelNameID)
                        {
                            ctrl.Checked = true;
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gives the top-level entry that lists a sub-entry with the same ID; with several such
        /// parents, the last one wins, because the break leaves only the inner loop. Gives null for
        /// top-level or unknown IDs. Needs the menu to be parsed.
        /// </summary>
        protected MenuObj GetParentMenuObj(MenuObj subMenu)
        {
            MenuObj parentMenu = null;

            foreach (MenuObj mnuObj in _lstOfMenus)
            {
                foreach (MenuObj subMnu  in mnuObj.SubLabels)
                {
                    if (subMnu.LabelNameID == subMenu.LabelNameID)
                    {
                        parentMenu = mnuObj;
                        break;
                    }
                }
            }

            return parentMenu;
        }

        /// <summary>
        /// Returns true with the matching sub-entry when the ID is found at the second level. It
        /// returns false with the top-level entry when only that level matches, and false with null
        /// when nothing matches. The second-level scan always runs, so a sub-entry that shares an
        /// ID with a top-level entry takes precedence.
        /// </summary>
        private bool isParsistedobjInSubMenu(string sLabelID, out MenuObj outMnuObj)
        {
            outMnuObj = null;

            bool bIsInSubMenu = false;
            if (_lstOfMenus == null)
            {
                return false;
            }
            foreach (MenuObj obj in _lstOfMenus)
            {
                if (obj.LabelNameID == sLabelID)
                {
                    bIsInSubMenu = false;
                    outMnuObj = obj;
                    break;
                }
            }
            if (bIsInSubMenu == false)
            {
                foreach (MenuObj obj in _lstOfMenus)
                {
                    foreach (MenuObj mnuO in obj.SubLabels)
                    {
                        if (mnuO.LabelNameID == sLabelID)
                        {
                            bIsInSubMenu = true;
                            outMnuObj = mnuO;
                            break;
                        }
                    }
                }
            }
            return bIsInSubMenu;
        }

        public virtual void AddButtonsToLeftLayout(FlowLayoutPanel flowPanel)
        {
            ParseMenuXml();
            
            AddButtonsToLayout(flowPanel, _lstOfMenus);
        }

        public void LoadCorrespondingButtonsForRightLayout(MenuObj obj, FlowLayoutPanel flowPanel)
        {
            AddButtonsToLayout(flowPanel, obj.SubLabels);
        }

        /// <summary>
        /// The button's Name is the entry ID that LoadSavedUserPreference searches for, and its Tag
        /// holds the MenuObj that the click handler reads back. The label text first goes through
        /// ChangeStrWithDynamicLabel with the company settings.
        /// </summary>
        protected ExToggleCheckBox CreateButtonFormMenuLblObj(MenuObj mnuLblObj)
        {
            ExToggleCheckBox chkBox = new ExToggleCheckBox()
            {
                Appearance = Appearance.Button,
                Name = mnuLblObj.LabelNameID,
                Text = Services.ChangeStrWithDynamicLabel(mnuLblObj.LabelText, _companySettings),
                Width = mnuLblObj.Width,
                Height = mnuLblObj.Height,
                TextAlign = ContentAlignment.MiddleCenter
            };

            chkBox.CheckStateChanged += new EventHandler(chkBox_CheckStateChanged);
            chkBox.Tag = mnuLblObj;

            return chkBox;
        }

        /// <summary>
        /// PreviousCheckState records whether the button was already the selection before this
        /// event. A second click on the selected button is handled by checking it again, so a
        /// selection can't be cleared this way. Any other state goes on to clear the rest of the
        /// panel, record the state and dispatch the click.
        /// </summary>
        void chkBox_CheckStateChanged(object sender, EventArgs e)
        {
            if(_stopEvtCycle) return;

            //Check its left toggle or right toggle
            if (sender is ExToggleCheckBox)
            {
                ExToggleCheckBox chkbox = (ExToggleCheckBox)sender;
                // Already selected and still checked, so there is nothing to redo.
                if (chkbox.CheckState == CheckState.Checked && chkbox.PreviousCheckState == true)
                {
                    //Do not do anything
                    return;
                }
                else if (chkbox.CheckState == CheckState.Checked && chkbox.PreviousCheckState == false)
                {
                    // A left-panel selection shows the right-pointing image; a right-panel one
                    // shows the left-pointing image and also turns bold and underlined.
                    if (chkbox.Parent == _reportHostingCtrl.LeftFlowPanel)
                    {
                        chkbox.Image = Resources.Right;
                        chkbox.ImageAlign = ContentAlignment.MiddleLeft;
                        chkbox.TextImageRelation = TextImageRelation.Overlay;
                        chkbox.TextAlign = ContentAlignment.MiddleCenter;
                    }
                    else
                    {
                        chkbox.Image = Resources.Left;
                        chkbox.ImageAlign = ContentAlignment.MiddleLeft;
                        chkbox.TextImageRelation = TextImageRelation.Overlay;
                        chkbox.TextAlign = ContentAlignment.MiddleCenter;

                        chkbox.Font = new Font(chkbox.Font,FontStyle.Bold | FontStyle.Underline);
                    }
                }
                else if (chkbox.CheckState == CheckState.Unchecked && chkbox.PreviousCheckState == true)
                {
                    // The guard keeps this re-check from running the handler again.
                    _stopEvtCycle = true;
                    chkbox.Checked = true;
                    _stopEvtCycle = false;
                    return;
                }

                // Only buttons in the same panel as the clicked one are cleared, so a sub-entry
                // click keeps its parent selected on the left.
                if (chkbox.Parent == _reportHostingCtrl.LeftFlowPanel)
                {
                    foreach (ExToggleCheckBox ctrl in _reportHostingCtrl.LeftFlowPanel.Controls)
                    {
                        if (ctrl != chkbox)
                        {
                            _stopEvtCycle = true;
                            ctrl.Checked = false;
                            ctrl.PreviousCheckState = false;
                            ctrl.Image = null;
                            _stopEvtCycle = false;
                        }
                    }
                }

                if (chkbox.Parent == _reportHostingCtrl.RightFlowPanel)
                {
                    foreach (ExToggleCheckBox rightCtrl in _reportHostingCtrl.RightFlowPanel.Controls)
                    {
                        if (rightCtrl != chkbox)
                        {
                            _stopEvtCycle = true;
                            rightCtrl.Checked = false;
                            rightCtrl.Image = null;
                            // The clicked button's font is used as the base here, so its bold and
                            // underline styles are replaced with Regular.
                            rightCtrl.Font = new Font(chkbox.Font, FontStyle.Regular);
                            rightCtrl.PreviousCheckState = false;
                            _stopEvtCycle = false;
                        }
                    }
                }

                chkbox.PreviousCheckState = chkbox.Checked;

                MenuObj mnuObj = (MenuObj)chkbox.Tag;
                // The subclass runs first, so the right panel and report controls are updated
                // before the choice is saved and saved options are loaded.
                HandleBtnClickHandler(mnuObj);
                HandleBtnClickUserPreference(mnuObj);
            }
        }

        /// <summary>
        /// Replaces the panel's buttons with one per entry, keeping the list order. Layout is
        /// suspended while this happens so the panel is arranged once. A null list leaves the panel
        /// empty.
        /// </summary>
        virtual protected void AddButtonsToLayout(FlowLayoutPanel layOutPanel, List<MenuObj> aLstOfObj)
        {
            //From MenuObj programmatically 
            layOutPanel.SuspendLayout();
            layOutPanel.Controls.Clear();

            if (aLstOfObj != null)
            {
                ExToggleCheckBox[] ctrls = CreateFirstLevelButtonFormParsedMenus(aLstOfObj);
                layOutPanel.Controls.AddRange(ctrls);
            }

            layOutPanel.ResumeLayout();
        }

        /// <summary>
        /// Used for the left and the right panel alike; gives one button per entry, in list order.
        /// </summary>
        protected ExToggleCheckBox[] CreateFirstLevelButtonFormParsedMenus(List<MenuObj> menuObjs)
        {
            ExToggleCheckBox[] btnListCtrls = new ExToggleCheckBox[menuObjs.Count];
            int nCnt = 0;
            foreach (MenuObj mnuLbls in menuObjs)
            {
                ExToggleCheckBox btn = CreateButtonFormMenuLblObj(mnuLbls);
                btnListCtrls[nCnt] = btn;
                nCnt++;
            }
            return btnListCtrls.ToArray();
        }
    }
}
