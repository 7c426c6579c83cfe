using WELMERIO.Core.Util.Forms;

namespace WELMERIO.Module.Restobar
{
	public partial class TableToRoomTransferDialog : FormExtended
	{
	}
}
