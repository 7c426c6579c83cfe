/*
 * Flashes a colour property of a WinForms control to draw attention, BackColor by default. Start
 * runs a BackgroundWorker that sleeps 200 ms between progress reports. The worker raises each
 * report back through its synchronisation context, where it sets the animation colour on even
 * steps and the captured default on odd ones; once the control has focus, a report cancels the run
 * and restores the default instead. With the defaults, completing a run turns AnimationEnabled
 * off, so it stays off until the property is set or Enter re-enables it when
 * EnableAnimationOnEnterKeyPress is on.
 */
using System;
using System.Reflection;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace WELMERIO.Core.Util
{
    public class RAnimation
    {
        #region Private members of this class
        /// <summary>
        /// Steps per run: steps 0, 2 and 4 show the animation colour and steps 1 and 3 the default,
        /// so a full run ends on the animation colour unless restoring is on.
        /// </summary>
        private int iNoAnimate;
        private Control ctrlToApply;
        /// <summary>
        /// Colour to return to; captured when the animated property is chosen, not when a run
        /// starts.
        /// </summary>
        private Color clrControlPropDefaultColor;
        private Color clrColorToSet;
        /// <summary>
        /// Reflection handle for the animated colour property; every colour change goes through it.
        /// </summary>
        private PropertyInfo piColorToProp;
        private BackgroundWorker bw = new BackgroundWorker();
        private bool bolEnabled;
        private bool bolDisableAnimationOnComplete;
        private bool bolRestoreColorOnDone;
        private bool bolEnableAnimationOnEnterPress;
        #endregion

        public RAnimation(Control ctrl)
        {
            // Five steps 200 ms apart give about one second per run.
            this.iNoAnimate = 5; //Given number of times a control to be animated.

            this.ctrlToApply = ctrl;
            this.clrColorToSet = Color.CornflowerBlue; //Default animation color
            //Force default animation propery to BackColor
            this.piColorToProp = ctrlToApply.GetType().GetProperty("BackColor");
            if (this.piColorToProp != null)
                this.clrControlPropDefaultColor = ctrl.BackColor;
            else
                this.clrControlPropDefaultColor = SystemColors.Window;

            //Force Animation ON
            this.bolEnabled = true;
            this.bolDisableAnimationOnComplete = true;
            this.bolRestoreColorOnDone = false;
            this.bolEnableAnimationOnEnterPress = false;

            // Progress reports drive the colour changes, and cancellation lets Stop or a focused
            // control end a run early.
            this.bw.WorkerReportsProgress = true;
            this.bw.WorkerSupportsCancellation = true;

            this.bw.DoWork += bw_DoWork;
            this.bw.ProgressChanged += bw_ProgressChanged;
            this.bw.RunWorkerCompleted += bw_RunWorkerCompleted;

            //Default behavior when control receives focus or a key press
            this.ctrlToApply.Enter += ctrlToApply_Enter;
            // These subscriptions keep this instance reachable from the control for as long as the
            // control lives; nothing here unsubscribes them.
            this.ctrlToApply.KeyDown += ctrlToApply_KeyDown;
        }

        /// <summary>
        /// Starts from the one-argument set-up, then replaces the enabled state and the animated
        /// property.
        /// </summary>
        public RAnimation(Control ctrl, bool isAnimationEnabled, string clrColorPropertlyNameToAnimate) : this(ctrl)
        {
            //Set default animation behavior
            this.bolEnabled = isAnimationEnabled;

            //Overwrite default color property and default color property value
            PropertyInfo pInfo = this.ctrlToApply.GetType().GetProperty(clrColorPropertlyNameToAnimate);            
            // Only a property whose type is named Color is accepted; an unknown name or another
            // type throws before the property and default colour change.
            if (pInfo == null || (!pInfo.PropertyType.Name.Equals("Color")))
                throw new Exception("Invalid default property name " + clrColorPropertlyNameToAnimate + "\n\nRequire any read and writable color property such as BackColor, ForeColor etc.");
            this.piColorToProp = pInfo;
            // The default colour is captured when this constructor runs. Setting
            // AnimationOnProperty later captures the new property's current value instead.
            this.clrControlPropDefaultColor = (Color)this.piColorToProp.GetValue(this.ctrlToApply, null);
        }

        #region Public properties
        /// <summary>
        /// When true (the default), a completed or cancelled run sets AnimationEnabled to false, so
        /// later Start calls do nothing until it is enabled again.
        /// </summary>
        public bool DisableAnimationOnComplete
        {
            get { return this.bolDisableAnimationOnComplete; }
            set { this.bolDisableAnimationOnComplete = value; }
        }

        /// <summary>
        /// When true, pressing Enter in the control re-enables animation but does not start a run.
        /// </summary>
        public bool EnableAnimationOnEnterKeyPress
        {
            get { return this.bolEnableAnimationOnEnterPress; }
            set { this.bolEnableAnimationOnEnterPress = value; }
        }

        public Color AnimationColor
        {
            get { return this.clrColorToSet; }
            set { this.clrColorToSet = value; }
        }

        public bool AnimationEnabled
        {
            get { return this.bolEnabled; }
            set { this.bolEnabled = value; }
        }

        /// <summary>
        /// When true, the default colour is put back after a run that finishes normally; a
        /// cancelled run restores it either way.
        /// </summary>
        public bool RestoreColorChangeOnDone
        {
            get { return this.bolRestoreColorOnDone; }
            set { this.bolRestoreColorOnDone = value; }
        }

        public string AnimationOnProperty
        {
            get
            {
                if (this.piColorToProp == null)
                    return "Unknown";
                else
                    return this.piColorToProp.Name;
            }
            // Validates like the three-argument constructor; the new default is the property's
            // current value, which can be the animation colour if a run is showing it.
            set
            {
                //Overwrite default color property and default color property value
                PropertyInfo pInfo = this.ctrlToApply.GetType().GetProperty(value);
                if (pInfo == null || (!pInfo.PropertyType.Name.Equals("Color")))
                    throw new Exception("Invalid property name " + value + "\n\nRequire any read and writable color property such as BackColor, ForeColor etc.");
                this.piColorToProp = pInfo;
                this.clrControlPropDefaultColor = (Color)this.piColorToProp.GetValue(this.ctrlToApply, null);
            }
        }
        #endregion

        #region Public methods
        public void Start()
        {
            // Ignored when disabled or while a run is active, so repeated calls never stack runs.
            if (this.bolEnabled && !this.bw.IsBusy)
                this.bw.RunWorkerAsync();
        }

        public void Stop()
        {
            // Cancellation is only a request; the worker sees it at its next step, after at most
            // one 200 ms sleep.
            if (this.bw.WorkerSupportsCancellation == true)
                this.bw.CancelAsync();
        }

        /// <summary>
        /// Puts back the captured default colour at once, on the calling thread.
        /// </summary>
        public void RestoreAnimationChange()
        {
            this.piColorToProp.SetValue(this.ctrlToApply, this.clrControlPropDefaultColor, null);
        }

        /// <summary>
        /// Entering the control clears any highlight left by a finished run.
        /// </summary>
        private void ctrlToApply_Enter(Object sender, System.EventArgs e)
        {
            RestoreAnimationChange();
        }
        #endregion

        #region Private methods
        private void ctrlToApply_KeyDown(Object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && this.bolEnableAnimationOnEnterPress)
                this.bolEnabled = true;
        }

        private void bw_DoWork(Object sender, DoWorkEventArgs e)
        {
            // Runs off the UI thread and touches no control; it only paces the steps and reports
            // each step number as ProgressPercentage.
            BackgroundWorker worker = sender as BackgroundWorker;
            try
            {
                for (int i = 0; i < this.iNoAnimate; i++)
                {
                    if (worker.CancellationPending)
                    {
                        // Reporting 1 on cancellation lands on the odd branch, so the default
                        // colour comes back unless the control has focus.
                        e.Cancel = true;
                        worker.ReportProgress(1);
                        break;
                    }
                    System.Threading.Thread.Sleep(200);
                    worker.ReportProgress(i);
                }
            }
            catch
            {
            }
        }

        private void bw_ProgressChanged(Object sender, ProgressChangedEventArgs e)
        {
            try
            {
                // Focus takes priority over the step number: once the user is in the control, each
                // remaining report cancels the run and restores the colour.
                if (this.ctrlToApply.Focused == true)
                {
                    Stop();
                    RestoreAnimationChange();
                }
                else if (e.ProgressPercentage % 2 == 0)
                {
                    this.piColorToProp.SetValue(this.ctrlToApply, this.clrColorToSet, null);
                }
                else
                {
                    this.piColorToProp.SetValue(this.ctrlToApply, this.clrControlPropDefaultColor, null);
                }
            }
            catch
            {
            }
        }

        private void bw_RunWorkerCompleted(Object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs after both normal and cancelled runs.
            if (this.bolDisableAnimationOnComplete == true)
                this.bolEnabled = false;
            
            if (e.Cancelled == true || this.bolRestoreColorOnDone == true)
            {
                this.piColorToProp.SetValue(this.ctrlToApply, this.clrControlPropDefaultColor, null);
            }
        }
        #endregion
    }
}
