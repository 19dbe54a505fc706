/*
 * Creates and approves minutes-of-meeting records, taking each step's input from the form's
 * controls and writing through oTools SQL batches. CreateNewMOM checks the entered fields and the
 * user's rights, and when a board is chosen the user must be that board's convener. It then
 * obtains a reference number, or takes the one typed in, and checks that the number is not already
 * used. It inserts the MOM_MASTER row and its MOM_MUSTER attendees, records that the number is
 * used, and locks the form on the new record. ApproveMOM finds the record again by the reference
 * number in txtMOMRefNo, checks chairman, convener, Approve rights and the current status, sets
 * STATUS to 3 and mails the board convener. Both methods return 1 on success, and most failures
 * jump to ExitLine, which shows sError only when it is not empty.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using Shared;
using DevExpress.Utils;
using MOM;
using NumberGenerator;
using DevExpress.XtraTreeList.Nodes;
using System.Globalization;

using DevExpress.RichEdit;
using DevExpress.XtraRichEdit.API.Native;
using Mail;
using DevExpress.XtraRichEdit.Export.Rtf;
using Workflow;
using Utilities;


namespace MOM
{
    public partial class frmMOM : System.Windows.Forms.Form
    {
        /// <summary>
        /// Returns 1 once the insert batch has run. Any other value means it stopped: -1, or the
        /// non-1 code of the call that failed. Checks run in a fixed order: meeting type, reference
        /// object, board or convener and chairman, subject, Add rights, reference number, duplicate
        /// check, and only then any database write.
        /// </summary>
        private int CreateNewMOM()
        {
            WSecurity.CSecurity oSecurity = new WSecurity.CSecurity(ref oTools);


            // Starts at -1, so a goto ExitLine taken before any call sets it reports failure.
            int iRecAffected = -1;
            int iDocID = 0;
            int iProjID = 0;
            int iTaskID = 0;
            // This local shadows the form field of the same name. The field is only set after the
            // insert batch succeeds.
            int iMOM_ID = 0;
            int iObjID = 0;
            string sError = "";
            string sErrorInfo = "";
            string sObject_Type = "";
            string sBoardCode = "";
            string sConvener = "";
            string sChairman = "";
            string sSubject = "";
            string sCreatedBy = "";
            string sMeetingFor = "";
            string sMOMRefNo = "";
            string sConclusion = "";
            string sMeetingDate = "";
            string sCreatedOn = "";
            string sRemarks = "";
            string sTemplateCode = "";
            string sStartTime = "";
            string sEndTime = "";
            string sDifference = "";
            string sVenue = string.Empty;
            string sCirculatedBy = string.Empty;
            string sCirculatedOn = string.Empty;
            // Passed to the number generator as its mode when more than one template is mapped to
            // the MOM module.
            string sModule = "MODULE";
            // sTempStr receives ExecuteSQL's output. sTempStr1 holds up to three statements: the
            // master insert, then one or two muster inserts.
            string[] sTempStr = new string[1];
            string[] sTempStr1 = new string[3];

            DataSet dsTransmittalInfo = null;
            DataSet dsBoardDetails = null;


            Document.DocumentTools oDoc_Tools = new Document.DocumentTools(ref oTools);
            Utilities.WBSPublicTools oWBSTools = new Utilities.WBSPublicTools(ref oTools);
            Utilities.DocumentTools oUtilDocTools = new Utilities.DocumentTools(ref oTools);
            Utilities.MailTools oMail = new Utilities.MailTools(ref oTools);


            // Used by the multi-template generator call. The local iTemplateID later decides how
            // the number's use is recorded after the insert.
            DataSet dsTemplateInfo = new DataSet();
            int iTemplateID = 0;

            try
            {
                // Enabled before validation, so it stays enabled even when creation stops early.
                nbiAttendees.Enabled = true;

                if (cmbMeetingFor.Text.Trim() != "")
                {
                    sMeetingFor = oTools.CompileSQL(cmbMeetingFor.Text.Trim());
                }
                else
                {
                    MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_3350"), 1200193, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information); cmbMeetingFor.Focus();
                    // sError is still empty here, so ExitLine adds no second message and the
                    // method returns -1.
                    goto ExitLine;
                }
                // Every selection except index 5 needs a reference object. The object's ID is read
                // from txtRef.Tag, not from the displayed text.
                if (cmbMeetingFor.SelectedIndex != 5)
                {
                    if (txtRef.Text.Trim() != "")
                    {
                        iObjID = Convert.ToInt32(oTools.CompileSQL(txtRef.Tag.ToString()));
                    }
                    else
                    {
                        // The label text has its last two characters cut off before it goes into
                        // the message. For example, a trimmed label of 8 characters contributes
                        // its first 6.
                        MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_8999") + " " + lbl_Ref.Text.Trim().Substring(0, (lbl_Ref.Text.Trim().Length - 2)) + " " + WMsg.MsgManager.GetMessage("M_8999_1"), 1200194, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information); txtRef.Focus();
                        goto ExitLine;
                    }
                }
                else
                {
                    // Index 5 stores object ID 0 and resets the tag, so later
                    // Convert.ToInt32(txtRef.Tag) calls yield 0.
                    iObjID = 0;
                    txtRef.Tag = 0;
                }
                // With a board, the convener and chairman come from the board's data further down.
                // Without one, both must be picked and their login names are read from the text
                // boxes' tags.
                if (txtBoard.Text.Trim() != "") sBoardCode = txtBoard.Tag.ToString().Trim();
                else
                {
                    if (txtConvener.Text.Trim() != "")
                    {
                        sConvener = txtConvener.Tag.ToString().Trim();
                    }
                    else
                    {
                        MessageBox.Show(WMsg.MsgManager.GetMessage("M_3225"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information); txtConvener.Focus();
                        goto ExitLine;
                    }

                    if (txtChairman.Text.Trim() != "")
                    {
                        sChairman = txtChairman.Tag.ToString().Trim();
                    }
                    else
                    {
                        MessageBox.Show(WMsg.MsgManager.GetMessage("M_3218"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information); txtChairman.Focus();
                        goto ExitLine;
                    }
                }

                if (txtSubject.Text.Trim() != "")
                {
                    sSubject = oTools.CompileSQL(txtSubject.Text.Trim());
                }
                else
                {
                    MessageBox.Show(WMsg.MsgManager.GetMessage("M_944"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information); txtSubject.Focus();
                    goto ExitLine;

                }
                // The login name is compared with the board's convener below and is written as
                // CREATED_BY.
                sCreatedBy = oTools.LoginName;
                // Stays empty here and is passed as-is to IsExistMOM.
                string sBoardmembers = "";

                if (txtBoard.Text != "")
                {
                    // GetConvener must return exactly 1; any other code ends creation, with sError
                    // shown if GetConvener set it.
                    iRecAffected = GetConvener(sBoardCode, ref dsTransmittalInfo, ref sError);
                    if (iRecAffected != 1) { goto ExitLine; }
                    if (dsTransmittalInfo.Tables[0].Rows.Count > 0)
                    {
                        // Trimmed, upper-cased comparison: only the board's convener may create a
                        // MOM for that board, whatever the letter case of the names.
                        if (dsTransmittalInfo.Tables[0].Rows[0]["Convenor"].ToString().Trim().ToUpper() != sCreatedBy.Trim().ToUpper())
                        {
                            MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_2266"), 1200198, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            iRecAffected = -1;
                            goto ExitLine;
                        }
                        try
                        {
                            bool bReturnRecord = true;
                            // Asks for Add access on the MOM object type with object ID -1. On
                            // refusal, sErrorInfo is appended to the message and then cleared.
                            bReturnRecord = oSecurity.SM_CheckSecurity(NucleusEnumerators.Nucleus_Objects.MOM, -1, oTools.LoginName, WSecurity.CSecurity.SecurityAccess.Add, ref sErrorInfo);
                            if (bReturnRecord == false)
                            {
                                MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_1227") + sErrorInfo, 1200199, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                sErrorInfo = string.Empty; iRecAffected = -1;
                                goto ExitLine;
                            }
                        }
                        catch (Exception ex)
                        {
                            // Logging sits in its own try so a logging failure cannot replace the
                            // original error being reported.
                            try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM"); }
                            catch { }
                            sError = ex.Message; iRecAffected = -1;
                            goto ExitLine;
                        }
                    }
                    // In the board path the convener recorded on the MOM is the board's convenor
                    // column.
                    sConvener = dsTransmittalInfo.Tables[0].Rows[0]["convenor"].ToString();
                }
                else
                {
                    try
                    {
                        bool bReturnRecord = true;
                        // Without a board, any user holding Add rights may create the MOM.
                        bReturnRecord = oSecurity.SM_CheckSecurity(NucleusEnumerators.Nucleus_Objects.MOM, -1, oTools.LoginName, WSecurity.CSecurity.SecurityAccess.Add, ref sErrorInfo);
                        if (bReturnRecord == false)
                        {
                            MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_1227") + sErrorInfo, 1200199, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            sErrorInfo = string.Empty; iRecAffected = -1;
                            goto ExitLine;
                        }
                    }
                    catch (Exception ex)
                    {
                        try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM"); }
                        catch { }
                        sError = ex.Message; iRecAffected = -1;
                        goto ExitLine;
                    }
                }
                //Check mom number is entered or null
                if (txtMOMRefNo.Text.Trim() == "")
                {
                    // A reference number is generated only when the box is empty. A number the
                    // user typed is kept as entered.
                    DataSet dsVar = new DataSet(); DataSet dsMapData = new DataSet(); DataSet dsSchema = new DataSet(); string[] strSQL = new string[1];
                    NumberGenerator.NumberGen ngenSerial = new NumberGenerator.NumberGen(ref this.oTools);
                    strSQL[0] = "*, SELECT * FROM NGEN_TEMPLATE_MASTER  WHERE MODULE_ID=" + System.Convert.ToInt32(NucleusEnumerators.Nucleus_Objects.MOM);
                    oTools.GetData(oTools.Native, strSQL, ref dsMapData, ref sErrorInfo);
                    // Exactly one template row uses that template. More than one row generates by
                    // module. No rows generates nothing, and the empty box is then caught by the
                    // check below.
                    if (dsMapData != null && dsMapData.Tables.Count > 0 && dsMapData.Tables[0].Rows.Count == 1)
                    {
                        // The template ID is parsed into the form field this.iTemplateID. TryParse
                        // leaves it 0 when the column is not numeric.
                        int.TryParse(dsMapData.Tables[0].Rows[0]["TEMPLATE_ID"].ToString(), out this.iTemplateID);
                        iRecAffected = ngenSerial.Generate(this.iTemplateID, "TEMPLATE", System.Type.Missing, ref sTemplateCode, ref sErrorInfo, dsVar, true, ref dsSchema, ref this.iTemplateID);
                        // If the first call produced no code, a second Generate overload in
                        // CAN_CHANGE_TEMPLATE mode is tried. This call also writes the local
                        // iTemplateID.
                        if (sTemplateCode == string.Empty) iRecAffected = ngenSerial.Generate(this.iTemplateID, "CAN_CHANGE_TEMPLATE", System.Type.Missing, ref sTemplateCode, ref sErrorInfo, dsVar, ref dsSchema, ref iTemplateID, false);
                    }

                    else if (dsMapData != null && dsMapData.Tables.Count > 0 && dsMapData.Tables[0].Rows.Count > 1)
                        iRecAffected = ngenSerial.Generate(System.Convert.ToInt32(NucleusEnumerators.Nucleus_Objects.MOM), sModule, System.Type.Missing, ref sTemplateCode, ref sError, dsTemplateInfo, ref iTemplateID);
                    // An error is shown here only when sError is set. The two single-template
                    // calls report through sErrorInfo, so their failures surface through the
                    // empty-number check below instead.
                    if (iRecAffected < 1)
                    {
                        if (sError.Length > 0)
                        {
                            MessageBox.Show(sError, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            goto ExitLine;
                        }
                    }
                    // A generated code is written into the box so the user sees it and the
                    // presence check below passes.
                    if (iRecAffected >= 1)
                    {
                        if (sTemplateCode != "")
                        {
                            txtMOMRefNo.Text = sTemplateCode.ToString().Trim();
                        }
                    }
                }
                // Whether typed or generated, a reference number must exist by now; otherwise
                // nothing is inserted.
                if (txtMOMRefNo.Text.Trim() != "")
                {
                    sMOMRefNo = txtMOMRefNo.Text.Trim();
                }
                else
                {
                    MessageBox.Show(WMsg.MsgManager.GetMessage("M_2456"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    txtMOMRefNo.Focus(); iRecAffected = -1;
                    goto ExitLine;
                }

                // -1 from IsExistMOM means the reference number is already taken, and creation
                // stops with a warning.
                iRecAffected = IsExistMOM(sMOMRefNo, sBoardmembers);
                if (iRecAffected == -1)
                {
                    MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_2000"), 1200196, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    goto ExitLine;
                }



                if (txtBoard.Text != "")
                {
                    // For a board, the chairman comes from the board's data rather than from
                    // txtChairman.
                    iRecAffected = GetChairman(sBoardCode, ref dsBoardDetails, ref sError);
                    if (iRecAffected != 1) { goto ExitLine; }
                    if (dsBoardDetails == null) { goto ExitLine; }
                    if (dsBoardDetails.Tables[0] == null) { goto ExitLine; }
                    sChairman = dsBoardDetails.Tables[0].Rows[0]["Chairman"].ToString();
                }
                //get object & object type
                sObject_Type = oTools.CompileSQL(cmbMeetingFor.Text.Trim());
                sConclusion = oTools.CompileSQL(txtDetails.Text.Trim());

                //getdatabase time
                iRecAffected = oTools.GetDate(ref sCreatedOn, ref sError);
                if (iRecAffected != 1) { goto ExitLine; }
                // Despite its name, sMeetingDate holds the server time formatted as yyyy/MM/dd
                // HH:mm with the en-US culture, and it is written to CREATED_ON. MEETING_DATE is
                // taken from dtpMeetingDate in the insert.
                sMeetingDate = Convert.ToDateTime(sCreatedOn).ToString("yyyy/MM/dd HH:mm", CultureInfo.CreateSpecificCulture("en-US"));
                sCreatedBy = oTools.LoginName;


                // Times are stored only when both boxes are checked. Otherwise START_TIME,
                // END_TIME and DURATION are written as empty strings.
                if (norStartDateTime.Checked == true && norEndTime.Checked == true)
                {
                    iRecAffected = -1;
                    
                    // A -1 from ValidateStartAndEndTime returns at once, bypassing ExitLine, so
                    // any message comes from that method.
                    iRecAffected = ValidateStartAndEndTime();
                    if (iRecAffected != -1)
                    {
                        sStartTime = this.norStartDateTime.Value.ToString();
                        // The start time is normalised through DateTime into the fixed format. The
                        // end time and duration are stored as the controls' display text.
                        sStartTime = Convert.ToDateTime(sStartTime).ToString("yyyy/MM/dd HH:mm", CultureInfo.CreateSpecificCulture("en-US"));
                        sEndTime = this.norEndTime.Text;
                        if (this.norDiffer.Text != string.Empty)
                        {
                            sDifference = this.norDiffer.Text;
                        }
                    }
                    else
                        return iRecAffected;
                    
                }


                sMOMRefNo = txtMOMRefNo.Text.Trim();
                // GetMOMID refills dsTransmittalInfo, replacing the board data loaded earlier.
                iRecAffected = GetMOMID(ref dsTransmittalInfo, ref sError);
                if (iRecAffected != 1) { goto ExitLine; }

                //For maximum id in MOM_MASTER table
                if (dsTransmittalInfo.Tables[0].Rows[0]["MOM_ID"].ToString().Equals(""))
                {
                    iMOM_ID = 1;
                }
                else
                {
                    iMOM_ID = Convert.ToInt32(dsTransmittalInfo.Tables[0].Rows[0]["MOM_ID"]);
                    iMOM_ID = iMOM_ID + 1;// add 1 every time when we creat the MOM
                }
                // Venue and the circulation fields are optional and stay empty strings when their
                // boxes are blank.
                if (txtVenue.Text != "")
                {
                    sVenue = oTools.CompileSQL(txtVenue.Text.Trim());
                }

                if (txtCirculatedBy.Text != "")
                {
                    sCirculatedBy = oTools.CompileSQL(txtCirculatedBy.Text.Trim());
                }
                if (txtCirculatedOn.Text != "")
                {
                    sCirculatedOn = oTools.CompileSQL(txtCirculatedOn.Text.Trim());
                }
                

                // Cleared so it can be reused as the output of the task-details lookup.
                dsBoardDetails = null;
                // Each meeting type has its own lookup that must succeed before any SQL runs. The
                // comparisons use upper-cased text, so "Task" and "TASK" both match.
                if (cmbMeetingFor.Text.Trim().ToUpper() == "PROJECT") iProjID = Convert.ToInt32(txtRef.Tag);
                if (cmbMeetingFor.Text.Trim().ToUpper() == "TASK")
                {
                    // The task's ORDER_ID is read from the first returned row.
                    iRecAffected = oWBSTools.Get_TASK_DETAILS(Convert.ToInt32(txtRef.Tag), ref dsBoardDetails, ref sError);
                    if (iRecAffected != 1) { goto ExitLine; }
                    iProjID = Convert.ToInt32(dsBoardDetails.Tables[0].Rows[0]["ORDER_ID"]);
                }
                if (cmbMeetingFor.Text.Trim().ToUpper() == "DOCUMENT")
                {
                    iRecAffected = oUtilDocTools.Get_Documets_WorkOrderID(Convert.ToInt32(txtRef.Tag), ref iTaskID, ref sError);
                    if (iRecAffected != 1) { goto ExitLine; }
                    iProjID = iTaskID;
                }
                if (cmbMeetingFor.Text.Trim().ToUpper() == "CN")
                {
                    // For CN, the main document of the DCN change object is found first. A result
                    // of 0 or less stops creation with a message that ExitLine shows.
                    iDocID = this.GetMainDocumentFromChangeManagement(Convert.ToInt32(txtRef.Tag), (ECHANGE_OBJECT_TYPE.DCN));
                    if (iDocID <= 0)
                    {
                        sError = oTools.GetMessage(WMsg.MsgManager.GetMessage("M_6476"), 1200202, true);
                        goto ExitLine;
                    }
                    iRecAffected = oUtilDocTools.Get_Documets_WorkOrderID(iDocID, ref iTaskID, ref sError);
                    if (iRecAffected != 1) { goto ExitLine; }
                    iProjID = iTaskID;
                }
                if (cmbMeetingFor.Text.Trim().ToUpper() == "CR")
                {
                    // CR follows the same steps as CN, using the DCR change object type and its
                    // own message.
                    iDocID = this.GetMainDocumentFromChangeManagement(Convert.ToInt32(txtRef.Tag), (ECHANGE_OBJECT_TYPE.DCR));
                    if (iDocID <= 0)
                    {
                        sError = oTools.GetMessage(WMsg.MsgManager.GetMessage("M_6478"), 1200204, true);
                        goto ExitLine;
                    }
                    iRecAffected = oUtilDocTools.Get_Documets_WorkOrderID(iDocID, ref iTaskID, ref sError);
                    if (iRecAffected != 1) { goto ExitLine; }
                    iProjID = iTaskID;
                }


                // The values map to columns as follows. CREATED_ON gets the server time. REMARKS
                // gets the subject and ADDL_DETAILS the details text. CONCLUSION gets sRemarks,
                // which nothing in this method sets, so it stays empty. STATUS starts at 0.
                sTempStr1[0] = "Insert into MOM_MASTER( MOM_ID,MOM_REF_NO,OBJECT_ID,OBJECT_REVNO,OBJECT_TYPE,BOARD_CODE,CREATED_ON,REMARKS,ADDL_DETAILS,CREATED_BY,CONCLUSION,MEETING_DATE,STATUS,VENUE,CONVENER,CHAIRMAN ,START_TIME, END_TIME, DURATION)  Values(" + iMOM_ID + ", N'" + oTools.CompileSQL(sMOMRefNo.ToString()) + "'," + iObjID + "," + iObjectRevNo + ", N'" + sObject_Type + "', N'" + oTools.CompileSQL(sBoardCode.ToString()) + "', N'" + sMeetingDate + "', N'" + sSubject + "', N'" + sConclusion + "', N'" + oTools.CompileSQL(sCreatedBy) + "', N'" + sRemarks + "', N'" + Convert.ToDateTime(dtpMeetingDate.Value).ToString("yyyy/MM/dd", CultureInfo.CreateSpecificCulture("en-US")) + "', 0, N'" + sVenue + "', N'" + oTools.CompileSQL(sConvener.ToString()) + "', N'" + oTools.CompileSQL(sChairman.ToString()) + "', N'" + sStartTime + "', N'" + sEndTime + "', N'" + oTools.CompileSQL(sDifference) + "')";
                // With a board, every default user of that board is copied into the muster with
                // STATUS 1 and IS_ADDED_FROM_BOARD 1.
                if (txtBoard.Text.Trim() != "")
                {
                    sTempStr1[1] = "INSERT INTO MOM_MUSTER (MOM_ID ,LOGIN_NAME ,USER_TYPE ,STATUS ,IS_ADDED_FROM_BOARD ,COMMENTS) SELECT " + iMOM_ID + ",LOGIN_NAME,USER_TYPE,1,1,'' FROM BOARD_DEFAULT_USERS  WHERE BOARD_CODE =  N'" + oTools.CompileSQL(sBoardCode.ToString()) + "'";
                }
                else
                {
                    // Without a board, chairman and convener are added with USER_TYPE 0. The
                    // ordinal, case-sensitive comparison adds one row when both names are the same
                    // string and two rows otherwise.
                    if (sConvener != sChairman)
                    {
                        sTempStr1[1] = "INSERT INTO MOM_MUSTER (MOM_ID,LOGIN_NAME,USER_TYPE,STATUS,IS_ADDED_FROM_BOARD)VALUES(" + iMOM_ID + ", N'" + oTools.CompileSQL(sChairman.ToString()) + "',0,1,0)";
                        sTempStr1[2] = "INSERT INTO MOM_MUSTER (MOM_ID,LOGIN_NAME,USER_TYPE,STATUS,IS_ADDED_FROM_BOARD)VALUES(" + iMOM_ID + ", N'" + oTools.CompileSQL(sConvener.ToString()) + "',0,1,0)";
                    }
                    else
                    {
                        sTempStr1[1] = "INSERT INTO MOM_MUSTER (MOM_ID,LOGIN_NAME,USER_TYPE,STATUS,IS_ADDED_FROM_BOARD)VALUES(" + iMOM_ID + ", N'" + oTools.CompileSQL(sChairman.ToString()) + "',0,1,0)";
                    }
                }
                // All statements in sTempStr1 go in a single ExecuteSQL call, and it must return 1
                // before the number is recorded.
                iRecAffected = oTools.ExecuteSQL(oTools.Native, sTempStr1, ref sTempStr, ref sError);

                if (iRecAffected != 1) { goto ExitLine; }
                NumberGenerator.NumberGen ooGen = new NumberGenerator.NumberGen(ref oTools);
                // The local iTemplateID is above 0 only when the retry or multi-template generator
                // call set it. In that case the code is linked to the new MOM_ID; otherwise the
                // number is marked used through the two calls below. Failures in either path are
                // only logged and do not undo the MOM.
                if (iTemplateID > 0)
                {
                    if (ooGen.Update_ObjectInfo(iTemplateID, sTemplateCode, iMOM_ID, NucleusEnumerators.Nucleus_Objects.MOM) != 1)
                    {
                        try { oTools.ErrorLog("Failed to Update Number Generation Table.", "Failed to Update Number Generation Table.", "CreateNewMOM", this.Name, "MOM"); }
                        catch { }
                    }
                    iTemplateID = 0;
                }
                else
                {
                    if (ooGen.UpdateDeletedStatusOfGeneratedNumber(NumberGenerator.NumberGen.ObjectType.MOM, sMOMRefNo, 0, iMOM_ID, ref sErrorInfo) != 1)
                    {
                        try { oTools.ErrorLog(sErrorInfo, sErrorInfo, "CreateNewMOM", this.Name, "MOM"); }
                        catch { }
                    }

                    Nucleus_GateWay.cNumberGenerator nGen = new Nucleus_GateWay.cNumberGenerator(ref oTools);

                    if (nGen.UpdateNumberGenerationStatus(sMOMRefNo, (int)NucleusEnumerators.Nucleus_Objects.MOM, iMOM_ID, ref sErrorInfo) != NucleusEnumerators.ReturnCode_Nucleus.Success)
                    {
                        try { oTools.ErrorLog(sErrorInfo, sErrorInfo, "CreateNewMOM", this.Name, "MOM"); }
                        catch { }
                    }
                }


                // Writes an audit entry for the new MOM_ID. Its outcome does not change the return
                // value.
                oTools.WriteLog((Shared.Enumerators.LogOperations.Add), (Shared.Enumerators.Objects.MOM), iMOM_ID, 0, 0, "MOM Added", ref sError);

                // Runs only when the form has an order number. It uses the form field sBoardCode,
                // and its result is overwritten before returning.
                if (sOrderNo != "")
                {
                    iRecAffected = this.UpdateSerial(sOrderNo, this.sBoardCode);
                }
                // Tag "0" matches the STATUS 0 just inserted.
                txtStatus.Text = "CREATED";

                txtStatus.Tag = "0";
                // The new ID is kept in both iMOM_ID and iCurMomId. FillMOMItems is called only
                // after both are set.
                this.iMOM_ID = iMOM_ID;
                MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_6416"), 1200207, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);

                // Rename and the form Tag are given the same title that now includes the reference
                // number.
                this.Text = "Minutes Of Meeting - " + txtMOMRefNo.Text;
                Shared.UIOperations.Rename(this.Text, this);
                this.Tag = this.Text;
                iCurMomId = iMOM_ID;
                sCreatedDate = sMeetingDate;
                FillMOMItems();
                txtCreatedBy.Text = "";
                txtCreatedOn.Text = ""; txtApprovedBy.Text = ""; txtApprovedOn.Text = "";
                txtCreatedBy.Text = oTools.LoginName;
                // Shown in the user's local date format, while the database received the fixed
                // en-US format.
                txtCreatedOn.Text = Convert.ToDateTime(sCreatedOn).ToString(this.oTools.sLocalDateFormat);
                // Board, save, reference number and meeting type are locked, so the saved record
                // cannot be inserted again or have its key fields changed from this form.
                btnBoard.Enabled = false;
                btnSave.Enabled = false;
                txtMOMRefNo.ReadOnly = true;

                btnMOMRef.Enabled = false;
                cmbMeetingFor.Enabled = false;

                iRecAffected = 1;
                return iRecAffected;

            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM"); }
                catch { }
                sError = ex.Message;
                goto ExitLine;
            }
        // The shared exit: shows sError if any step set it and returns the last code, which is not
        // 1 on these paths.
        ExitLine:
            if (sError != "")
                MessageBox.Show(sError, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            return iRecAffected;
        }
        /// <summary>
        /// Approves the MOM whose reference number is in txtMOMRefNo. Returns 1 once the approval
        /// update has run, including when the notification mail fails, and -1 or a failing call's
        /// code otherwise.
        /// </summary>
        private int ApproveMOM()
        {
            int iRecAffected = -1;
            string sMOMRefNo = "";
            string sBoardCode = "";
            string sApprovedBy = "";
            string[] sTempStr = new string[1];
            string[] sTempStr1 = new string[1];
            string[] sQry = new string[1];
            string[] sInSQL = new string[1];
            string sServerDate = "";
            string sError = "";
            DataTable dtMOM = null;
            DataSet dsdata = null;
            DataSet dsConvenor = null;
            int iMOMID = 0;
            MOM.MOMTools oMOMTools;
            Utilities.MailTools oMailTool = new Utilities.MailTools(ref oTools);
            try
            {
                if (txtMOMRefNo.Text.Trim() == "")
                {
                    MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_38"), 1200209, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    txtMOMRefNo.Focus();
                    iRecAffected = -1;
                    goto ExitLine;
                }
                // The reference number passes through CompileSQL once here and is then placed
                // directly into the lookup SQL.
                sMOMRefNo = oTools.CompileSQL(txtMOMRefNo.Text.Trim());
                if (txtBoard.Text.Trim() != "")
                {
                    // Casts the tag to string. A non-string tag throws and is handled by the outer
                    // catch.
                    sBoardCode = (string)(txtBoard.Tag);
                }
                sApprovedBy = oTools.LoginName;
                WSecurity.CSecurity oSecurity = new WSecurity.CSecurity(ref oTools);


                // With a board, the chairman may approve after an Approve-rights check. Failing
                // that, the convener may approve under the same check. Anyone else is refused
                // unless bIsCon_ChairMan is set.
                if (txtBoard.Text != "")
                {
                    iRecAffected = GetChairman(oTools.CompileSQL(sBoardCode), ref dsdata, ref sError);
                    if (iRecAffected != 1) { goto ExitLine; }
                    if (dsdata.Tables[0].Rows.Count > 0)
                    {
                        if (dsdata.Tables[0].Rows[0]["Chairman"].ToString().Trim().ToUpper() != sApprovedBy.Trim().ToUpper())
                        {
                            // Reuses dsdata, replacing the chairman data with the convener data.
                            iRecAffected = GetConvener(oTools.CompileSQL(sBoardCode), ref dsdata, ref sError);
                            if (iRecAffected != 1) { goto ExitLine; }
                            if (dsdata.Tables[0].Rows.Count > 0)
                            {
                                if ((dsdata.Tables[0].Rows[0]["CONVENOR"].ToString().Trim().ToUpper() != sApprovedBy.Trim().ToUpper()))
                                {
                                    // The Text length test always holds inside this board branch,
                                    // so refusal depends only on bIsCon_ChairMan.
                                    if ((bIsCon_ChairMan == false) && (txtBoard.Text.Trim().Length > 0))
                                    {
                                        MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_2259"), 1200211, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                        iRecAffected = -1;
                                        goto ExitLine;
                                    }
                                }
                                else
                                {
                                    try
                                    {
                                        bool bReturnRecord = true;
                                        // Asks for Approve access on the MOM object type with
                                        // object ID -1, the same check used for the chairman and
                                        // no-board paths.
                                        bReturnRecord = oSecurity.SM_CheckSecurity(NucleusEnumerators.Nucleus_Objects.MOM, -1, oTools.LoginName, WSecurity.CSecurity.SecurityAccess.Approve, ref sError);
                                        if (bReturnRecord == false)
                                        {
                                            MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_1158") + sError, 1200212, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                            sError = string.Empty; iRecAffected = -1;
                                            goto ExitLine;
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM"); }
                                        catch { }
                                        sError = ex.Message; iRecAffected = -1;
                                        goto ExitLine;
                                    }
                                }

                            }
                        }
                        else
                        {
                            try
                            {
                                bool bReturnRecord = true;
                                bReturnRecord = oSecurity.SM_CheckSecurity(NucleusEnumerators.Nucleus_Objects.MOM, -1, oTools.LoginName, WSecurity.CSecurity.SecurityAccess.Approve, ref sError);
                                if (bReturnRecord == false)
                                {
                                    MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_1158") + sError, 1200212, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    sError = string.Empty; iRecAffected = -1;
                                    goto ExitLine;
                                }
                            }
                            catch (Exception ex)
                            {
                                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM"); }
                                catch { }
                                sError = ex.Message; iRecAffected = -1;
                                goto ExitLine;
                            }
                        }

                    }
                    else if (!oSecurity.SM_CheckSecurity(NucleusEnumerators.Nucleus_Objects.MOM, -1, oTools.LoginName, WSecurity.CSecurity.SecurityAccess.Approve, ref sError))
                    {
                        MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_1158") + sError, 1200212, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        sError = string.Empty; iRecAffected = -1;
                        goto ExitLine;
                    }
                }
                else
                {
                    // Without a board, the Approve-rights check alone decides.
                    try
                    {
                        bool bReturnRecord = true;
                        bReturnRecord = oSecurity.SM_CheckSecurity(NucleusEnumerators.Nucleus_Objects.MOM, -1, oTools.LoginName, WSecurity.CSecurity.SecurityAccess.Approve, ref sError);
                        if (bReturnRecord == false)
                        {
                            MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_1158") + sError, 1200212, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            sError = string.Empty; iRecAffected = -1;
                            goto ExitLine;
                        }
                    }
                    catch (Exception ex)
                    {
                        try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM"); }
                        catch { }
                        sError = ex.Message; iRecAffected = -1;
                        goto ExitLine;
                    }
                }


                // The server time becomes APPROVED_ON and is also shown in txtApprovedOn.
                iRecAffected = oTools.GetDate(ref sServerDate, ref sError);
                if (iRecAffected != 1) { iRecAffected = -1; goto ExitLine; }
                // The record is found by reference number, and the first matching row's MOM_ID is
                // used.
                sTempStr[0] = "*,Select MOM_ID from MOM_MASTER Where MOM_REF_NO =  N'" + sMOMRefNo + "'";
                iRecAffected = oTools.GetData(oTools.Native, sTempStr, ref dsdata, ref sError);

                // Any non-1 result from the lookup is replaced with a fixed message, and -1 is
                // returned.
                if (iRecAffected != 1) { sError = oTools.GetMessage(WMsg.MsgManager.GetMessage("M_5781"), 1200213, true); iRecAffected = -1; goto ExitLine; }
                if (dsdata.Tables[0] == null) { goto ExitLine; }
                if (dsdata.Tables[0] != null)
                {
                    dtMOM = dsdata.Tables[0];
                }
                if (dtMOM.Rows.Count > 0)
                {
                    iMOMID = Convert.ToInt32(dtMOM.Rows[0]["MOM_ID"]);
                    // The found ID is also kept in the form field iTagMOMId.
                    iTagMOMId = iMOMID;
                }
                else
                {
                    MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_2139") + sMOMRefNo, 1200214, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    iRecAffected = -1;
                    goto ExitLine;
                }
                oMOMTools = new MOM.MOMTools(ref oTools);
                // CheckStatus results 1, 2 and 3 each refuse approval with a message, and -1
                // exits. Any other value goes on to the update.
                iRecAffected = oMOMTools.CheckStatus(iMOMID, ref sError);
                if (iRecAffected == -1)
                {
                    goto ExitLine;
                }
                else if (iRecAffected == 1)
                {
                    MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_3423"), 1200215, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    iRecAffected = -1;
                    goto ExitLine;
                }
                else if (iRecAffected == 2)
                {
                    MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_3430"), 1200216, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    iRecAffected = -1;
                    goto ExitLine;
                }
                else if (iRecAffected == 3)
                {
                    MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_3423"), 1200217, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    iRecAffected = -1;
                    goto ExitLine;
                }

                // Sets STATUS to 3 and records the approver and the server time for that single
                // MOM_ID.
                sQry[0] = "Update MOM_MASTER set APPROVED_ON =  N'" + sServerDate + "', STATUS = 3, APPROVED_BY =  N'" + oTools.CompileSQL(oTools.LoginName) + "' Where MOM_ID = " + iMOMID;
                iRecAffected = oTools.ExecuteSQL(oTools.Native, sQry, ref sInSQL, ref sError);
                if (iRecAffected != 1) { goto ExitLine; }

                // The first output entry from ExecuteSQL is parsed as a count. When it is not
                // above 0, the method returns 1 with no mail sent and no change on screen.
                if (Convert.ToInt32(sInSQL[0]) > 0)
                {
                    // The board code is empty when no board is selected, and it is still passed to
                    // GetConvener.
                    iRecAffected = GetConvener(oTools.CompileSQL(sBoardCode), ref dsConvenor, ref sError);
                    if (iRecAffected != 1) { iRecAffected = -1; goto ExitLine; }
                    dsConvenor.Tables[0].Columns.Add("SUBJECT", System.Type.GetType("System.String"));
                    dsConvenor.Tables[0].Columns.Add("MESSAGE", System.Type.GetType("System.String"));
                    // New SUBJECT and MESSAGE columns are added and CONVENOR is renamed to
                    // LOGIN_NAME. The convener rows then become the recipient table handed to
                    // SendMail.
                    dsConvenor.Tables[0].Columns["CONVENOR"].ColumnName = "LOGIN_NAME";
                    foreach (DataRow dw in dsConvenor.Tables[0].Rows)
                    {
                        dw["MESSAGE"] = " The following MOM is pending for your attention, MOM Reference Number = " + sMOMRefNo + "";
                        dw["SUBJECT"] = " MOM Approve pending ";
                    }
                    // Commits the row edits, so the table reaches SendMail with all rows
                    // unchanged.
                    dsConvenor.AcceptChanges();
                    iRecAffected = oMailTool.SendMail(dsConvenor, oTools.CompileSQL(oTools.LoginName), "MOM", Convert.ToInt32(iMOMID), Shared.Enumerators.Mail.ExternalMailList.NONE, ref sError);
                    // A mail failure only changes which message is shown; the approval already
                    // written stays in place.
                    if (iRecAffected != 1)
                    {
                        MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_7650"), 1200218, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_6415"), 1200219, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    // The screen now mirrors the database update: approver, date, and status "3".
                    txtApprovedBy.Text = oTools.LoginName;
                    txtApprovedOn.Text = Convert.ToDateTime(sServerDate).ToString(oTools.sLocalDateFormat);

                    txtStatus.Text = "APPROVED";
                    txtStatus.Tag = "3";
                    // After approval, circulation and release are enabled through the navigation
                    // items, while the menu item for release is disabled.
                    nbiCirculateMOM.Enabled = true;
                    nbiRelease.Enabled = true;
                    releaseMOMToolStripMenuItem.Enabled = false;

                    iRecAffected = 1;

                    // Jumps to ExitLine with 1 set, so any sError left by SendMail is also shown.
                    goto ExitLine;
                }
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "MOM"); }
                catch { }
                iRecAffected = -1;
                sError = ex.Message;
            }
        // Shows sError when set and returns iRecAffected, which is -1 on most failure paths.
        ExitLine:
            if (sError != "")
                MessageBox.Show(sError, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            return iRecAffected;
        }
    }
}
