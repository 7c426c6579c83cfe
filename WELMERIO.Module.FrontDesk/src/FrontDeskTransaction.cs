/*
 * Declares the state of the FrontDeskTransaction form, which derives from FormExtended. The state
 * covers a supported database major version constant, six privilege flags, three grid parameter
 * sets, the current user, loaded guest document and companion details, and cash book defaults. It
 * also holds the WinForms controls for seven tab pages (room query, reservation, check-in, cash
 * book, check-out, billing, settlement), plus shared grids, context menus and a status strip. No
 * field has an initializer, so every reference starts null, every bool false and the long 0 until
 * assigned. Five BackgroundWorker fields run work off the UI thread; their completion and progress
 * events return to the UI thread only when the worker is started from it.
 */
using WELMERIO.Controls.Custom;
using WELMERIO.Controls.Extended;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using System;

namespace WELMERIO.Module.FrontDesk
{
    public partial class FrontDeskTransaction : FormExtended
    {
        /// <summary>
        /// Private compile-time constant: each use in this class is replaced by the literal 3 when
        /// compiled, so a new value takes effect only after a rebuild.
        /// </summary>
        private const int FRONTDESK_DATABASE_VERSION_MAJOR_SUPPORTED = 3;

        /// <summary>
        /// First of six privilege flags for the current user, one per guarded action (date, count,
        /// rate, sale document view, sale add, cash document add); as plain bool fields they all
        /// start false until assigned.
        /// </summary>
        private bool _bolDateChangePrivilegeAvailable;
        private bool _bolCountChangePrivilegeAvailable;
        private bool _bolRateChangePrivilegeAvailable;
        private bool _bolShowSaleDocPrivilegeAvailable;
        private bool _bolSaleAddPrivilegeAvailable;
        private bool _bolCashDocAddPrivilegeAvailable;

        // Parameter Sets for DataGridView Informationss //
        private DataInstructionParam _paramCheckedInRoomsGrid;
        /// <summary>
        /// Shares its stem with bgwGuestDetailsByRegistration and dgvGuestDetailsByRegistration.
        /// Like the other two DataInstructionParam fields it is null until assigned, so
        /// dereferencing it earlier throws NullReferenceException.
        /// </summary>
        private DataInstructionParam _paramGuestDetailsByRegistrationGrid;
        /// <summary>
        /// Shares its stem with bgwInfoGrid; the three parameter sets are independent fields, so
        /// assigning one leaves the other two unchanged.
        /// </summary>
        private DataInstructionParam _paramInfoGrid;

        /// <summary>
        /// A readonly instance field can be assigned only in a field initializer or a constructor
        /// of this class; it has no initializer, so it holds null unless a constructor sets it.
        /// </summary>
        private readonly string WELMERIO_DATABASE_NAME;

        private RLogHandler _logHandler;
        /// <summary>
        /// System.Version compares component by component, Major first; a Build or Revision that
        /// was never defined reads as -1, so 1.2 sorts before 1.2.0.
        /// </summary>
        private Version _verAssemblyVersion;
        private UserPrivilege _upCurrentUser;

        private RAnimation _awGuestDetails;

        /// <summary>
        /// Two GuestDocDetails references, one for the check-in stem and one for the reservation
        /// stem; because they are separate fields, replacing one never affects the other, and both
        /// start null.
        /// </summary>
        private GuestDocDetails _docDetailsCKInLoaded;
        private GuestDocDetails _docDetailsResvLoaded;
        /// <summary>
        /// Companion details are held only for the check-in stem; no reservation counterpart field
        /// is declared.
        /// </summary>
        private GuestCompanionDetails _guestCompanionDetailsCKInLoaded;

        /// <summary>
        /// A long that starts at 0, so reading it alone cannot tell an unset value from an assigned
        /// 0.
        /// </summary>
        private long _iUnitIDForMappedProduct;
        /// <summary>
        /// Null until assigned; the cash book ledger label pair and cmbCBCashBookLedger share its
        /// cash book ledger stem.
        /// </summary>
        private MyItem _myiDefaultCashBookLedger;
        /// <summary>
        /// Starts false; a plain bool, so it has no third "unknown" state before assignment.
        /// </summary>
        private bool _bolInclusiveTaxDocument;

        /// <summary>
        /// Components added to this container are disposed when the container itself is disposed;
        /// it stays null until created.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private WELMERIO.Controls.Extended.SplitContainerExtended splitCheckedInRoomAndRight;
        private System.Windows.Forms.GroupBox gbCheckedInRooms;
        /// <summary>
        /// Holds TabPage controls such as the seven tbp fields; setting Cancel in its Selecting
        /// event keeps the current tab selected.
        /// </summary>
        private System.Windows.Forms.TabControl tabControl;
        private WELMERIO.Controls.Extended.SplitContainerExtended splitContainerRightMost;
        /// <summary>
        /// Calling RunWorkerAsync while IsBusy is true throws InvalidOperationException, so a
        /// second refresh must wait for or check the current run; DoWork runs on a thread-pool
        /// thread and must not touch controls.
        /// </summary>
        private System.ComponentModel.BackgroundWorker bgwCheckedInRoomsGrid;
        private System.Windows.Forms.GroupBox gbGuestDetails;
        /// <summary>
        /// A plain DataGridView, not the RDataGridView type used by most grids in this form, so
        /// only base DataGridView members apply to it.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvGuestDetailsByRegistration;
        private System.ComponentModel.BackgroundWorker bgwGuestDetailsByRegistration;
        /// <summary>
        /// Its items are separate fields: show details, column visibility, a separator, refresh,
        /// export and generate estimate; a ContextMenuStrip shows only the items added to its Items
        /// collection.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip ctxmnuCheckedInRoomStatus;
        private System.Windows.Forms.ToolStripMenuItem mnuCtxCheckedInStatusShowGuestDetails;
        private System.ComponentModel.BackgroundWorker bgwInfoGrid;
        /// <summary>
        /// Paired by stem with ctxmnuRoomDetails, whose export and refresh items are declared near
        /// the end of the field list.
        /// </summary>
        private WELMERIO.Controls.Extended.RDataGridView rdgvRoomDetailsGrid;
        private WELMERIO.Controls.Extended.PanelExtended pbLogo;
        private WELMERIO.Controls.Extended.RDataGridView rdgvCheckedInRoomStatus;
        private System.Windows.Forms.ToolStripMenuItem mnuCtxCheckedInStatusColumnVisibility;
        private WELMERIO.Core.SettingProvider.PreferenceChangeNotifier preferenceChangeNotifier;
        private System.Windows.Forms.ToolTip toolTip;
        /// <summary>
        /// A distinct named label rather than a numbered one, so code can change its text or
        /// visibility directly.
        /// </summary>
        private System.Windows.Forms.Label lblTranPeriodLockMsg;
        private WELMERIO.Controls.Extended.PanelExtended panHeader;
        private System.Windows.Forms.ToolStripSeparator tssTSSepShowDetails;
        private System.Windows.Forms.ToolStripMenuItem mnuCtxCheckedInStatusRefresh;
        /// <summary>
        /// Lays out the header title fields, including the cash book ledger title and value label
        /// pair that follows.
        /// </summary>
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpTitleFields;
        private System.Windows.Forms.Label lblCashBookLedgerTitle;
        private System.Windows.Forms.Label lblCashBookLedgerValue;
        private WELMERIO.Controls.Extended.SplitContainerExtended splitMainInputAndRight;
        /// <summary>
        /// First of seven TabPage fields; the settlement page is declared much later, after the
        /// billing grids.
        /// </summary>
        private System.Windows.Forms.TabPage tbpRoomQuery;
        private System.Windows.Forms.TabPage tbpReservation;
        private System.Windows.Forms.TabPage tbpCheckIn;
        private System.Windows.Forms.TabPage tbpCashBook;
        private System.Windows.Forms.TabPage tbpCheckOut;
        private System.Windows.Forms.TabPage tbpBilling;
        /// <summary>
        /// A field-and-value column pair; each row carries one name in the first column and its
        /// value in the second.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn colGuestInfoField;
        private System.Windows.Forms.DataGridViewTextBoxColumn colGuestInfoValue;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpReservationFields;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// Reservation header inputs: date, number, mode and agent, each with a numbered label
        /// among label1 to label4.
        /// </summary>
        private WELMERIO.Controls.Extended.DateTimePickerExtended dtpResvDate;
        private WELMERIO.Controls.Extended.TextBoxExtended txtResvNo;
        private WELMERIO.Controls.Extended.ComboBoxExtended cmbResvMode;
        private WELMERIO.Controls.Extended.ComboBoxExtended cmbResvAgent;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        /// <summary>
        /// Four note boxes with the same type and stem, distinguished only by their numeric suffix.
        /// </summary>
        private WELMERIO.Controls.Extended.TextBoxExtended txtResvNote1;
        private WELMERIO.Controls.Extended.TextBoxExtended txtResvNote2;
        private WELMERIO.Controls.Extended.TextBoxExtended txtResvNote3;
        private WELMERIO.Controls.Extended.TextBoxExtended txtResvNote4;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        /// <summary>
        /// Start and end pickers of the reservation booking range; their stems match colRevBookFrom
        /// and colRevBookUpto in the reservation room columns.
        /// </summary>
        private WELMERIO.Controls.Extended.DateTimePickerExtended dtpResvBookFrom;
        private WELMERIO.Controls.Extended.DateTimePickerExtended dtpResvBookUpto;
        private WELMERIO.Controls.Extended.ComboBoxExtended cmbResvGuestType;
        private System.Windows.Forms.Label label8;
        /// <summary>
        /// Command bar for the reservation tab. The save, save-and-print and cancel triad repeats
        /// with its own buttons for check-in, cash book, check-out, billing and settlement, six
        /// triads in all.
        /// </summary>
        private WELMERIO.Controls.Extended.GradientTLP gtlpReservationTabCommands;
        private WELMERIO.Controls.Extended.ButtonExtended cmdResvSave;
        private WELMERIO.Controls.Extended.ButtonExtended cmdResvSavePrint;
        private WELMERIO.Controls.Extended.ButtonExtended cmdCancelReservationInput;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpReservationBase;
        private WELMERIO.Controls.Extended.GradientTLP gtlpRoomAllocationDetailsHeader;
        private System.Windows.Forms.Label lblRoomAllocationDetailsHeader;
        private WELMERIO.Controls.Extended.GradientTLP gtlpResvDetailsHeader;
        private System.Windows.Forms.Label lblResvDetailsHeader;
        private WELMERIO.Controls.Extended.GradientTLP gtlpResvGuestDetailsHeader;
        private System.Windows.Forms.Label lblResvGuestDetailsHeader;
        /// <summary>
        /// Room input row for reservations: category, number and name inputs, a room button, and
        /// per-room adult and child head counts declared further down.
        /// </summary>
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpResvRoomInputDays;
        private System.Windows.Forms.Label lblResvRoomInput;
        private WELMERIO.Controls.Extended.TextBoxExtended txtResvByRoomName;
        private WELMERIO.Controls.Extended.ButtonExtended cmdResvRoom;
        /// <summary>
        /// Its context menu is ctxmnuResvRoomDetailsGrid, which offers delete room and export; its
        /// columns are the colRev group declared later.
        /// </summary>
        private WELMERIO.Controls.Extended.RDataGridView rdgvRoomReserve;
        private System.Windows.Forms.Label lblResvBookRoomCount;
        private System.Windows.Forms.Label label33;
        private WELMERIO.Controls.Extended.GradientTLP gtlpCheckInTabCommands;
        private WELMERIO.Controls.Extended.ButtonExtended cmdCKInSave;
        private WELMERIO.Controls.Extended.ButtonExtended cmdCKInSavePrint;
        private WELMERIO.Controls.Extended.ButtonExtended cmdCKInCancelInput;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpCKInBookingSearch;
        private System.Windows.Forms.Label label69;
        private System.Windows.Forms.Label label70;
        /// <summary>
        /// Search-by radio pair for the check-in tab, choosing GRC number or reservation number;
        /// the same pair, text box and search button pattern repeats for cash book, check-out,
        /// billing and settlement, five search blocks in all.
        /// </summary>
        private WELMERIO.Controls.Extended.RadioButtonExtended rdoCKInSearchByGRCNo;
        private WELMERIO.Controls.Extended.RadioButtonExtended rdoCKInSearchByResvNo;
        private WELMERIO.Controls.Extended.TextBoxExtended txtCKInResvSearch;
        private WELMERIO.Controls.Extended.ButtonExtended cmdCKInSearchReservation;
        /// <summary>
        /// Check-in reservation search results; its first column, colCKInReservationNo, is a link
        /// column, whose clicks raise CellContentClick on the grid rather than a cell Click event.
        /// </summary>
        private WELMERIO.Controls.Extended.RDataGridView rdgvCKInReservationSearch;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpCheckInBase;
        private WELMERIO.Controls.Extended.GradientTLP gtlpCKInReservedRoomHeader;
        private System.Windows.Forms.Label lblCKInReservedRoomHeader;
        private WELMERIO.Controls.Extended.GradientTLP gtlpCKInReservationDetails;
        private System.Windows.Forms.Label lblCKInReservationDetails;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpCKInGuestDetailsInput;
        /// <summary>
        /// Link labels raise LinkClicked when the link text is clicked; this one and
        /// lnkCKInGuestDocAttachment share the check-in guest stem.
        /// </summary>
        private WELMERIO.Controls.Extended.LinkLabelExtended lnkCKInGuestCompanionDetails;
        private System.Windows.Forms.Label label52;
        private WELMERIO.Controls.Extended.TextBoxExtended txtCKInGuestCountry;
        private WELMERIO.Controls.Extended.TextBoxExtended txtCKInGuestPIN;
        private WELMERIO.Controls.Extended.TextBoxExtended txtCKInGuestCity;
        private WELMERIO.Controls.Extended.TextBoxExtended txtCKInGuestLastName;
        private WELMERIO.Controls.Extended.TextBoxExtended txtCKInGuestAddress;
        private WELMERIO.Controls.Extended.TextBoxExtended txtCKInGuestFirstName;
        private WELMERIO.Controls.Extended.TextBoxExtended txtCKInGuestEmail;
        private WELMERIO.Controls.Extended.TextBoxExtended txtCKInGuestSalutation;
        private WELMERIO.Controls.Extended.TextBoxExtended txtCKInGuestContact2;
        /// <summary>
        /// One of the check-in guest text boxes with its own named field, so code can read or clear
        /// each value individually.
        /// </summary>
        private WELMERIO.Controls.Extended.TextBoxExtended txtCKInGuestGRCNo;
        private WELMERIO.Controls.Extended.TextBoxExtended txtCKInGuestContact1;
        private WELMERIO.Controls.Extended.TextBoxExtended txtCKInGuestID;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.Label label55;
        private System.Windows.Forms.Label label56;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.Label label58;
        private System.Windows.Forms.Label label59;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.Label label61;
        private System.Windows.Forms.Label label62;
        private System.Windows.Forms.Label label63;
        private System.Windows.Forms.Label label64;
        private System.Windows.Forms.Label label65;
        private System.Windows.Forms.Label label66;
        private System.Windows.Forms.Label label67;
        private System.Windows.Forms.Label label68;
        /// <summary>
        /// Check-in guest choice controls: gender, date of birth, marital state and province.
        /// </summary>
        private WELMERIO.Controls.Extended.ComboBoxExtended cmbCKInGuestGender;
        private WELMERIO.Controls.Extended.DateTimePickerExtended dtpCKInGuestDOB;
        private WELMERIO.Controls.Extended.ComboBoxExtended cmbCKInGuestMaritalState;
        private WELMERIO.Controls.Extended.ComboBoxExtended cmbCKInGuestProvince;
        private WELMERIO.Controls.Extended.LinkLabelExtended lnkCKInGuestDocAttachment;
        private WELMERIO.Controls.Extended.GradientTLP gtlpCKInGuestDetailsHeader;
        private System.Windows.Forms.Label lblCKInGuestDetailsHeader;
        /// <summary>
        /// Reserved rooms for check-in, using the colCKInRD columns with a checkbox first. By
        /// default a checkbox cell's new value is not committed until the cell leaves edit mode, so
        /// reading it right after a click can give the old value.
        /// </summary>
        private WELMERIO.Controls.Extended.RDataGridView rdgvCKInReservedRooms;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpCKInSelectedResv;
        /// <summary>
        /// Read-only-style display of the loaded reservation number; the same box appears for cash
        /// book, check-out, billing and settlement under their own stems.
        /// </summary>
        private WELMERIO.Controls.Extended.TextBoxExtended txtCKInLoadedResvNo;
        private System.Windows.Forms.Label label34;
        /// <summary>
        /// Sits beside cmdResvResetGuestDetails in the guest details area; each is a separate
        /// ButtonExtended with its own handler target.
        /// </summary>
        private WELMERIO.Controls.Extended.ButtonExtended cmdCKInEditGuestDetails;
        private WELMERIO.Controls.Extended.ButtonExtended cmdResvResetGuestDetails;
        private System.Windows.Forms.Label label38;
        private WELMERIO.Controls.Extended.SplitContainerExtended splitCashBookBase;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpAdvanceBaseInput;
        private WELMERIO.Controls.Extended.GradientTLP gradientTLP1;
        private System.Windows.Forms.Label label36;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tableLayoutPanelExtended5;
        private WELMERIO.Controls.Extended.TextBoxExtended txtCBLoadedResvNo;
        private System.Windows.Forms.Label label40;
        /// <summary>
        /// Cash book reservation search results, with colCBReservationNo as a link column like the
        /// other search grids.
        /// </summary>
        private WELMERIO.Controls.Extended.RDataGridView rdgvCBReservationSearch;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tableLayoutPanelExtended6;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label label42;
        private WELMERIO.Controls.Extended.RadioButtonExtended rdoCBSearchByGRCNo;
        private WELMERIO.Controls.Extended.RadioButtonExtended rdoCBSearchByResvNo;
        private WELMERIO.Controls.Extended.TextBoxExtended txtCBResvSearch;
        private WELMERIO.Controls.Extended.ButtonExtended cmdCBSearchReservation;
        private WELMERIO.Controls.Extended.GradientTLP gradientTLP2;
        private System.Windows.Forms.Label label43;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpCashBookBase;
        private WELMERIO.Controls.Extended.GradientTLP gradientTLP4;
        private System.Windows.Forms.Label label81;
        /// <summary>
        /// Lists cash book transactions with the colCB columns from transaction date through
        /// document ID.
        /// </summary>
        private WELMERIO.Controls.Extended.RDataGridView rdgvCBAvailableTran;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpAdvanceInputForm;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Label label45;
        /// <summary>
        /// Named cheque-related labels (number, bank, date) rather than numbered ones, so their
        /// visibility can be toggled together with the matching inputs.
        /// </summary>
        private System.Windows.Forms.Label lblCBCHNumber;
        private System.Windows.Forms.Label lblCBBank;
        private System.Windows.Forms.Label lblCBCHDate;
        /// <summary>
        /// Amount input of the cash book form, alongside party ledger, cash book ledger and cash
        /// flow combos and a transaction date picker.
        /// </summary>
        private WELMERIO.Controls.Extended.NumberBox numCBAmount;
        private WELMERIO.Controls.Extended.TextBoxExtended txtCBCHNumber;
        private WELMERIO.Controls.Extended.TextBoxExtended txtCBBank;
        private WELMERIO.Controls.Extended.TextBoxExtended txtCBDescription;
        private WELMERIO.Controls.Extended.DateTimePickerExtended dtpCBCHDate;
        private WELMERIO.Controls.Extended.ComboBoxExtended cmbCBPartyLedger;
        private WELMERIO.Controls.Extended.ComboBoxExtended cmbCBCashBookLedger;
        private WELMERIO.Controls.Extended.GradientTLP gtlpCashBookTabCommands;
        private WELMERIO.Controls.Extended.ButtonExtended cmdCBSave;
        private WELMERIO.Controls.Extended.ButtonExtended cmdCBSavePrint;
        private WELMERIO.Controls.Extended.ButtonExtended cmdCBCancelInput;
        private WELMERIO.Controls.Extended.ComboBoxExtended cmbCBCashFlow;
        private System.Windows.Forms.Label label49;
        /// <summary>
        /// Fifth of the five BackgroundWorkers; like the others its results must be applied to
        /// controls from RunWorkerCompleted, not from DoWork.
        /// </summary>
        private System.ComponentModel.BackgroundWorker bgwCashBookMainLedger;
        private WELMERIO.Controls.Extended.DateTimePickerExtended dtpCBTranDate;
        private System.Windows.Forms.Label label50;
        private WELMERIO.Controls.Extended.SplitContainerExtended splitCheckOutBase;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpCheckOutBaseReservationSearch;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tableLayoutPanelExtended7;
        private WELMERIO.Controls.Extended.TextBoxExtended txtCKOutLoadedResvNo;
        private System.Windows.Forms.Label label51;
        private WELMERIO.Controls.Extended.RDataGridView rdgvCKOutReservationSearch;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tableLayoutPanelExtended8;
        private System.Windows.Forms.Label label71;
        private System.Windows.Forms.Label label72;
        private WELMERIO.Controls.Extended.RadioButtonExtended rdoCKOutSearchByGRCNo;
        private WELMERIO.Controls.Extended.RadioButtonExtended rdoCKOutSearchByResvNo;
        private WELMERIO.Controls.Extended.TextBoxExtended txtCKOutResvSearch;
        private WELMERIO.Controls.Extended.ButtonExtended cmdCKOutSearchReservation;
        private WELMERIO.Controls.Extended.GradientTLP gtlpCKOutReservationDetails;
        private System.Windows.Forms.Label lblCKOutReservationDetails;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tableLayoutPanelExtended10;
        private WELMERIO.Controls.Extended.GradientTLP gtlpCKOutReservedRoomHeader;
        private System.Windows.Forms.Label lblCKOutReservedRoomHeader;
        /// <summary>
        /// Reserved rooms for check-out, using the colCKOut room columns with a checkbox first;
        /// ctxmnuCKOutRooms supplies export and cancel items for it.
        /// </summary>
        private WELMERIO.Controls.Extended.RDataGridView rdgvCKOutReservedRooms;
        private WELMERIO.Controls.Extended.GradientTLP gtlpCheckOutTabCommands;
        private WELMERIO.Controls.Extended.ButtonExtended cmdCKOutSave;
        private WELMERIO.Controls.Extended.ButtonExtended cmdCKOutSavePrint;
        private WELMERIO.Controls.Extended.ButtonExtended cmdCKOutCancelInput;
        /// <summary>
        /// The colCIR columns list checked-in rooms: expected check-out, check-in, category,
        /// reservation number, GRC number, room name and number. Declaration order does not fix
        /// display order, which follows each column's DisplayIndex.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn colCIRExptCheckOut;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCIRCheckIn;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCIRRoomCategory;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCIRReservationNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCIRGRCNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCIRRoomName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCIRRoomNo;
        /// <summary>
        /// Link column of the check-in search grid; setting TrackVisitedState, true by default,
        /// controls whether visited links change color.
        /// </summary>
        private System.Windows.Forms.DataGridViewLinkColumn colCKInReservationNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCKInGRCNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCKInGuestName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCKInBookFrom;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCKInBookUpto;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCKInBookDate;
        private WELMERIO.Controls.Extended.SplitContainerExtended splitBillingBase;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpBillingSearchResearvation;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tableLayoutPanelExtended3;
        private System.Windows.Forms.Label label73;
        private WELMERIO.Controls.Extended.TextBoxExtended txtBSLoadedResvNo;
        private System.Windows.Forms.Label label74;
        /// <summary>
        /// Bill date picker of the billing tab, next to the loaded reservation number box.
        /// </summary>
        private WELMERIO.Controls.Extended.DateTimePickerExtended dtpBSBillDate;
        private WELMERIO.Controls.Extended.RDataGridView rdgvBSReservationSearch;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tableLayoutPanelExtended9;
        private System.Windows.Forms.Label label75;
        private System.Windows.Forms.Label label76;
        private WELMERIO.Controls.Extended.RadioButtonExtended rdoBSSearchByGRCNo;
        private WELMERIO.Controls.Extended.RadioButtonExtended rdoBSSearchByResvNo;
        private WELMERIO.Controls.Extended.TextBoxExtended txtBSResvSearch;
        private WELMERIO.Controls.Extended.ButtonExtended cmdBSSearchReservation;
        private WELMERIO.Controls.Extended.GradientTLP gtlpBSReservationDetails;
        private System.Windows.Forms.Label lblBSReservationDetails;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpBSRoomDetails;
        private WELMERIO.Controls.Extended.GradientTLP gradientTLP6;
        private System.Windows.Forms.Label label78;
        /// <summary>
        /// Room rent grid for billing. It uses the colBSRR columns: a remove button, record ID,
        /// check-in, room, category, days, basic rate, adult and child counts, extra days and
        /// rates, discount, a tax link column and total.
        /// </summary>
        private WELMERIO.Controls.Extended.RDataGridView rdgvBSRoomRent;
        private WELMERIO.Controls.Extended.GradientTLP gtlpBillRaiseTabCommands;
        private WELMERIO.Controls.Extended.ButtonExtended cmdBSSave;
        private WELMERIO.Controls.Extended.ButtonExtended cmdBSSavePrint;
        private WELMERIO.Controls.Extended.ButtonExtended cmdBSCancelInput;
        private System.Windows.Forms.Label label77;
        private System.Windows.Forms.Label label79;
        /// <summary>
        /// NumericUpDown Value is a decimal held between Minimum and Maximum, 0 and 100 unless
        /// changed. Setting Value outside that range throws ArgumentOutOfRangeException, and typed
        /// text is checked when the control validates.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numResvAdultHeadCountPerRoom;
        private System.Windows.Forms.NumericUpDown numResvChildHeadCountPerRoom;
        private System.Windows.Forms.Label lblCKInRoomInput;
        private WELMERIO.Controls.Extended.ButtonExtended cmdCKInRoom;
        private System.Windows.Forms.Label label80;
        private WELMERIO.Controls.Extended.DateTimePickerExtended dtpCKInBookUpto;
        private System.Windows.Forms.Label label82;
        private System.Windows.Forms.Label label83;
        /// <summary>
        /// Same NumericUpDown range rules as the reservation head counts; this pair belongs to the
        /// check-in room input row.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numCKInAdultHeadCountPerRoom;
        private System.Windows.Forms.NumericUpDown numCKInChildHeadCountPerRoom;
        /// <summary>
        /// Reservation room lookup by category and number, matched by numCKInByRoomNumber and
        /// txtCKInByRoomName on the check-in side.
        /// </summary>
        private WELMERIO.Controls.Extended.ComboBoxExtended cmbResvByRoomCategory;
        private WELMERIO.Controls.Extended.NumberBox numResvByRoomNumber;
        private WELMERIO.Controls.Extended.TextBoxExtended txtCKInByRoomName;
        private WELMERIO.Controls.Extended.NumberBox numCKInByRoomNumber;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpResvRoomInputBook;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpCKInRoomInputCheckIn;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpResvGuestDetailsFields;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label23;
        /// <summary>
        /// The colRev columns, ending with colRevRecID, carry a room's number, name, category,
        /// description, head counts, booking range, days, status and record ID.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn colRevRoomNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRevRoomName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRevCategoryID;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRevRoomDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRevAdult;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRevChild;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRevBookFrom;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRevBookUpto;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRevDays;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRevStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRevRecID;
        private WELMERIO.Controls.Extended.TextBoxExtended txtCKInLoadedResvDate;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblCKInBookRoomCount;
        /// <summary>
        /// Separate from dtpCKInBookUpto; the two pickers are independent fields, so changing one
        /// does not change the other.
        /// </summary>
        private WELMERIO.Controls.Extended.DateTimePickerExtended dtpCKInBookUptoFilterDate;
        /// <summary>
        /// Label for the manual check-in date and time, whose picker is dtpCKInDateTime declared
        /// later.
        /// </summary>
        private System.Windows.Forms.Label lblCKInManualCheckInDateTime;
        private System.Windows.Forms.DataGridViewLinkColumn colCBReservationNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCBGRCNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCBGuestName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCBBookFrom;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCBCheckInFrom;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCBBookDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCBTranDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCBDocNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCBCashLedger;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCBFlow;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCBAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCBDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCBDocID;
        private System.Windows.Forms.DataGridViewLinkColumn colCKOutReservationNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCKOutGRCNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCKOutGuestName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCKOutBookFrom;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCKOutCheckInFrom;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCKOutBookDate;
        private System.Windows.Forms.DataGridViewLinkColumn colBSReservationNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBSGRCNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBSGuestName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBSCheckInFrom;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBSCheckOutUpto;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBSBookDate;
        private WELMERIO.Controls.Extended.GradientTLP gradientTLP7;
        private System.Windows.Forms.Label label31;
        private WELMERIO.Controls.Extended.GradientTLP gradientTLP5;
        private System.Windows.Forms.Label label28;
        /// <summary>
        /// Two settlement grids: one for other transactions (colOtherTran columns) and one for
        /// bills (colRestobarBill columns), each ending with an ID column.
        /// </summary>
        private WELMERIO.Controls.Extended.RDataGridView rdgvSMOtherTran;
        private WELMERIO.Controls.Extended.RDataGridView rdgvSMBills;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpSMInfo;
        private WELMERIO.Controls.Extended.GradientTLP gtlpInfoBalance;
        /// <summary>
        /// Shows the billing net total; lblNetSettlementAmount plays the same part on the
        /// settlement tab.
        /// </summary>
        private System.Windows.Forms.Label lblBSNetTotalAmount;
        private System.Windows.Forms.Label lblNetTotal;
        private System.Windows.Forms.ContextMenuStrip ctxmnuResvRoomDetailsGrid;
        private System.Windows.Forms.ToolStripMenuItem mnuCtxResvGridDelRoom;
        private System.Windows.Forms.ContextMenuStrip ctxmnuCKInRoomDetails;
        private System.Windows.Forms.ToolStripMenuItem mnuCtxCKInGridDelRoom;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRestobarBillSL;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRestobarBillDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRestobarBillDocNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRestobarBillParticulars;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRestobarBillAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRestobarBillID;
        /// <summary>
        /// Party ledger text for billing, shown with lblBSPartyLedgerID; settlement has the same
        /// pair under its own stem.
        /// </summary>
        private WELMERIO.Controls.Extended.TextBoxExtended txtBSPartyLedger;
        private System.Windows.Forms.Label lblBSPartyLedgerID;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.DataGridViewTextBoxColumn colOtherTranSL;
        private System.Windows.Forms.DataGridViewTextBoxColumn colOtherTranDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn colOtherTranDocNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colOtherTranLedger;
        private System.Windows.Forms.DataGridViewTextBoxColumn colOtherTranAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn colOtherTranID;
        private System.Windows.Forms.TabPage tbpSettlement;
        private WELMERIO.Controls.Extended.SplitContainerExtended splitSettlementBase;
        /// <summary>
        /// Despite the tbp stem, this is a TableLayoutPanelExtended, not a TabPage, so it never
        /// appears in a TabControl's TabPages.
        /// </summary>
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tbpSMSearch;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tableLayoutPanelExtended11;
        private WELMERIO.Controls.Extended.TextBoxExtended txtSMPartyLedger;
        private System.Windows.Forms.Label lblSMPartyLedgerID;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.Label label84;
        private WELMERIO.Controls.Extended.TextBoxExtended txtSMLoadedResvNo;
        private System.Windows.Forms.Label label85;
        /// <summary>
        /// Settlement date picker, next to the settlement party ledger and loaded reservation
        /// number.
        /// </summary>
        private WELMERIO.Controls.Extended.DateTimePickerExtended dtpSMSettlementDate;
        private WELMERIO.Controls.Extended.RDataGridView rdgvSMReservationSearch;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tableLayoutPanelExtended12;
        private System.Windows.Forms.Label label86;
        private System.Windows.Forms.Label label87;
        private WELMERIO.Controls.Extended.RadioButtonExtended rdoSMSearchByGRCNo;
        private WELMERIO.Controls.Extended.RadioButtonExtended rdoSMSearchByResvNo;
        private WELMERIO.Controls.Extended.TextBoxExtended txtSMResvSearch;
        private WELMERIO.Controls.Extended.ButtonExtended cmdSMSearchReservation;
        private WELMERIO.Controls.Extended.GradientTLP gradientTLP8;
        private System.Windows.Forms.Label label88;
        private WELMERIO.Controls.Extended.SplitContainerExtended splitBSBillsWithSettment;
        /// <summary>
        /// Also a TableLayoutPanelExtended despite the tbp stem; it lays out the tender ledger
        /// combo, tender grid and settlement commands.
        /// </summary>
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tbpTender;
        private WELMERIO.Controls.Extended.GradientTLP gradientTLP10;
        private System.Windows.Forms.Label label90;
        /// <summary>
        /// Typed as RComboBox, unlike the ComboBoxExtended combos used elsewhere, so only RComboBox
        /// members apply to it.
        /// </summary>
        private RComboBox rcmbTenderLedger;
        private WELMERIO.Controls.Extended.GradientTLP gradientTLP11;
        private WELMERIO.Controls.Extended.ButtonExtended cmdSMSave;
        private WELMERIO.Controls.Extended.ButtonExtended cmdSMSavePrint;
        private WELMERIO.Controls.Extended.ButtonExtended cmdSMCancelInput;
        private System.Windows.Forms.Label lblNetSettlementAmount;
        private System.Windows.Forms.Label label35;
        /// <summary>
        /// Tender lines for settlement with serial, amount, ledger and description columns.
        /// </summary>
        private WELMERIO.Controls.Extended.RDataGridView rdgvSMTender;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSMTenderSL;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSMTenderAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSMTenderLedger;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSMTenderDescription;
        private System.Windows.Forms.ToolStripMenuItem mnuCtxResvGridExport;
        private System.Windows.Forms.ToolStripMenuItem mnuCtxCKInGridExport;
        private System.Windows.Forms.ToolStripMenuItem mnuCtxCheckedInStatusExport;
        /// <summary>
        /// A menu holding only mnuCtxExport, for grids that offer nothing but export.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip ctxmnuExportOnlyGrid;
        private System.Windows.Forms.ToolStripMenuItem mnuCtxExport;
        private System.Windows.Forms.Label lblResvGuestID;
        private System.Windows.Forms.Label label89;
        /// <summary>
        /// The colSM columns list reservation number as a link, GRC number, guest name, check-in,
        /// check-out, billed and settled.
        /// </summary>
        private System.Windows.Forms.DataGridViewLinkColumn colSMResvNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSMGRCNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSMGuestName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSMCKIn;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSMCKOut;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSMBilled;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSMSettled;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colCKOutRoom;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCKOutRoomNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCKOutRoomName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCKOutCategory;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCKOutFloor;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCKOutCheckInDateTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCKOutCheckOutDateTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCKOutDays;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCKOutStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCKOutID;
        private System.Windows.Forms.ContextMenuStrip ctxmnuCKOutRooms;
        private System.Windows.Forms.ToolStripMenuItem mnuCtxExportCKOutRoomGrid;
        private System.Windows.Forms.ToolStripMenuItem mnuCtxCKOutCancel;
        private System.Windows.Forms.Label label46;
        /// <summary>
        /// Picker for the manual check-in date and time labelled by lblCKInManualCheckInDateTime.
        /// </summary>
        private WELMERIO.Controls.Extended.DateTimePickerExtended dtpCKInDateTime;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colCKInRDCheckIn;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCKInRDRoomNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCKInRDRoomName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCKInRDCategoryID;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCKInRDRoomDesc;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCKInRDFloor;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCKInRDAdult;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCKInRDChild;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCKInRDBookFrom;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCKInRDBookUpto;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCKInRDStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCKInDateTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCKInRDID;
        /// <summary>
        /// Reservation guest inputs, parallel to the check-in guest inputs but with one name box
        /// instead of first and last name fields.
        /// </summary>
        private WELMERIO.Controls.Extended.TextBoxExtended txtResvGuestCountry;
        private WELMERIO.Controls.Extended.TextBoxExtended txtResvGuestPIN;
        private WELMERIO.Controls.Extended.TextBoxExtended txtResvGuestCity;
        private WELMERIO.Controls.Extended.TextBoxExtended txtResvGuestAddress;
        private WELMERIO.Controls.Extended.TextBoxExtended txtResvGuestName;
        private WELMERIO.Controls.Extended.TextBoxExtended txtResvGuestEmail;
        private WELMERIO.Controls.Extended.TextBoxExtended txtResvGuestSalutation;
        private WELMERIO.Controls.Extended.TextBoxExtended txtResvGuestContact2;
        private WELMERIO.Controls.Extended.TextBoxExtended txtResvGuestGRCNo;
        private WELMERIO.Controls.Extended.TextBoxExtended txtResvGuestContact1;
        private WELMERIO.Controls.Extended.ComboBoxExtended cmbResvGuestGender;
        private WELMERIO.Controls.Extended.DateTimePickerExtended dtpResvGuestDOB;
        private WELMERIO.Controls.Extended.ComboBoxExtended cmbResvGuestMaritalState;
        /// <summary>
        /// Typed as the base System.Windows.Forms.ComboBox, while the check-in province combo is a
        /// ComboBoxExtended, so the two expose different members.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbResvGuestProvince;
        /// <summary>
        /// Quick document entry for the reservation guest: document type, number and a document
        /// link label.
        /// </summary>
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpResvQuickDoc;
        private WELMERIO.Controls.Extended.TextBoxExtended txtResvGuestDocNo;
        private WELMERIO.Controls.Extended.ComboBoxExtended cmbResvGuestDocType;
        private System.Windows.Forms.Label label91;
        private WELMERIO.Controls.Extended.LinkLabelExtended lnkResvGuestDoc;
        /// <summary>
        /// Left-hand pane with the guest search inputs, a search-by combo, a value box, a search
        /// button, a reset link and result grids.
        /// </summary>
        private WELMERIO.Controls.Extended.SplitContainerExtended splitContainerLeftMost;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpSearchGuestDetails;
        private System.Windows.Forms.DataGridView dgvGuestSearchResult;
        private WELMERIO.Controls.Extended.GradientPan gradientPan2;
        private System.Windows.Forms.Label label94;
        private WELMERIO.Controls.Extended.GradientPan gradientPan1;
        private System.Windows.Forms.Label label48;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpSearchGuestInputs;
        private WELMERIO.Controls.Extended.ButtonExtended cmdSearchGuestDetails;
        private WELMERIO.Controls.Extended.TextBoxExtended txtSearchGuestParamValue;
        private System.Windows.Forms.Label label92;
        /// <summary>
        /// A second plain DataGridView in the guest search pane, separate from
        /// dgvGuestSearchResult.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridView1;
        private WELMERIO.Controls.Extended.GradientPan gradientPan3;
        private System.Windows.Forms.Label label96;
        private WELMERIO.Controls.Extended.ComboBoxExtended cmbGuestSearchBy;
        private System.Windows.Forms.Label label98;
        /// <summary>
        /// Worker for guest search; starting it again before RunWorkerCompleted fires throws
        /// InvalidOperationException because IsBusy is still true.
        /// </summary>
        private System.ComponentModel.BackgroundWorker bgwSearchGuest;
        private WELMERIO.Controls.Extended.LinkLabelExtended lnkResetSearchGuest;
        /// <summary>
        /// Guest info menu with print-preview-bill and export items.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip ctxmnuGuestInfoGrid;
        private System.Windows.Forms.ToolStripMenuItem mnuCtxPrintPreviewBill;
        private System.Windows.Forms.ToolStripMenuItem mnuCtxExportGustInfo;
        private System.Windows.Forms.ToolStripMenuItem mnuCtxCheckedInStatusGenerateEstimate;
        /// <summary>
        /// Three panels whose names point to switching to bar, restaurant and WELMERIO views; each
        /// is a separate PanelExtended field.
        /// </summary>
        private WELMERIO.Controls.Extended.PanelExtended panSwitchToBar;
        private WELMERIO.Controls.Extended.PanelExtended panSwitchToRestaurant;
        private WELMERIO.Controls.Extended.PanelExtended panSwitchToWELMERIO;
        private System.Windows.Forms.DataGridViewButtonColumn colBSRRRemove;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBSRRRecordID;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBSRRCheckIn;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBSRRRoomNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBSRRRoomName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBSRRCategory;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBSRRDays;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBSRRBasic;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBSRRAdultCount;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBSRRAdultExDays;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBSRRAdultRate;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBSRRChildCount;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBSRRChildExDays;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBSRRChildRate;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBSRRDiscount;
        private System.Windows.Forms.DataGridViewLinkColumn colBSRRTax;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBSRRTotal;
        /// <summary>
        /// Status strip with version, message, calculation, financial year and info labels, plus a
        /// progress bar and its label.
        /// </summary>
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel tslblVer;
        private System.Windows.Forms.ToolStripStatusLabel tslblMsg;
        private System.Windows.Forms.ToolStripStatusLabel tslblCalc;
        private System.Windows.Forms.ToolStripStatusLabel tslblCurrentFinancialYear;
        private System.Windows.Forms.ToolStripStatusLabel tslblInfo;
        /// <summary>
        /// ToolStripProgressBar Value must lie between Minimum and Maximum, 0 and 100 by default,
        /// or setting it throws ArgumentOutOfRangeException.
        /// </summary>
        private System.Windows.Forms.ToolStripProgressBar tsProgress;
        private System.Windows.Forms.ToolStripStatusLabel tslblProgress;
        private WELMERIO.Controls.Extended.ButtonExtended cmdResvCalendar;
        /// <summary>
        /// Menu for rdgvRoomDetailsGrid with export and refresh items.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip ctxmnuRoomDetails;
        private System.Windows.Forms.ToolStripMenuItem mnuCtxExportRoomDetails;
        private System.Windows.Forms.ToolStripMenuItem mnuRefreshRoomDetails;
        /// <summary>
        /// Button on the check-in tab whose name refers to changing the selected reservation,
        /// declared separately from the check-in command triad.
        /// </summary>
        private WELMERIO.Controls.Extended.ButtonExtended cmdCKInChangeResvSelected;
    }
}
