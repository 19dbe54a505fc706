/*
 * Lets a user add, edit or view one point of a meeting's minutes, and writes it to MOM_DETAILS
 * with its actionees in MOM_AI_ACTIONEE. The caller picks a constructor and sets CallForEdit,
 * MeetingDate or CreatedDate before showing the form, because the Load handler reads them. Load
 * fills the action type list, sets the default target date and, in any non-zero mode, pulls the
 * stored point in through LoadItem. Actionees live in the in-memory oDtActionees table, which is
 * bound to the list box and changed by the Add and Remove buttons. Save then writes the point,
 * replaces its actionee rows in one transaction, raises FillGrid and closes with DialogResult.OK.
 */
using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using Shared;

namespace MOM
{
    /// <summary>
    /// Adds (CallForEdit 0), edits (1), or shows read-only (2 display, 3 view) one point of a meeting:
    /// an action item with its actionees, or an information item.
    /// </summary>
    public partial class frmMOMPointsAdd : Form
    {
        /// <summary>
        /// Shared Tools object handed in by reference; every query, statement, transaction, error
        /// log and message caption in the form goes through it.
        /// </summary>
        private Tools oTools = null;
        private int iMomId = 0;
        /// <summary>
        /// Together with iMomId, this is the key of the point in MOM_DETAILS and MOM_AI_ACTIONEE;
        /// for a new point it is the id the point is inserted under.
        /// </summary>
        private int iItemId = 0;
        private string sBoardCode = string.Empty;
        /// <summary>
        /// Parsed by GetMinTargetDate, and only consulted while dtMeetingDate is still
        /// DateTime.MinValue.
        /// </summary>
        private string sCreatedDate = string.Empty;
        /// <summary>
        /// DateTime.MinValue means no meeting date was given.
        /// </summary>
        private DateTime dtMeetingDate = DateTime.MinValue;
        /// <summary>
        /// The mode read by Load, EnableByItemType and Save, so it must be set before the form is
        /// shown.
        /// </summary>
        private int iCallForEdit = 0;
        /// <summary>
        /// Working list of actionees with LOGIN_NAME and USER_NAME columns; Save writes only
        /// LOGIN_NAME. It is created in Load before LoadItem fills it.
        /// </summary>
        private DataTable oDtActionees = null;

        /// <summary>An existing point (edit or display; the caller then sets ItemId, MOM_ID and CallForEdit).</summary>
        public frmMOMPointsAdd(ref Tools roTools, int viMomId, int viItemId, string vsBoardCode)
        {
            InitializeComponent();
            oTools = roTools;
            iMomId = viMomId;
            iItemId = viItemId;
            sBoardCode = vsBoardCode;
        }

        /// <summary>A new point with the given new item id.</summary>
        public frmMOMPointsAdd(ref Tools roTools, int viMomId, string vsBoardCode, int viNewItemId)
        {
            // Stores the same fields as the other constructor; the overloads differ only in
            // parameter order (int, string, int here against int, int, string there).
            InitializeComponent();
            oTools = roTools;
            iMomId = viMomId;
            iItemId = viNewItemId;
            sBoardCode = vsBoardCode;
        }

        /// <summary>
        /// LoadItem and Save both key on this, so a caller changing it must do so before Load runs.
        /// </summary>
        public int ItemId { get { return iItemId; } set { iItemId = value; } }

        public int MOM_ID { get { return iMomId; } set { iMomId = value; } }

        /// <summary>The meeting's CREATED_ON; the target date may not be before it when MeetingDate is not given.</summary>
        public string CreatedDate { get { return sCreatedDate; } set { sCreatedDate = value; } }

        /// <summary>
        /// When set to anything other than MinValue it takes precedence over CreatedDate as the
        /// earliest target date.
        /// </summary>
        public DateTime MeetingDate { get { return dtMeetingDate; } set { dtMeetingDate = value; } }

        /// <summary>0 add, 1 edit, 2 display and 3 view (both read-only).</summary>
        public int CallForEdit { get { return iCallForEdit; } set { iCallForEdit = value; } }

        /// <summary>Carries the id of the meeting whose point was saved to FillGrid subscribers.</summary>
        public class FillGridEventArgs : System.EventArgs
        {
            private int iMomId = 0;

            public FillGridEventArgs(int viMomId)
            {
                iMomId = viMomId;
            }
        }
        public delegate void FillGridEventHandler(object sender, FillGridEventArgs Fe);

        /// <summary>
        /// Raised only after a successful commit in btnSave_Click, so a subscriber must attach
        /// before Save is pressed.
        /// </summary>
        public event FillGridEventHandler FillGrid;

        private void frmMOMPointsAdd_Load(object sender, EventArgs e)
        {
            string sErr = string.Empty;
            DataTable oDtTypes = null;
            try
            {
                // Built before LoadItem so that rows read from the database have somewhere to go;
                // the column names match the list box's DisplayMember and ValueMember and the
                // picker's fields.
                oDtActionees = new DataTable();
                oDtActionees.Columns.Add("LOGIN_NAME", typeof(string));
                oDtActionees.Columns.Add("USER_NAME", typeof(string));

                // A result other than 1 is a failure whose text is in sErr; throwing sends it to
                // the catch below, which logs and shows it and leaves the form open, only partly
                // set up.
                if (oTools.GetDataParam("SELECT ACTION_TYPE_ID, DESCR FROM MOM_ACTION_TYPE_MASTER ORDER BY DESCR", null, ref oDtTypes, ref sErr) != 1)
                    throw new Exception(sErr);
                // A blank first row with a null ACTION_TYPE_ID lets the action type stay empty;
                // Save turns its DBNull SelectedValue into a null column.
                DataRow oBlank = oDtTypes.NewRow();
                oBlank["DESCR"] = string.Empty;
                oDtTypes.Rows.InsertAt(oBlank, 0);
                cmbActionType.DisplayMember = "DESCR";
                cmbActionType.ValueMember = "ACTION_TYPE_ID";
                cmbActionType.DataSource = oDtTypes;

                dtpTargetDate.Format = DateTimePickerFormat.Custom;
                dtpTargetDate.CustomFormat = oTools.sLocalDateFormat;
                // Setting the index raises cmbItemType_SelectedIndexChanged, so enabling is
                // applied here once and again later.
                cmbItemType.SelectedIndex = 0;
                cmbActionRule.SelectedIndex = 0;
                // The default is today, or the minimum target date if that is later; e.g. a
                // meeting dated three days ahead puts the picker on that day. With no known date
                // the minimum is MinValue, so today wins.
                dtpTargetDate.Value = GetMinTargetDate() > DateTime.Today ? GetMinTargetDate() : DateTime.Today;
                this.Text = "Add Point";

                // In every non-zero mode the stored values overwrite the defaults set above.
                if (iCallForEdit != 0)
                {
                    LoadItem();
                    this.Text = "Edit Point";
                }

                lstActionees.DisplayMember = "USER_NAME";
                lstActionees.ValueMember = "LOGIN_NAME";
                lstActionees.DataSource = oDtActionees;
                // Re-applies enabling for the item type as loaded and for the mode.
                EnableByItemType();

                // Read-only modes lock the inputs and hide Save, so Close is the only way out.
                if (iCallForEdit == 2 || iCallForEdit == 3)
                {
                    this.Text = "Point Details";
                    cmbItemType.Enabled = false;
                    txtHeader.ReadOnly = true;
                    txtDescription.ReadOnly = true;
                    txtActionRequired.ReadOnly = true;
                    cmbActionType.Enabled = false;
                    dtpTargetDate.Enabled = false;
                    cmbActionRule.Enabled = false;
                    txtRemarks.ReadOnly = true;
                    btnAdd.Enabled = false;
                    btnRemove.Enabled = false;
                    btnSave.Visible = false;
                }
            }
            catch (Exception ex)
            {
                oTools.ErrorLog(ex.ToString(), ex.Message, "frmMOMPointsAdd_Load", this.Name, "MOM");
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>Reads the point and its actionees into the controls.</summary>
        private void LoadItem()
        {
            string sErr = string.Empty;
            DataTable oDt = null;
            // One key array serves both queries, binding @p0 to the meeting id and @p1 to the item
            // id.
            object[] aoKey = new object[] { iMomId, iItemId };

            if (oTools.GetDataParam("SELECT ITEM_TYPE, ITEM_HEADER, ITEM_DESCRIPTION, ACT_REQ, ACTION_TYPE_ID, COMP_DATE, REMARKS, ACTION_RULE "
                + "FROM MOM_DETAILS WHERE MOM_ID = @p0 AND ITEM_ID = @p1", aoKey, ref oDt, ref sErr) != 1)
                throw new Exception(sErr);
            // With no row the exception reaches Load's catch, and the form stays open showing the
            // defaults.
            if (oDt.Rows.Count == 0)
                throw new Exception("The point " + iItemId + " of this meeting was not found.");
            DataRow oRow = oDt.Rows[0];
            // ITEM_TYPE "0" is an information item (index 1); any other value is an action item
            // (index 0), which matches Save writing 1 for action and 0 for information.
            cmbItemType.SelectedIndex = oRow["ITEM_TYPE"].ToString() == "0" ? 1 : 0;
            txtHeader.Text = oRow["ITEM_HEADER"].ToString();
            txtDescription.Text = oRow["ITEM_DESCRIPTION"].ToString();
            txtActionRequired.Text = oRow["ACT_REQ"].ToString();
            // A null action type leaves the blank first entry selected, and a null COMP_DATE keeps
            // the default date.
            if (oRow["ACTION_TYPE_ID"] != DBNull.Value)
                cmbActionType.SelectedValue = oRow["ACTION_TYPE_ID"];
            if (oRow["COMP_DATE"] != DBNull.Value)
                dtpTargetDate.Value = Convert.ToDateTime(oRow["COMP_DATE"]);
            txtRemarks.Text = oRow["REMARKS"].ToString();
            // ACTION_RULE "1" selects "Closure by all"; any other value selects "Closure by any".
            // Save stores the SelectedIndex itself, so index and stored value are the same number.
            cmbActionRule.SelectedIndex = oRow["ACTION_RULE"].ToString() == "1" ? 1 : 0;

            // The same oDt variable is refilled; USER_NAME falls back to the login when no
            // USER_MSTR row matches, and ORDER BY 2 sorts by that display name.
            if (oTools.GetDataParam("SELECT a.ACTIONEE AS LOGIN_NAME, COALESCE(u.USER_NAME, a.ACTIONEE) AS USER_NAME FROM MOM_AI_ACTIONEE a "
                + "LEFT JOIN USER_MSTR u ON u.LOGIN_NAME = a.ACTIONEE WHERE a.MOM_ID = @p0 AND a.ITEM_ID = @p1 ORDER BY 2", aoKey, ref oDt, ref sErr) != 1)
                throw new Exception(sErr);
            foreach (DataRow oActionee in oDt.Rows)
                oDtActionees.Rows.Add(oActionee["LOGIN_NAME"].ToString(), oActionee["USER_NAME"].ToString());
        }

        /// <summary>The earliest target date: the meeting date, else the meeting's CreatedDate.</summary>
        private DateTime GetMinTargetDate()
        {
            DateTime dtCreated;
            // MeetingDate wins over CreatedDate, and the time part is dropped in both cases.
            if (dtMeetingDate != DateTime.MinValue)
                return dtMeetingDate.Date;
            // The invariant culture is tried first, then the current culture; if neither parses,
            // the method falls through to MinValue.
            if (!string.IsNullOrEmpty(sCreatedDate)
                && (DateTime.TryParse(sCreatedDate, CultureInfo.InvariantCulture, DateTimeStyles.None, out dtCreated)
                    || DateTime.TryParse(sCreatedDate, out dtCreated)))
                return dtCreated.Date;
            // MinValue means no lower bound: Load then defaults to today, and Save's "before the
            // minimum" check can never fail.
            return DateTime.MinValue;
        }

        /// <summary>Information items have no action fields and no actionees.</summary>
        private void EnableByItemType()
        {
            // Action fields are editable only for action items and never in modes 2 or 3. The list
            // box stays enabled for action items even in those modes, whereas the buttons do not.
            bool bAction = cmbItemType.SelectedIndex == 0 && iCallForEdit != 2 && iCallForEdit != 3;
            txtActionRequired.Enabled = bAction;
            cmbActionType.Enabled = bAction;
            dtpTargetDate.Enabled = bAction;
            cmbActionRule.Enabled = bAction;
            lstActionees.Enabled = cmbItemType.SelectedIndex == 0;
            btnAdd.Enabled = bAction;
            btnRemove.Enabled = bAction;
        }

        private void cmbItemType_SelectedIndexChanged(object sender, EventArgs e)
        {
            EnableByItemType();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            string sErr = string.Empty;
            try
            {
                DataSet oDsUsers = new DataSet();
                // The picker works on a copy, so the working table is untouched when it fails or
                // is cancelled.
                oDsUsers.Tables.Add(oDtActionees.Copy());
                Search.CommomSearch oSearch = new Search.CommomSearch(ref oTools);
                // A result of -1 ends here, and a message appears only if sErr holds text.
                if (oSearch.Get_SelectUsers(ref oDsUsers, ref sErr, false, null) == -1)
                {
                    if (sErr.Length > 0)
                        MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // With no table returned the current list is kept.
                if (oDsUsers == null || oDsUsers.Tables.Count == 0)
                    return;

                // The picker returns the chosen users; rows it marks ROW_STATUS 'D' were unticked.
                oDtActionees.Rows.Clear();
                foreach (DataRow oRow in oDsUsers.Tables[0].Rows)
                {
                    // The RowState test comes first because reading the fields of a deleted row
                    // throws.
                    if (oRow.RowState == DataRowState.Deleted
                        || (oRow.Table.Columns.Contains("ROW_STATUS") && oRow["ROW_STATUS"].ToString() == "D"))
                        continue;
                    oDtActionees.Rows.Add(oRow["LOGIN_NAME"].ToString(), oRow["USER_NAME"].ToString());
                }
            }
            catch (Exception ex)
            {
                oTools.ErrorLog(ex.ToString(), ex.Message, "btnAdd_Click", this.Name, "MOM");
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            // The list box is bound to a DataTable, so its items are DataRowViews; removing the
            // underlying row also drops it from the list.
            DataRowView oSelected = lstActionees.SelectedItem as DataRowView;
            if (oSelected == null)
            {
                MessageBox.Show("Select the actionee to remove.", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            oDtActionees.Rows.Remove(oSelected.Row);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            string sErr = string.Empty;
            int iRows = 0;
            bool bTransaction = false;
            // Index 0 of the item type list is "Action Item".
            bool bAction = cmbItemType.SelectedIndex == 0;
            DateTime dtNow = DateTime.MinValue;
            try
            {
                // Checks run in this order (description, actionees, target date), and the first
                // failure returns before any database work.
                if (txtDescription.Text.Trim().Length == 0)
                {
                    MessageBox.Show("Enter the description of the point.", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtDescription.Focus();
                    return;
                }
                if (bAction && oDtActionees.Rows.Count == 0)
                {
                    MessageBox.Show("Add at least one actionee to the action item.", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // Both sides are compared as dates only: a picker set to the meeting date passes,
                // and one day earlier is rejected.
                if (bAction && dtpTargetDate.Value.Date < GetMinTargetDate())
                {
                    MessageBox.Show("The target date must not be before the meeting date (" + GetMinTargetDate().ToString(oTools.sLocalDateFormat) + ").",
                        oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpTargetDate.Focus();
                    return;
                }

                // Information items write null ACT_REQ, ACTION_TYPE_ID and COMP_DATE and an
                // ACTION_RULE of 0, clearing action fields left by an earlier edit.
                object oActReq = bAction ? txtActionRequired.Text.Trim() : null;
                object oActionType = null;
                object oTargetDate = null;
                int iActionRule = 0;
                if (bAction)
                {
                    // The blank row's DBNull leaves oActionType null.
                    if (cmbActionType.SelectedValue != null && cmbActionType.SelectedValue != DBNull.Value)
                        oActionType = Convert.ToInt32(cmbActionType.SelectedValue);
                    // The target is stored as 23:59:59 of the chosen day, so the whole day counts.
                    oTargetDate = dtpTargetDate.Value.Date.AddHours(23).AddMinutes(59).AddSeconds(59);
                    iActionRule = cmbActionRule.SelectedIndex;
                }

                // The server time is fetched before the transaction opens and is used only as
                // CREATED_ON for a new point.
                if (new MOMTools(ref oTools).GetServerDate(ref dtNow, ref sErr) != 1)
                    throw new Exception(sErr);
                if (oTools.DBTransaction("B", ref sErr) != 1)
                    throw new Exception(sErr);
                // Set only once the begin succeeds, so the catch rolls back only an open
                // transaction; it is cleared right after commit, so an exception from a FillGrid
                // handler does not roll back a saved point.
                bTransaction = true;

                // Mode 0 inserts with STATUS 0 and a null OTHER_MOM_REF; the other modes update
                // the content columns and leave STATUS, CREATED_BY and CREATED_ON as stored.
                if (iCallForEdit == 0)
                {
                    if (oTools.ExecuteParam("INSERT INTO MOM_DETAILS (MOM_ID, ITEM_ID, ITEM_TYPE, OTHER_MOM_REF, ITEM_HEADER, ITEM_DESCRIPTION, ACT_REQ, "
                        + "ACTION_TYPE_ID, COMP_DATE, REMARKS, ACTION_RULE, STATUS, CREATED_BY, CREATED_ON) "
                        + "VALUES (@p0, @p1, @p2, NULL, @p3, @p4, @p5, @p6, @p7, @p8, @p9, 0, @p10, @p11)",
                        new object[] { iMomId, iItemId, bAction ? 1 : 0, txtHeader.Text.Trim(), txtDescription.Text.Trim(), oActReq,
                            oActionType, oTargetDate, txtRemarks.Text.Trim(), iActionRule, oTools.LoginName, dtNow }, ref iRows, ref sErr) != 1)
                        throw new Exception(sErr);
                }
                else
                {
                    if (oTools.ExecuteParam("UPDATE MOM_DETAILS SET ITEM_TYPE = @p2, ITEM_HEADER = @p3, ITEM_DESCRIPTION = @p4, ACT_REQ = @p5, "
                        + "ACTION_TYPE_ID = @p6, COMP_DATE = @p7, REMARKS = @p8, ACTION_RULE = @p9 WHERE MOM_ID = @p0 AND ITEM_ID = @p1",
                        new object[] { iMomId, iItemId, bAction ? 1 : 0, txtHeader.Text.Trim(), txtDescription.Text.Trim(), oActReq,
                            oActionType, oTargetDate, txtRemarks.Text.Trim(), iActionRule }, ref iRows, ref sErr) != 1)
                        throw new Exception(sErr);
                }

                // Actionees are replaced as a whole: every row for the point is deleted, then the
                // current list is inserted, each with STATUS 0. An information item ends up with
                // none.
                if (oTools.ExecuteParam("DELETE FROM MOM_AI_ACTIONEE WHERE MOM_ID = @p0 AND ITEM_ID = @p1", new object[] { iMomId, iItemId }, ref iRows, ref sErr) != 1)
                    throw new Exception(sErr);
                if (bAction)
                {
                    foreach (DataRow oRow in oDtActionees.Rows)
                    {
                        if (oTools.ExecuteParam("INSERT INTO MOM_AI_ACTIONEE (MOM_ID, ITEM_ID, ACTIONEE, STATUS) VALUES (@p0, @p1, @p2, 0)",
                            new object[] { iMomId, iItemId, oRow["LOGIN_NAME"].ToString() }, ref iRows, ref sErr) != 1)
                            throw new Exception(sErr);
                    }
                }

                if (oTools.DBTransaction("C", ref sErr) != 1)
                    throw new Exception(sErr);
                bTransaction = false;

                if (FillGrid != null)
                    FillGrid(this, new FillGridEventArgs(iMomId));
                // Tells a modal caller that the point was saved.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                // Any rollback error goes to sErr2 and is dropped, so the original exception is
                // the one logged and shown.
                if (bTransaction)
                {
                    string sErr2 = string.Empty;
                    oTools.DBTransaction("R", ref sErr2);
                }
                oTools.ErrorLog(ex.ToString(), ex.Message, "btnSave_Click", this.Name, "MOM");
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // The designer also gives this button DialogResult.Cancel, so a modal caller sees
            // Cancel.
            this.Close();
        }
    }
}
