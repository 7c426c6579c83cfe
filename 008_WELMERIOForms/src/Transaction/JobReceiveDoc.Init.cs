using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;

namespace WELMERIO.Forms.Transaction
{
    public partial class JobReceiveDoc
    {
        private DocSearchFilter _docSearchFilterDocDeliveryDate;
        private DocSearchFilter _docSearchFilterDocProcessDocID;

        public JobReceiveDoc() : this(0) { }
        public JobReceiveDoc(long iDocID)
        {
            InitializeComponent();
            UserPrivilege uP = Program.CurrentUser;
            EnableDisableDocument(uP.GetPrivilege(UserPrivilege.PrivilegeEnum.OrderDoc));
            _bolDateChangePrivilegeAvailable = uP.GetPrivilege(UserPrivilege.PrivilegeEnum.OrderDocDateChange);
            _bolAddPrivilegeAvailable = uP.GetPrivilege(UserPrivilege.PrivilegeEnum.OrderDocAdd) && !Program.IsProgramReadOnly;
            _bolEditPrivilegeAvailable = uP.GetPrivilege(UserPrivilege.PrivilegeEnum.OrderDocEdit) && !Program.IsProgramReadOnly;
            _bolDeletePrivilegeAvailable = uP.GetPrivilege(UserPrivilege.PrivilegeEnum.OrderDocDelete) && !Program.IsProgramReadOnly;
            FormUtil.SetEnableVisible(_bolAddPrivilegeAvailable, cmdAdd);
            FormUtil.SetEnableVisible(_bolEditPrivilegeAvailable, cmdEdit);
            FormUtil.SetEnableVisible(_bolDeletePrivilegeAvailable, cmdDelete);

            _iSingleModeDocID = iDocID;
            _bolSingleDocMode = iDocID > 0;
            _fmCurrentFormMode = FormMode.ReadRecord;
            _docSearchFilterDocNo = new DocSearchFilter("Doc. No", DocSearchFilterType.Long);
            _docSearchFilterDocDate = new DocSearchFilter("Date", DocSearchFilterType.Date);
            _docSearchFilterDocParty = new DocSearchFilter("Party", DocSearchFilterType.Text);
            _docSearchFilterDocDeliveryDate = new DocSearchFilter("Delivery Date", DocSearchFilterType.Date);
            _docSearchFilterDocProcessDocID = new DocSearchFilter("Process Doc. No", DocSearchFilterType.Long);
        }
    }
}
