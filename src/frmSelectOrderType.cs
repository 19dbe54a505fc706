// The MOM module's own missing order-type dialog (frmImportFromExcel.cs:494, unwired), written new on the shared Search.frmPickList.
using System;
using System.Data;

namespace MOM
{
	/// <summary>
	/// A small order-type list. The caller passes no Tools and reads nothing back, so the list is
	/// empty: there is nothing to read the types from.
	/// </summary>
	public class frmSelectOrderType : Search.frmPickList
	{
		public frmSelectOrderType()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelectOrderType));
			DataTable oDt = new DataTable();
			oDt.Columns.Add("ORDER_TYPE", typeof(string));
			this.Name = "frmSelectOrderType";
			SetList("", oDt, false, null);
			resources.ApplyResources(this, "$this");
		}
	}
}
