using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;

namespace WELMERIO.Forms.Transaction
{
    public partial class JobProcessDoc
    {
        private DocSearchFilter _docSearchFilterDocJobDocID;
        private DocSearchFilter _docSearchFilterDocSaleDocShowID;

        public JobProcessDoc() : this(0) { }
        public JobProcessDoc(long iDocID)
        {
            InitializeComponent();
            UserPrivilege uP = Program.CurrentUser;
            EnableDisableDocument(uP.GetPrivilege(UserPrivilege.PrivilegeEnum.OrderProcessDoc));
            _bolDateChangePrivilegeAvailable = uP.GetPrivilege(UserPrivilege.PrivilegeEnum.OrderProcessDocDateChange);
            _bolAddPrivilegeAvailable = uP.GetPrivilege(UserPrivilege.PrivilegeEnum.OrderProcessDocAdd) && !Program.IsProgramReadOnly;
            _bolEditPrivilegeAvailable = uP.GetPrivilege(UserPrivilege.PrivilegeEnum.OrderProcessDocEdit) && !Program.IsProgramReadOnly;
            _bolDeletePrivilegeAvailable = uP.GetPrivilege(UserPrivilege.PrivilegeEnum.OrderProcessDocDelete) && !Program.IsProgramReadOnly;
            FormUtil.SetEnableVisible(_bolAddPrivilegeAvailable, cmdAdd);
            FormUtil.SetEnableVisible(_bolEditPrivilegeAvailable, cmdEdit);
            FormUtil.SetEnableVisible(_bolDeletePrivilegeAvailable, cmdDelete);

            _iSingleModeDocID = iDocID;
            _bolSingleDocMode = iDocID > 0;
            _fmCurrentFormMode = FormMode.ReadRecord;
            _docSearchFilterDocNo = new DocSearchFilter("Doc. No", DocSearchFilterType.Long);
            _docSearchFilterDocDate = new DocSearchFilter("Date", DocSearchFilterType.Date);
            _docSearchFilterDocParty = new DocSearchFilter("Party", DocSearchFilterType.Text);
            _docSearchFilterDocJobDocID = new DocSearchFilter("Job Doc. No", DocSearchFilterType.Long);
            _docSearchFilterDocSaleDocShowID = new DocSearchFilter("Sale Doc. No", DocSearchFilterType.Long);
        }
    }
}
